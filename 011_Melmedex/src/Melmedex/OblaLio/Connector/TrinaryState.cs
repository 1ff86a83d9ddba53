namespace Melmedex.OblaLio.Connector
{
    /// <summary>
    /// A yes/no flag as it is handed to the workbench (as an int): whether a parameter is made read-only.
    /// </summary>
    public enum TrinaryState
    {
        False = 0,
        True = 1,
    }
}
