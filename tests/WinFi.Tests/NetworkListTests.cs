using System;
using System.Linq;
using System.Threading;
using Spectrum.Views;
using WinFi.helper;
using Xunit;

public class NetworkListTests
{
    [Fact]
    public void HeaderToolTipsLoadFromTheShippedDataFile()
    {
        ToolTipProvider provider = new ToolTipProvider();
        SpinWait.SpinUntil(() => provider.ToolTips != null, TimeSpan.FromSeconds(10));

        Assert.Equal("SSID", provider.ToolTips.SSID_Title);
        Assert.All(typeof(HeaderToolTips).GetProperties(), p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(provider.ToolTips)), p.Name));
    }

    [Fact]
    public void EveryDefaultColumnHasAHeaderToolTip()
    {
        DataGrid grid = SettingsDefaults.CreateDataGridSettings(14.0);
        Assert.All(grid.Columns, c => Assert.NotNull(typeof(HeaderToolTips).GetProperty(c.ID + "_Title")));
        Assert.Equal(grid.Columns.Count, grid.Columns.Select(c => c.ID).Distinct().Count());
    }
}

public class TextSearchTests
{
    [Theory]
    [InlineData("Home*", "HomeNet", true)]
    [InlineData("home", "HomeNet", true)]
    [InlineData("Ho?eNet", "HomeNet", true)]
    [InlineData("Net", "HomeNet", false)]
    [InlineData("Home.Net", "HomeXNet", false)]
    public void WildcardTermsMatchLikeTheSearchBoxSays(string term, string ssid, bool match)
    {
        Assert.Equal(match, WildcardRegex.IsWildcardMatch(term, ssid));
    }
}
