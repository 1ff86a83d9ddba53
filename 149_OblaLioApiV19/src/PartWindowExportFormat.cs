namespace OblaLio.Api.V19
{
    /// <summary>
    /// Formats for exporting the part window contents.
    /// </summary>
    public enum PartWindowExportFormat
    {
        /// <summary>
        /// Export to Virtual Reality Markup Language (WRL) format
        /// </summary>
        Vrml,
        /// <summary>
        /// Export to Extensible Application Markup Language (XAML)
        /// </summary>
        Xaml,
        /// <summary>
        /// Export to Simple Tessellation Language (STL) format
        /// </summary>
        Stl,
        /// <summary>
        /// Export to Wavefront (OBJ) format
        /// </summary>
        Obj,
        /// <summary>
        /// Export to .bip format
        /// </summary>
        Bip
    }
}
