using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using WinFi.helper;
using WinFi.Provider;
using Xunit;

public class StringTableTests
{
    [Fact]
    public void TextsThatTheCodeParsesHaveTheirFixedValues()
    {
        // Licence XML paths, edition digits and the settings file names.
        Assert.Equal("/License", string.Format(StringTable.aca(1626809679), StringTable.aca(1626809688)));
        Assert.Equal("/License/UserName", string.Format(StringTable.Get(1626809686), StringTable.aca(1626809688), StringTable.aca(1626809975)));
        Assert.Equal("1", StringTable.GetString(1626849227));
        Assert.Equal("2", ResourceStrings.aca(1626813758));
        Assert.Equal("Network List", StringTable.aca(1626863146));
        Assert.Equal("Settings.xml", ResourceStrings.Get(1626814198));
    }

    [Fact]
    public void EveryIdThatTheProgramUsesHasItsText()
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "WinFi.sln")))
        {
            root = Path.GetDirectoryName(root);
        }
        string src = Path.Combine(root, "src");
        var missing = Directory.EnumerateFiles(src, "*.*", SearchOption.AllDirectories)
            .Where(f => (f.EndsWith(".cs") || f.EndsWith(".xaml")) && !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar))
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"\b1626\d{6}\b").Select(m => int.Parse(m.Value)))
            .Distinct()
            .Where(id => StringTable.Get(id) == "#" + id);
        Assert.Empty(missing);
    }

    [Fact]
    public void UnknownIdGivesTextThatFormatsSafely()
    {
        Assert.Equal("#42", StringTable.Get(42));
        Assert.Equal("#42", string.Format(ResourceStrings.GetString(42), "x"));
    }
}

public class SettingsTests
{
    [Fact]
    public void DefaultProfilesSurviveTheSettingsFile()
    {
        ViewProfiles profiles = SettingsDefaults.CreateViewProfiles(14.0);
        string xml = SettingsSerializer.Serialize(profiles, typeof(ViewProfiles));
        ViewProfiles read = (ViewProfiles)SettingsSerializer.Deserialize(xml, typeof(ViewProfiles));

        ViewProfile profile = Assert.Single(read.Profiles);
        Assert.Equal("(Default)", profile.Name);
        Assert.Equal(64, profile.DataGrid.Columns.Count);
        Assert.Equal(120, profile.DataGrid.Columns.First(c => c.ID == "SSID").MinWidth);
        Assert.Equal(new[] { 50, 30, 90, 20 }, profile.Filter.Thresholds.Select(t => t.Excellent_Start));
        Assert.True(profile.Filter.band_6);
    }

    [Fact]
    public void WholeSettingsDocumentRoundTrips()
    {
        AppSettingsHolder settings = new AppSettingsHolder
        {
            Visuals = SettingsDefaults.CreateVisuals(),
            Graphs = SettingsDefaults.CreateGraphs(),
            Scan = SettingsDefaults.CreateScanSettings(),
            Archive = SettingsDefaults.CreateArchiveSettings(),
            Prefetcher = SettingsDefaults.CreatePrefetcherSettings(),
            SSHConfigs = new System.Collections.Generic.List<SSH_Config> { new SSH_Config { Name = "ap", IP = "127.0.0.1", Port = 22, Channels = new System.Collections.Generic.List<int> { 1, 6, 11 } } },
            LastEdition = 0,
        };
        AppSettingsHolder read = (AppSettingsHolder)SettingsSerializer.Deserialize(SettingsSerializer.Serialize(settings, typeof(AppSettingsHolder)), typeof(AppSettingsHolder));

        Assert.Equal(253, read.Visuals.Colors[1].Color_Acrylic);
        Assert.Equal(AnalyzerMode.Scanning, read.Scan.Mode);
        Assert.Equal(5, read.Scan.ScanInterval);
        Assert.True(read.Archive.HDD);
        Assert.Equal(2, read.Graphs.Dashboard.DashboardType);
        Assert.Equal(new[] { 1, 6, 11 }, read.SSHConfigs[0].Channels);
    }
}
