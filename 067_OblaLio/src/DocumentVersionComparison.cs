namespace OblaLio
{
    /// <summary>
    /// Specifies how two documents relate by version as determined by <see cref="DocPackageSchema"/>.
    /// </summary>
    public enum DocumentVersionComparison
    {
        /// <summary>
        /// Documents are identical.
        /// </summary>
        SameVersion,

        /// <summary>
        /// Document A is older or "less than" than Document B.  This is analogous to Document A BasedOn Document B, where Document B was the original document that was saved.
        /// </summary>
        AolderThanB,

        /// <summary>
        /// Document B is older or "less than" than Document A.  This is analogous to Document B BasedOn Document A, where Document A was the original document.
        /// </summary>
        BolderThanA,

        /// <summary>
        /// Documents are compatible but have diverged at some point.
        /// </summary>
        DifferentBranches,

        /// <summary>
        /// Documents are unrelated.
        /// </summary>
        Unrelated
    }
}
