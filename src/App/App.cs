/// <summary>
/// The program's name: the first part of the log source of a class (App.AppName + "." + class name).
/// </summary>
public static class App
{
    public static string AppName = StringTable.Get(1626812021);
}

// Imported by the provider catalog (IconCatalog); it holds no type.
namespace WinFi.Provider.Services
{
}
