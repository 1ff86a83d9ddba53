namespace OblaLio
{
    /// <summary>
    /// The library that reads and writes DWG files: the Open Design Alliance one (OpenDWG), the
    /// AutoCAD one (RealDWG), or the program's own.
    /// </summary>
    public enum DwgImplementation
    {
        OpenDWG,
        OpenDesignAlliance = OpenDWG,
        RealDWG,
        AutoCad = RealDWG,
        Autocad = RealDWG,
        BuiltIn,
    }
}
