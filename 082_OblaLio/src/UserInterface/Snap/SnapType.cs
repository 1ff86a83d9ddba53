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
        // The pull tool and its handles' spellings: a perpendicular snap is the face-perpendicular one, a
        // radius snap the fillet radius; the inner co-face snap, the silhouette and solid model outline
        // snaps and the projected constraint snap are kinds of their own (the next values).
        Perpendicular = FacePerpendicular,
        Radius = FilletRadius,
        FaceCoFaceInner = SnapEntityPoint + 1,
        Silhouette,
        ModelOutlineSolid,
        ProjectedConstraint,
        // Sending a point to a circle (the special results region handle leaves it out); the next value.
        SendToCircle
    }
}
