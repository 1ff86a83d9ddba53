namespace OblaLio
{
    /// <summary>
    /// <see cref="Presentation.GetPresentation(IEvaluation)"/> as a method of the object.
    /// </summary>
    public static class PresentationExtensions
    {
        /// <summary>
        /// The presentation of the object's context; null when the context has none.
        /// </summary>
        public static IPresentation GetPresentation(this IEvaluation obj)
        {
            return Presentation.GetPresentation(obj);
        }
    }
}
