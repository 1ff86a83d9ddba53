/*
 * Turns scripting command results, power selections, curves and selections into flat sequences of
 * objects. Each command-result overload checks Success first and returns an empty list on failure.
 * On success it unwraps the bodies, line or point the result reports through RemoveWrapper. Some
 * overloads add the unwrapped object directly, while others pass it back into another AddUI
 * overload and merge what that returns; which overload runs depends on RemoveWrapper's return
 * type. The curve overload widens a bare curve to its full parameter range, and the selection
 * overload filters evaluations lazily.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.PowerSelection;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Internal
{
    public partial class FlyoutData : IFlyoutData
    {
        #region ExtendedCommandResults

        /// <summary>
        /// Each created body is expanded through the AddUI overload that fits its unwrapped type,
        /// and the pieces are concatenated with AddRange rather than added as single items.
        /// </summary>
        IEnumerable<object> AddUI(ShrinkwrapResult result)
        {
            var allUI = new List<object>();
            if (result.Success)
            {
                foreach (var body in result.CreatedBodies)
                {
                    allUI.AddRange(AddUI(RemoveWrapper(body)));
                }
            }

            return allUI;
        }

        IEnumerable<object> AddUI(FacetSubtractResult result)
        {

            if (result.Success)
            {
                // Unlike most overloads here, the single created body is delegated to another
                // overload, so the returned sequence is whatever that overload yields, not a
                // one-item list.
                return AddUI(RemoveWrapper(result.CreatedBody));
            }
            return new List<object>();
            
        }
        /// <summary>
        /// Fix-over-connections, fix-holes and fix-sharps report ModifiedBodies rather than
        /// CreatedBodies; each unwrapped body is added as one item with no further expansion.
        /// </summary>
        IEnumerable<object> AddUI(FacetFixOverConnectionsResult result)
        {
            var allUI = new List<object>();
            if (result.Success)
            {
                foreach (var body in result.ModifiedBodies)
                {
                    allUI.Add(RemoveWrapper(body));
                }
            }

            return allUI;
        }
        IEnumerable<object> AddUI(FacetFixHolesResult result)
        {
            var allUI = new List<object>();
            if (result.Success)
            {
                foreach (var body in result.ModifiedBodies)
                {
                    allUI.Add(RemoveWrapper(body));
                }
            }

            return allUI;
        }

        IEnumerable<object> AddUI(FacetFixSharpsResult result)
        {
            var allUI = new List<object>();
            if (result.Success)
            {
                foreach (var body in result.ModifiedBodies)
                {
                    allUI.Add(RemoveWrapper(body));
                }
            }

            return allUI;
        }

        IEnumerable<object> AddUI(FacetSmoothResult result)
        {
            var allUI = new List<object>();

            if (result.Success)
            {
                foreach (var body in result.CreatedBodies)
                {
                    allUI.Add(RemoveWrapper(body));
                }
            }

            return allUI;
        }

        IEnumerable<object> AddUI(FacetReduceResult result)
        {
            var allUI = new List<object>();

            if (result.Success)
            {
                foreach (var body in result.CreatedBodies)
                {
                    allUI.Add(RemoveWrapper(body));
                }
            }

            return allUI;
        }

        IEnumerable<object> AddUI(FacetSplitResult result)
        {
            var allUI = new List<object>();
            if (result.Success)
            {
                foreach (var body in result.CreatedBodies)
                {
                    allUI.Add(RemoveWrapper(body));
                }
            }

            return allUI;
        }
        /// <summary>
        /// Join yields at most one item: the unwrapped CreatedBody when Success is true.
        /// </summary>
        IEnumerable<object> AddUI(FacetJoinResult result)
        {
            var allUI = new List<object>();

            if (result.Success)
            {
                allUI.Add(RemoveWrapper(result.CreatedBody));
            }

            return allUI;
        }

        IEnumerable<object> AddUI(FacetSeparateResult result)
        {
            var allUI = new List<object>();
            if (result.Success)
            {
                foreach (var body in result.CreatedBodies)
                {
                    allUI.Add(RemoveWrapper(body));
                }
            }

            return allUI;
        }

        IEnumerable<object> AddUI(FacetThickenResult result)
        {
            var allUI = new List<object>();

            if (result.Success)
            {
                foreach (var body in result.CreatedBodies)
                {
                    allUI.Add(RemoveWrapper(body));
                }
            }

            return allUI;
        }

        IEnumerable<object> AddUI(DatumLineResult result)
        {
            var allUI = new List<object>();
            if (result.Success)
            {
                // On success the allUI list is discarded and the delegated overload's sequence is
                // returned instead.
                return AddUI(RemoveWrapper(result.CreatedLine));
            }
            return allUI;
        }
        IEnumerable<object> AddUI(DatumPointResult result)
        {
            var allUI = new List<object>();

            if (result.Success)
            {
                
                return AddUI(RemoveWrapper(result.CreatedPoint));
            }
            return new List<object>();
        }

        #endregion

        #region PowerSelection

        /// <summary>
        /// Every item of the power selection is unwrapped and expanded, with no Success check; an
        /// empty Items collection gives an empty list.
        /// </summary>
        IEnumerable<object> AddUI(IPowerSelection powerSelection)
        {
            List<object> allUI = new List<object>();
            foreach (IDocObject obj in powerSelection.Items)
            {
                allUI.AddRange(AddUI(RemoveWrapper(obj)));
                
            }

            return allUI;
        }

        #endregion

        IEnumerable<object> AddUI(ICurve curve)
        {
            // The curve's own Parameterization.Range is used as the trim bounds, so the trimmed
            // curve covers the whole curve before it is handed to the TrimmedCurve overload.
            return AddUI(new TrimmedCurve(curve, curve.Parameterization.Range));
        }

        /// <summary>
        /// Built with yield return, so nothing is checked until the caller enumerates; the active
        /// window read at that moment decides which evaluations pass.
        /// </summary>
        IEnumerable<object> AddUI(ISelection selection)
        {
            // An invalid selection yields an empty sequence rather than throwing.
            if (selection.IsValid())
            {
                foreach (var eval in selection.GetEvaluations())
                {
                    // An evaluation is yielded only if NominalHelper.IsAlive accepts it and its
                    // context document is the active window's document; evaluations from any other
                    // document are skipped.
                    if(NominalHelper.IsAlive(eval) && eval.Context.Document == InteractionWindow.ActiveWindow.Document)
                        yield return eval;
                }
            }
        }
    }
}
