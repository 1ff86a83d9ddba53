namespace OblaLio.SpecialResultsFoundation.Materials
{
    /// <summary>
    /// One block of a material's properties (electromagnetic, mechanical, physical or thermal): the common base of
    /// the property interfaces, through which the blocks are handled alike.
    /// </summary>
    public interface IMaterialProperties
    {
    }
}
