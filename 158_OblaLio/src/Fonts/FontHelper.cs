namespace OblaLio.Fonts
{
    /// <summary>
    /// Names are re-chosen from LicenseHelper.IsVallalia on every read.
    /// </summary>
    public static class FontHelper
    {
        public static string IsoFontName => LicenseHelper.IsVallalia
            ? "Simple Modeler ISO CB"
            : "OblaLio ISO CB";

        public static string AsmeFontName => LicenseHelper.IsVallalia
            ? "Simple Modeler ASME CB"
            : "OblaLio ASME CB";
    }
}
