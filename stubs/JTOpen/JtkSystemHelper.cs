// Stand-in for the JT Open toolkit's JtkSystemHelper, as far as the translator glue calls it: Start starts the
// toolkit for a licensing site. The toolkit is native code that is not here: starting it does nothing.
public static class JtkSystemHelper
{
    public enum jtkLicenseSite
    {
        JTK_SITE_V11_3
    }

    public static void Start(jtkLicenseSite site, long licenseKey)
    {
    }
}
