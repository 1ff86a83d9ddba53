namespace OblaLio
{
    /// <summary>
    /// The default value, zero, is Coaxial.
    /// </summary>
    public enum MatingConditionType
    {
        Coaxial,
        Orientation,
        Alignment,
        FrameAlignment,
        Anchor,
        Gear,
        Rigid,
        Unknown,
        Tangent,
        Frame = FrameAlignment,
        Align = Alignment,
        Orient = Orientation
    }
}
