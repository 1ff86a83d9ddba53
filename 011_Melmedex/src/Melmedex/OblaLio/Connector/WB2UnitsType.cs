namespace Melmedex.OblaLio.Connector
{
    /// <summary>
    /// The unit of a parameter value as it is handed to the workbench (as an int): none for a value without a unit,
    /// then the length units from the metric to the imperial, then the angle units.
    /// </summary>
    public enum WB2UnitsType
    {
        WB2UT_NotProceed = 0,
        WB2UT_Meter = 1,
        WB2UT_CMeter = 2,
        WB2UT_MMeter = 3,
        WB2UT_MicroM = 4,
        WB2UT_NanoM = 5,
        WB2UT_KMeter = 6,
        WB2UT_DMeter = 7,
        WB2UT_Inch = 8,
        WB2UT_Foot = 9,
        WB2UT_Yard = 10,
        WB2UT_Mile = 11,
        WB2UT_Radian = 12,
        WB2UT_Degree = 13,
    }
}
