namespace OblaLio.Commands
{
    /// <summary>
    /// The different types of alignment that can be done.  Some apply
    /// to both sizeness and alignment.
    /// </summary>
    public enum AlignmentType
    {
        /// <summary> Aligns the left sides of the components.</summary>
        AlignLefts,
        /// <summary> Aligns the centers of the components.</summary>
        AlignCenters,
        /// <summary> Aligns the right sides of the components.</summary>
        AlignRights,
        /// <summary> Aligns the top edges of the components. </summary>
        AlignTops,
        /// <summary> Aligns the middles of the components.</summary>
        AlignMiddles,
        /// <summary> Aligns the bottoms of the components.</summary>
        AlignBottoms,
        /// <summary> Makes all components the same width.</summary>
        MakeSameWidth,
        /// <summary> Makes all components the same height.</summary>
        MakeSameHeight,
        /// <summary> Makes all components the same width and height.</summary>
        MakeSameSize,
        /// <summary> Distributes all the components the same distance
        /// horizontally between them.</summary>
        DistributeHorizontally,
        /// <summary>Distributes all the components the same distance
        /// vertically between them.</summary>
        DistributeVertically,
        /// <summary>Removes extra horizontal spacing between the components.</summary>
        RemoveHorizontalSpacing,
        /// <summary>Removes extra vertical spacing between the components.</summary>
        RemoveVerticalSpacing
    }
}
