namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Kinds of solid snap; None and Unknown come first as non-snap values.
    /// </summary>
    public enum SnapType
    {
        None,
        Unknown,
        CylinderRadius,
        FaceParallel,
        Face,
        AxisParallel,
        Edge,
        EdgeMidPoint,
        FacePerpendicular,
        FaceGeometry,
        FilletRadius,
        SphereCenter,
        EdgeOnChamerFace
    }
}
