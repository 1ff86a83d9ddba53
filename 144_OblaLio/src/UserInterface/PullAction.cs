namespace OblaLio.UserInterface
{
    internal enum PullAction
    {
        /// <summary>
        /// None means no pull action.
        /// </summary>
        None,
        Revolve,
        Extrude,
        ExtrudeDirection,
        Thicken,
        ThickenSymmetric,
        ExtrudeLaminarEdge,
        ExtrudeEdge,
        CopyEdge,
        PivotEdge,
        PullSheetMetalEdge,
        Sweep,
        Fillet,
        Chamfer,
        /// <summary>
        /// Cylinder through Cone create primitive shapes.
        /// </summary>
        Cylinder,
        Torus,
        Sphere,
        Cone,
        Blend,
        ModifyThin,
        Offset,
        CopyOffset,
        OffsetThin,
        /// <summary>
        /// Draft through Loft are further pull actions; keep them in step with the pull command.
        /// </summary>
        Draft,
        OffsetEdge,
        Helix,
        Scale,
        SlotAxis,
        ExtendCurve,
        Loft,
        SheetMetalFold,
        // The pull tool's fillet and chamfer actions on a hole's edge and on a full-round fillet
        // (its middle face, or an end face).
        HoleChamfer,
        FilletFull,
        FilletFullEnd
    }
}
