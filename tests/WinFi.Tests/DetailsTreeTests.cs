using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The parts of the details tree that run without WPF: the element names and value tables of ElementTreeBuilder,
// its node ids, and the vendor lookup of ProfileStore. The node builders name WinFiApp in their error handlers, so
// they are followed through the code (README, "Tests").
public class DetailsTreeTests
{
    private static InformationElements.InformationElement Element(int id, params byte[] data)
    {
        return InformationElements.ParseElements(new[] { (byte)id, (byte)data.Length }.Concat(data).ToArray()).Single();
    }

    [Fact]
    public void ElementNodesAreNamedByTheirNumber()
    {
        Assert.Equal("RSN", ElementTreeBuilder.LookupElementName(Element(48, 1, 0)));
        Assert.Equal("VHT Capabilities", ElementTreeBuilder.LookupElementName(Element(191, new byte[12])));
        Assert.Equal("Element ID Extension", ElementTreeBuilder.LookupElementName(Element(255, 35)));
        // A number the standard leaves unassigned gets the unknown-element text that CreateElement compares with.
        Assert.Equal(StringTable.aca(1626744362), ElementTreeBuilder.LookupElementName(Element(103, 0)));
    }

    [Fact]
    public void NodeIdsAreUniqueAndClearOfTheComputedOnes()
    {
        string[] bases = { "BaseId2", "idBase", "IdOffset", "Value594", "TripletIdBase", "ElementNumberBase", "ExtendedIdBase", "PairwiseListId", "AkmListId", "BaseId", "BaseId3" };
        var ids = typeof(ElementTreeBuilder).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
            .Where(f => f.FieldType == typeof(int) && !bases.Contains(f.Name))
            .Select(f => (int)f.GetValue(null)).ToList();

        Assert.Equal(ids.Count, ids.Distinct().Count());
        int idBase = ElementTreeBuilder.idBase;
        int radiotap = ElementTreeBuilder.BaseId;
        Assert.All(ids, id =>
        {
            Assert.False(id >= 2001 && id <= 2001 + 221 + 4 * 255, "element or vendor-element node id " + id);
            Assert.False(id >= idBase && id <= idBase + 255 + ElementTreeBuilder.IdOffset + ElementTreeBuilder.Value594 + 40, "extension node id " + id);
            Assert.False(id >= radiotap && id <= radiotap + 50 * 8 + 100, "radiotap node id " + id);
            Assert.False(id == 10001 || id == 20000);
        });
        // Bases that the builders count up from (a node per triplet, per cipher or AKM suite, per field).
        foreach (string name in new[] { "TripletIdBase", "ElementNumberBase", "ExtendedIdBase", "PairwiseListId", "AkmListId", "BaseId3" })
        {
            int first = (int)typeof(ElementTreeBuilder).GetField(name).GetValue(null);
            Assert.DoesNotContain(ids, id => id >= first && id < first + 100);
        }
    }

    [Fact]
    public void MeshIdentifiersFollowTheStandard()
    {
        Assert.Equal("Hybrid Wireless Mesh Protocol", ElementTreeBuilder.FormatTriStateFlag(1));
        Assert.Equal("Reserved", ElementTreeBuilder.FormatTriStateFlag(7));
        Assert.Equal(StringTable.Get(1626846224), ElementTreeBuilder.FormatFlagState(255));
        Assert.Equal("SAE", ElementTreeBuilder.GetTypeLabel(1));
    }

    [Fact]
    public void VendorIsFoundByOuiInTheRegistryFile()
    {
        string folder = Path.Combine(Path.GetTempPath(), "winfi-oui-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        try
        {
            File.WriteAllText(Path.Combine(folder, "oui.txt"),
                "OUI/MA-L                                                    Organization\n" +
                "company_id                                                  Organization\n\n" +
                "00-50-F2   (hex)\t\tMICROSOFT CORP.\n" +
                "0050F2     (base 16)\t\tMICROSOFT CORP.\n" +
                "\t\t\t\tOne Microsoft Way\n\n" +
                "AC-DE-48   (hex)\t\tPrivate\n");
            ProfileStore store = new ProfileStore(folder);

            Assert.Equal("MICROSOFT CORP.", store.LookupVendor(new MacAddress(new byte[] { 0x00, 0x50, 0xF2 })));
            Assert.Equal("MICROSOFT CORP.", store.ResolveName(new MacAddress(new byte[] { 0x00, 0x50, 0xF2, 0x01, 0x02, 0x03 })));
            Assert.Equal(string.Empty, store.LookupVendor(new MacAddress(new byte[] { 0x00, 0x11, 0x22 })));
            Assert.Equal(string.Empty, new ProfileStore(Path.Combine(folder, "missing")).LookupVendor(new MacAddress(new byte[] { 0x00, 0x50, 0xF2 })));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
