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
        EdgeOnChamerFace,

        // The journalled snap kinds of the face and edge snaps: an entity, an edge, a parallel or
        // horizontal face, a bullet icon (matched back to a face on replay); an entity's line or point
        // (matched back to an edge).
        SnapEntity,
        SnapEdge,
        SnapFaceParallel,
        SnapFaceHorizontal,
        SnapBulletIcon,
        SnapEntityLine,
        SnapEntityPoint,
        // Sending a point to a circle (the special results region handle leaves it out); the next value.
        SendToCircle
    }
}
