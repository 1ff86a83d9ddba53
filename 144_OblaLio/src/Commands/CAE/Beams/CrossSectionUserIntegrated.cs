namespace OblaLio.Commands.CAE.Beams
{
    /// <summary>
    /// A cross-section given by its integrated properties only, with no outline: its area, the
    /// other properties being applied to the profile once it exists.
    /// </summary>
    public class CrossSectionUserIntegrated : CrossSectionItem
    {
        /// <summary>The section's area.</summary>
        public double SectionArea { get; set; }
    }
}
