namespace OblaLio
{
    /// <summary>
    /// The TryGetReplacement delegate used when modifying a design during an import.
    /// </summary>
    /// <param name="obj">The reference object</param>
    /// <param name="replacements">The current list of replacements</param>
    /// <returns>True if a set of replacements is found</returns>
    public delegate bool TryGetReplacement(IEvaluation obj, out System.Collections.Generic.IEnumerable<IEvaluation> replacements);

    /// <summary>
    /// Interface for an evaluation, definition or extended def or evaluation that reference design elements (parts, documents, bodies, etc.)
    /// </summary>
    public interface IHasReferences : IEvaluation
    {
        /// <summary>
        /// Iterates over all the referenced design elements and updates them to relink to new and other existing elements from the same import object.
        /// </summary>
        /// <param name="tryGetReplacements">The delegate used by the importer to remap references</param>
        void ApplyReplacements(TryGetReplacement tryGetReplacements);
    }
}
