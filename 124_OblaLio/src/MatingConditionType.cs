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
        /// <summary>A symmetry plane: only component A is highlighted (082 SelectionHelper).</summary>
        SymmetryPlane,
        /// <summary>A cyclic condition between components A and B (082 SelectionHelper).</summary>
        Cyclic,
        Frame = FrameAlignment,
        Align = Alignment,
        Orient = Orientation,
        // 170 MatingConditionNode's spellings of the same conditions.
        AlignPlanes = Alignment,
        OrientDirections = Orientation,
        AssemblyGear = Gear,
        AlignFrames = FrameAlignment,
        // The replace-components command's conditions that no member above is (new numbers after
        // Cyclic): a contact, an offset, a cylindrical, a helical and a coincident condition.
        Contact = 11,
        Offset = 12,
        Cylindrical = 13,
        Helical = 14,
        Coincident = 15,
        // Centres one object on the other.
        Center = 16,
        // The assembly tool's spelling of the tangent (mating) condition.
        Mating = Tangent
    }
}
