/*
 * Casts a point's Tag to IEvaluation; null when Tag holds anything else.
 */
using RalvoLio.ViewModels.Overlay;

namespace OblaLio.ViewModels.Overlay
{
    internal static class IPointOfInterestViewModelExtensions
    {
        public static IEvaluation GetEval(this IPointOfInterestViewModel vm)
        {
            return vm.Tag as IEvaluation;
        }
    }
}
