namespace Melmedex.OblaLio.Connector
{
    /// <summary>
    /// The kind of a parameter as it is handed to the workbench (as an int): only lengths and angles carry a unit.
    /// </summary>
    public enum WB2ParameterType
    {
        WB2PT_Others = 0,
        WB2PT_Length = 1,
        WB2PT_Angular = 2,
    }
}
