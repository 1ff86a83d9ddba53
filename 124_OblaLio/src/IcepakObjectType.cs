namespace OblaLio
{
    /// <summary>
    /// Values are implicit and ordered, so new members belong only at the end, after IcepakNone.
    /// </summary>
    public enum IcepakObjectType
    {
        IcepakUnknown,
        IcepakCabinet,
        IcepakNetwork2D,
        IcepakNetwork3D,
        IcepakSimplifiedHeatSink,
        IcepakDetailedHeatSink,
        IcepakHeatExchanger,
        IcepakWire,
        IcepakOpening,
        IcepakGrille,
        IcepakSource,
        IcepakPCB,
        IcepakEnclosure,
        IcepakPlate,
        IcepakWall,
        IcepakPeriodicBoundaries,
        IcepakBlock,
        IcepakFan,
        IcepakBlower,
        IcepakResistance,
        IcepakPackage,
        IcepakCAD,
        IcepakCADSource,
        IcepakCADResistance,
        IcepakCADOpening,
        IcepakCADWall,
        IcepakCADGrille,
        IcepakVent,
        /// <summary>
        /// IcepakNone is the last member, while IcepakUnknown takes zero.
        /// </summary>
        IcepakNone
    }
}
