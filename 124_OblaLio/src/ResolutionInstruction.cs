namespace OblaLio
{
    /// <summary>
    /// The order runs negative, center, positive, so the values are 0, 1 and 2.
    /// </summary>
    public enum ResolutionInstruction
    {
        NegativeSide,
        Center,
        PositiveSide,
        /// <summary>The solution on the positive side (007: cursor right or up).</summary>
        Primary = PositiveSide,
        /// <summary>The solution on the negative side (007: cursor left or down).</summary>
        Secondary = NegativeSide,
        /// <summary>Near extreme then far extreme along the resolution line.</summary>
        NearFar = 3,
        /// <summary>Far extreme then near extreme along the resolution line.</summary>
        FarNear = 4,
        /// <summary>Keep the curve whole instead of taking an extreme.</summary>
        KeepIntact = 5,
        /// <summary>Take the maximum of the projected extremes, not the minimum.</summary>
        UseMaximum = 6,
        Maximum = UseMaximum,
        /// <summary>Use the projected result as it is.</summary>
        UseProjectedResult = 7,
        /// <summary>Compute the geometry on every evaluation.</summary>
        AlwaysComputeGeometry = 8,
        /// <summary>Keep the resolution once chosen (144 dimension tools).</summary>
        Persistent = 9,
        /// <summary>Let the dimension choose the resolution.</summary>
        Automatic = 10,
        /// <summary>Resolve against bodies that are not deleted.</summary>
        QueryNonDeleted = 11
    };
}
