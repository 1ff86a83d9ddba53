/*
 * Converts ProjectionOptions into the internal imprint options struct. The extent becomes a single
 * flag that only ClosestFaces turns off; AllFaces and any other value, including undefined ones,
 * turn it on. The two curve flags pass straight through, and the remaining arguments are fixed.
 */
namespace OblaLio.Api.V19.Modeler
{
    internal static class ProjectionOptionsHelper
    {
        public static OblaLio.Modeler.ImprintOptionsStruct ToInternal(this ProjectionOptions options)
        {
            bool continueAfterHidden;
            switch (options.Extent)
            {
                case ProjectionExtent.AllFaces:
                    continueAfterHidden = true;
                    break;
                case ProjectionExtent.ClosestFaces:
                    continueAfterHidden = false;
                    break;
                default:
                    continueAfterHidden = true;
                    break;
            }

            return new OblaLio.Modeler.ImprintOptionsStruct(
                continueAfterHidden,
                false,
                false,
                options.WrapCurves,
                options.ExtendCurves,
                0);
        }
    }
}
