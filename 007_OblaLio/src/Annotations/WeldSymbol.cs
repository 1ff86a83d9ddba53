namespace OblaLio.Annotations
{ 
    /// <summary>
    /// Weld symbol kinds. The values are fixed numbers, so keep existing ones unchanged and add new
    /// members with new values.
    /// </summary>
    public enum WeldSymbol
    {
        None,

        /// <summary>
        /// Groove and related symbols use the 10000 range.
        /// </summary>
        GrooveWeldSizeJointGeometryNotSpecified = 10000,
        GrooveSquare = 10001,
        GrooveScarf = 10002,
        GrooveV = 10003,
        GrooveBevel = 10004,
        GrooveU = 10005,
        GrooveJ = 10006,
        GrooveFlareV = 10007,
        GrooveFlareBevel = 10008,
        Fillet = 10009,
        Plug = 10010,
        Slot = 10011,
        Stud = 10012,
        SpotOrProjection = 10013,
        Seam = 10014,
        BackOrBacking = 10015,
        Surfacing = 10016,
        Edge = 10017,
        GrooveSquareWithSecondaryFillet = 10018,
        GrooveBevelWithSecondaryFillet = 10019,
        GrooveJWithSecondaryFillet = 10020,
        GrooveFlareBevelWithSecondaryFillet = 10021,
        MeltThrough = 10022,
        ConsumableInsert = 10023,
        Backing = 10024,
        FieldWeld = 10025,
        WeldAll = 10026,
        /// <summary>
        /// A ground finish (a supplementary AWS designation, after WeldAll): its weld handle is only
        /// an area to pick (087 WeldHandleDrawMethods).
        /// </summary>
        GroundFinish = 10027,
        Unspecified = None,
        /// <summary>087 weld handle draw methods' names: the bevel groove and the groove whose joint geometry is not specified.</summary>
        Bevel = GrooveBevel,
        NotSpecified = GrooveWeldSizeJointGeometryNotSpecified,
        Back = BackOrBacking,
        Melting = MeltThrough,
        GrooveWithSecondaryFilletSquare = GrooveSquareWithSecondaryFillet,
        GrooveWithSecondaryFilletFlareBevel = GrooveFlareBevelWithSecondaryFillet,
        FillAndPenetration = 20000,
        /// <summary>
        /// Butt weld and related symbols use the 20000 range, so the two ranges never overlap.
        /// </summary>
        ButtWeld = 20001,
        SquareButtWeld = 20002,
        SingleVButtWeld = 20003,
        SingleBevelButtWeld = 20004,
        SingleVButtWeldWithBroadRootFace = 20005,
        SingleBevelButtWeldWithBroadRootFace = 20006,
        SingleUButtWeld = 20007,
        SingleJButtWeld = 20008,
        BackingRun = 20009,
        FilletWeld = 20010,
        PlugWeld = 20011,
        SpotWeld = 20012,
        SeamWeld = 20013,
        SteepFlankedSingleVButtWeld = 20014,
        SteepFlankedSingleBevelButtWeld = 20015,
        EdgeWeld = 20016,
        SurfacingWeld = 20017,
        SurfaceJoint = 20018,
        InclinedJoint = 20019,
        FoldJoint = 20020,
        BackingStripUsed = 20021,

        /// <summary>
        /// The weld toolbar's names (Aws..., Iso..., NoWeld) alias the AWS and ISO symbols above.
        /// </summary>
        NoWeld = None,
        AwsJointGeometryNotSpecified = GrooveWeldSizeJointGeometryNotSpecified,
        AwsSquareWeld = GrooveSquare,
        AwsScarfWeld = GrooveScarf,
        AwsVWeld = GrooveV,
        AwsBevelWeld = GrooveBevel,
        AwsUWeld = GrooveU,
        AwsJWeld = GrooveJ,
        AwsFlareVWeld = GrooveFlareV,
        AwsFlareBevelWeld = GrooveFlareBevel,
        AwsFilletWeld = Fillet,
        AwsPlugWeld = Plug,
        AwsSlotWeld = Slot,
        AwsStudWeld = Stud,
        AwsSpotOrProjectionWeld = SpotOrProjection,
        AwsSeamWeld = Seam,
        AwsBackOrBackingWeld = BackOrBacking,
        AwsSurfacingWeld = Surfacing,
        AwsEdgeWeld = Edge,
        AwsSquareGrooveWithSecondaryFillet = GrooveSquareWithSecondaryFillet,
        AwsBevelGrooveWithSecondaryFillet = GrooveBevelWithSecondaryFillet,
        AwsJGrooveWithSecondaryFillet = GrooveJWithSecondaryFillet,
        AwsFlareBevelGrooveWithSecondaryFillet = GrooveFlareBevelWithSecondaryFillet,
        AwsMeltThrough = MeltThrough,
        AwsConsumableInsert = ConsumableInsert,
        AwsBacking = Backing,
        IsoButtWeld = ButtWeld,
        IsoSquareButtWeld = SquareButtWeld,
        IsoVButtWeld = SingleVButtWeld,
        IsoBevelButtWeld = SingleBevelButtWeld,
        IsoVButtWeldWithBroadRootFace = SingleVButtWeldWithBroadRootFace,
        IsoBevelButtWeldWithBroadRootFace = SingleBevelButtWeldWithBroadRootFace,
        IsoUButtWeld = SingleUButtWeld,
        IsoJButtWeld = SingleJButtWeld,
        IsoBackingRun = BackingRun,
        IsoFilletWeld = FilletWeld,
        IsoPlugWeld = PlugWeld,
        IsoSpotWeld = SpotWeld,
        IsoSeamWeld = SeamWeld,
        IsoSteepFlankedSingleVButtWeld = SteepFlankedSingleVButtWeld,
        IsoSteepFlankedSingleBevelButtWeld = SteepFlankedSingleBevelButtWeld,
        IsoEdgeWeld = EdgeWeld,
        IsoSurfacingWeld = SurfacingWeld,
        IsoSurfaceJoint = SurfaceJoint,
        IsoInclinedJoint = InclinedJoint,
        IsoFoldJoint = FoldJoint,
        IsoBackingStripUsed = BackingStripUsed,
    }
}
