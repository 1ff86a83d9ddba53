/*
 * Builds render items for the special results calculations that are children of a part; each item
 * starts visible.
 */
namespace OblaLio.UserInterface
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Linq;

    public class SpecialResultsCalculationRenderItem
    {
        public ISpecialResultsCalculation SrCalculation;
        public bool IsVisible;

        /// <summary>
        /// Returns null, never an empty array, when the license lacks special results or the part
        /// has no calculations. Otherwise it returns one item per calculation, in enumeration
        /// order.
        /// </summary>
        internal static SpecialResultsCalculationRenderItem[] GetSpecialResultsCalculationRenderItems(IPart part, IComponent[] path)
        {
            if (!OblaLio.License.Instance.SpecialResults)
                return null;

            var srcCalcs = part.GetChildren<ISpecialResultsCalculation>();
            if (srcCalcs != null && srcCalcs.Count >= 1)
            {
                int iCalc = 0;
                SpecialResultsCalculationRenderItem[] result = new SpecialResultsCalculationRenderItem[srcCalcs.Count];
                foreach (ISpecialResultsCalculation calculation in srcCalcs)
                {
                    SpecialResultsCalculationRenderItem item = new SpecialResultsCalculationRenderItem();
                    item.SrCalculation = calculation;
                    item.IsVisible = true;
                    result[iCalc++] = item;
                }
                return result;
            }
            return null;
        }
    }
}
