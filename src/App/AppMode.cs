/// <summary>The edition in use: 0 free, 1 and 2 the licensed ones.</summary>
public static class AppMode
{
    public static int jdm()
    {
        return LicenseActivator.ActivationLevel2();
    }
}
