namespace OblaLio
{
    using OblaLio.Serialization;

    /// <summary>
    /// Reference to an owner of NominalFaceColors.
    /// </summary>
    [TrackedReferenceRules(TrackedReferenceSurvivorRule.Winner)]
    public sealed class FaceColorToFaceReferenceType : TrackedReferenceType
    {
        /// <summary>
        /// The constructor is private, so this type is not created by calling new outside the
        /// class.
        /// </summary>
        private FaceColorToFaceReferenceType()
        {
        }
    }
}
