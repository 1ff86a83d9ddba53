namespace Melmedex.Prireza.EdbBuilderUtils
{
    /// <summary>
    /// When the file type is unavailable or unreliable, we could specify explicitly
    /// the file type in the configuration file.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Unknown is the value to use when no type can be determined. GDSII is GDS under its
        /// full name (the open helpers use both); DPF is a layout file given with a .xml control file.
        /// </summary>
        EDB, CadenceSPB, ODB, IPC2581, GDS, DXF, Xml, ANFv2, XFL, Unknown, DPF, GDSII = GDS
    }
}
