namespace OblaLio.Commands
{
    /// <summary>
    /// Which face of a thin wall (offset relationship) is its baseline, as picked for the selected
    /// thin faces: the picked face, the other face, the midplane between them, or no change.
    /// The scripting versions map their own BaselineOptions onto this enum by member name.
    /// </summary>
    public enum BaselineOptions
    {
        /// <summary>The baselines are left as they are.</summary>
        None = 0,
        /// <summary>The picked face is the baseline.</summary>
        ThisFace = 1,
        /// <summary>The other face of the relationship is the baseline.</summary>
        OtherFace = 2,
        /// <summary>The midplane between the two faces is the baseline.</summary>
        Center = 3,
    }
}
