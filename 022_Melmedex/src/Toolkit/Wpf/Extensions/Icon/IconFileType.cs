namespace Melmedex.Toolkit.Wpf.Extensions.Icon
{
    /// <summary>
    /// The resource type field of an .ico/.cur file header; the numbers are the file format's.
    /// </summary>
    public enum IconFileType : short
    {
        /// <summary>
        /// An icon (.ico).
        /// </summary>
        Icon = 1,

        /// <summary>
        /// A cursor (.cur).
        /// </summary>
        Cursor = 2
    }
}
