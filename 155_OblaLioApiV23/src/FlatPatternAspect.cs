using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The aspect of a <see cref="Part"/> as a single-body sheet metal flat pattern.
    /// </summary>
    public class FlatPatternAspect : PartAspect
    {
        #region Wrapper Method

        /// <summary>
        /// Returns null for any part that is not an unfolded sheet metal part. Callers must check
        /// for null rather than expect an exception.
        /// </summary>
        internal static FlatPatternAspect GetAspect(OblaLio.IPart part)
        {
            if (!SheetMetalHelper.IsUnfoldedSheetMetalPart(part))
                return null;
            return new FlatPatternAspect(part);
        }

        #endregion

        #region Constructors

        private FlatPatternAspect(OblaLio.IPart part) : base(part)
        {
        }

        #endregion
    }
}
