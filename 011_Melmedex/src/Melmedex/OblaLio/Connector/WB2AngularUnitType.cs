namespace Melmedex.OblaLio.Connector
{
    /// <summary>
    /// The angle unit the workbench gives (as an int) with an angular parameter value.
    /// </summary>
    public enum WB2AngularUnitType
    {
        WB2AUT_RADIAN = 0,
        WB2AUT_DEGREE = 1,
    }
}
