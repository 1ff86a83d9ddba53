/*
 * Builds flyout text and highlight objects from selections, geometry values, command results and
 * smart variables. The GetText overloads turn one value into a short description string, and the
 * object overload falls back to ToString only when the runtime type declares its own. The AddUI
 * overloads unwrap results and smart variables into evaluations, pass them on to further AddUI
 * overloads and collect what those return. Replay info is searched in up to three passes that
 * share one start tick, so a slow lookup shortens the list instead of holding up the flyout.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio;
using Microsoft.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Internal
{
    using IPart = OblaLio.IPart;
    public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData
    {
        private string GetText(ISelection selection)
        {
            ICollection<IEvaluation> evaluations;
            // Any exception while reading the evaluations is treated as a selection whose object
            // no longer exists.
            try
            {
                evaluations = Scripting.Selection.SelectionMethods.GetEvaluations(selection);
            }
            catch
            {
                return "Deleted Object";
            }

            string txt = string.Format("Selection: ");
            // Each kind is counted twice, once for the test and once for the text. An evaluation
            // that matches several of these interfaces is counted under each of them. Kinds with
            // no members are left out, so two faces and one edge give a Faces part and then an
            // Edges part, each followed by a space.
            if (evaluations.Count(eval => eval is INominalBody) > 0)
            {
                txt += string.Format("Bodies = {0} ", GetText(evaluations.Count(eval => eval is INominalBody)));
            }
            if (evaluations.Count(eval => eval is INominalFace) > 0)
            {
                txt += string.Format("Faces = {0} ", GetText(evaluations.Count(eval => eval is INominalFace)));
            }
            if (evaluations.Count(eval => eval is INominalEdge) > 0)
            {
                txt += string.Format("Edges = {0} ", GetText(evaluations.Count(eval => eval is INominalEdge)));
            }
            if (evaluations.Count(eval => eval is IDatumBase) > 0)
            {
                txt += string.Format("Datums = {0} ", GetText(evaluations.Count(eval => eval is IDatumBase)));
            }
            return txt;
        }

        private string GetText(OblaLio.IDatumPoint datum)
        {
            // Doubled braces in the format string produce literal braces around the point text.
            return string.Format("DatumPoint, point = {{{0}}}", GetText(datum.Point));
        }

        private string GetText(OblaLio.IDatumLine datum)
        {
            return string.Format("DatumLine, origin={{{0}}}, direction={{{1}}} ",
                GetText(datum.Line.Origin),
                GetText(datum.Line.Direction));
        }

        private string GetText(OblaLio.IComponent datum)
        {
            // Shows the component's own name and then its source's name, both fetched with
            // GetName(true).
            return string.Format("Component, name={0},{1} ", datum.GetName(true), datum.Source.GetName(true));
        }

        private string GetText(Part part)
        {
            return string.Format("Part, name={0}", part.DisplayName);
        }

        private string GetText(CurveEvaluation curveEval)
        {
            // The point is unwrapped first, so the point is formatted by the overload chosen for
            // the inner value.
            return (string.Format("Curve Evaluation: ") + GetText(curveEval.Point.RemoveWrapper()));
        }

        private string GetText(SurfaceEvaluation surfaceEval)
        {
            return (string.Format("Surface Evaluation: ") + GetText(surfaceEval.Point.RemoveWrapper()));
        }

        private string GetText(Interval interval)
        {
            return string.Format("Interval: {{{0}, {1}}}", interval.Start, interval.End);
        }
        
        private string GetText(MidsurfaceOffsetFaces pair)
        {
            return string.Format("MidsurfaceFacePair: Face1 {0}, Face2 {1}", pair.Face1, pair.Face2);
        }

        private string GetText(CurveCurveIntersectionResult result)
        {
            // Overlap and None report only the type and never list points.
            if (result.IntersectionType == CurveCurveIntersectionType.Overlap ||
                result.IntersectionType == CurveCurveIntersectionType.None)
            {
                return string.Format("CurveCurveIntersection: {0}", result.IntersectionType);
            }

            string txt = string.Format("CurveCurveIntersection: {0}, Number of Intersections = {1} \n", result.IntersectionType, result.NumberOfIntersections);
            int count = 0;

            // At most seven points are listed, each on its own line. Reaching an eighth point
            // appends "..." and stops. For example, ten points give seven lines and then "...",
            // while exactly seven points give no ellipsis.
            foreach (var pt in result.IntersectionPoints)
            {
                if (count < 7)
                {
                    txt += GetText(pt.RemoveWrapper()) + "\n";
                    count++;
                }
                else
                {
                    txt += "...";
                    break;
                }
            }
            return txt;
        }

        private string GetText(CurveSurfaceIntersectionResult result)
        {
            if (result.IntersectionType == CurveSurfaceIntersectionType.Overlap ||
                result.IntersectionType == CurveSurfaceIntersectionType.None)
            {
                return string.Format("CurveSurfaceIntersectionType: {0}", result.IntersectionType);
            }

            string txt = string.Format("CurveSurfaceIntersectionType: {0}, Number of Intersections = {1} \n", result.IntersectionType, result.NumberOfIntersections);
            int count = 0;

            // Uses the same seven-point limit and ellipsis as the curve-curve text.
            foreach (var pt in result.IntersectionPoints)
            {
                if (count < 7)
                {
                    txt += GetText(pt.RemoveWrapper()) + "\n";
                    count++;
                }
                else
                {
                    txt += "...";
                    break;
                }
            }
            return txt;
        }


        private string GetText(BlockVertex vertex)
        {
            return string.Format("Vertex, id = {0}", vertex.HexaNumber);
        }

        private string GetText(object ob)
        {
            try
            {
                // Reflection looks for any public method named ToString that is declared by
                // neither object nor ValueType. Overloads that take parameters count as well.
                if (ob.GetType().GetMethods().Any(m => m.Name == "ToString" && m.DeclaringType != typeof(Object) && m.DeclaringType.FullName != "System.ValueType"))
                {
                    return ob.ToString();
                }
            }
            catch { }
            return string.Empty;
        }

        private IEnumerable<object> AddUI(OblaLio.Scripting.ISmartVariableWrapper obj)
        {
            return AddUI(obj.SmartVariable);
        }

        private IEnumerable<object> AddUI(IScriptSmartVariable obj)
        {
            // In the feature-track environment, any state other than Unbound returns null, which
            // is different from the empty lists returned below.
            if (OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment == OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment &&
                obj.State != SmartVariableState.Unbound)
                return null;

            if (obj.State == SmartVariableState.Ambiguous)
                return new List<object>();

            // Only the temporary match is shown. A variable without one contributes nothing.
            var match = obj.TempMatch;
            if (match == null)
                return new List<object>();

            return AddUI(OblaLio.Commands.ScriptObject.SmartVariableMatchHelper.GetEvaluations(match));
        }

        private IEnumerable<object> AddUI(OblaLio.Scripting.Legacy.ISmartVariable_Legacy obj)
        {
            if (obj.State == OblaLio.Scripting.Legacy.SmartVariableState_Legacy.Ambiguous)
                return new List<object>();

            // The legacy path uses the bound match. A match of any other type fails the cast and
            // yields an empty list.
            var match = obj.BoundMatch() as OblaLio.Commands.ScriptObject.Legacy.IEvalSmartVariableMatch_Legacy;
            if (match == null)
                return new List<object>();

            return AddUI(match.Evaluations);
        }

        /// <summary>
        /// Searches the part tree recursively for an occurrence equivalent to master. If a part's
        /// equivalent occurrence differs from master, that occurrence is the whole result and the
        /// part's children are not visited. Otherwise the children's results are joined. A null
        /// part, or more than .1 elapsed on the clock since start, returns null, and the caller
        /// skips null results, so running out of time only shortens the list.
        /// </summary>
        private IEnumerable<IEvaluation> GetAllCompEvals(IPart part, IEvaluation master, double start)
        {
            if (OblaLio.SwissClock.SecondsTick - start > .1)
                return null;

            if (part == null)
                return null;

            IEvaluation occ = Occurrence.GetEquivalentOccurrence(part, master);
            if (!object.Equals(occ, master))
                return OblaLio.Collections.ListHelper.List(occ);

            IList<IPart> kids = part.GetChildren<IPart>();
            List<IEvaluation> res = new List<IEvaluation>();
            foreach (IPart kid in kids)
            {
                IEnumerable<IEvaluation> evals = GetAllCompEvals(kid, master, start);
                if (evals != null)
                {
                    res.AddRange(evals);
                }
            }
            return res;
        }

        private IEnumerable<object> AddUI(IReplayInfo info)
        {
            // One start tick is shared by every pass below, so later passes get only the time that
            // earlier ones left.
            double start = OblaLio.SwissClock.SecondsTick;

            List<object> list = new List<object>();

            // The first pass does not force temporary bindings. If it finds anything, that is the
            // whole result.
            GetSmartVariableBindings(info, start, list, false);
            if (list.Any())
                return list;

            // The second pass applies only to active info and uses the created evaluations of a
            // replay result, excluding segment points.
            if (info.IsActive)
            {
                var evalsResult = info.Result as OblaLio.Commands.Scripting.IReplayEvalResults;
                if (evalsResult != null)
                {
                    list.AddRange(AddUI(evalsResult.GetCreated().Where(e => !(e is ISegmentPoint))));
                }
            }
            if (list.Any())
                return list;


            // The forced pass runs only when both earlier passes produced nothing. In it,
            // ambiguous variables use their temporary match rather than the prepared one.
            GetSmartVariableBindings(info, start, list, true);
            return list;
        }


        /// <summary>
        /// Looks through the smart variables specified to find and report bindings.
        /// EDT-2323: this function should be used instead of IReplayInfo's RetrieveTempBinding to populate a preview
        /// when dragging smart variables on templates.
        /// </summary>
        private void GetSmartVariableBindings(OblaLio.IReplayInfo info, double start, List<object> list, bool forceTempBind)
        {
            // Before each item, the loop stops once more than .25 has elapsed since start. A
            // separate .1 check runs after a temporary match adds entries.
            foreach (var item in info.SmartVariables)
            {
                if (OblaLio.SwissClock.SecondsTick - start > .25)
                    break;

                if (item == null) continue;

                // Do not show tip preview if smart variable states are not unbound
                // EDT-3156
                if (!info.IsActive ||
                    item.State == SmartVariableState.Unbound ||
                    item.State == SmartVariableState.Ambiguous)
                {
                    // Outside the forced pass, an ambiguous variable shows its last match from
                    // preparation. The partial flag is read but not used. Unbound variables, and
                    // every variable when info is inactive or the pass is forced, use the
                    // temporary match instead.
                    if (item.State == SmartVariableState.Ambiguous && !forceTempBind)
                    {
                        bool partial = false; // retrieved from preparation time
                        ISmartVariableMatch prepareMatch = item.GetLastMatch(out partial);
                        if (prepareMatch != null)
                        {
                            foreach (var evaluation in OblaLio.Commands.ScriptObject.SmartVariableMatchHelper.GetEvaluations(prepareMatch))
                            {
                                // A deleted evaluation is replaced by its survivors when it has
                                // any. Without survivors it adds nothing.
                                if (evaluation.IsDeleted)
                                {
                                    if (evaluation.Survivors != null)
                                        list.AddRange(AddUI(evaluation.Survivors));
                                    continue;
                                }
                                // AddRange puts each object from AddUI into the list, like the
                                // AddRange calls nearby.
                                list.AddRange(AddUI(evaluation));
                            }
                        }
                    }
                    else
                    {
                        ISmartVariableMatch match = item.TempMatch;
                        if (match != null)
                        {
                            // Deleted evaluations are simply dropped on this path, with no lookup
                            // of survivors.
                            var evals = OblaLio.Commands.ScriptObject.SmartVariableMatchHelper.GetEvaluations(match).Where(e => !e.IsDeleted);
                            list.AddRange(AddUI(evals));
                            // This tighter limit is checked only after a match has added entries,
                            // so it can end the loop earlier than the .25 check.
                            if (OblaLio.SwissClock.SecondsTick - start > .1)
                                break;
                        }
                    }
                }
            }
        }

        private IEnumerable<object> AddUI(PasteResult result)
        {
            List<object> list = new List<object>();

            // A failed paste yields an empty list. On success, each created object is unwrapped
            // before being passed to AddUI.
            if (result.Success)
            {
                foreach (var data in result.CreatedObjects)
                {
                    list.AddRange(AddUI(RemoveWrapper(data)));
                }
            }
            return list;
        }

        private IEnumerable<object> AddUI(CopyResult result)
        {
            List<object> list = new List<object>();
            // Works the same way as the paste result: nothing on failure, and each created object
            // unwrapped on success.
            if (result.Success)
            {
                foreach (var data in result.CreatedObjects)
                {
                    list.AddRange(AddUI(RemoveWrapper(data)));
                }
            }
            return list;
        }

        private IEnumerable<object> AddUI(SphereResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                // On success, the AddUI result for the created body is returned directly. The
                // empty list is returned only on failure.
                return AddUI(RemoveWrapper(result.CreatedBody));
            }
            return list;
        }

        private IEnumerable<object> AddUI(BlockBodyResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedBody));
            }
            return list;
        }

        private IEnumerable<object> AddUI(CircularSurfaceResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedBody));
            }
            return list;
        }

        private IEnumerable<object> AddUI(CylinderBodyResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                // Unlike the other body results, this one passes the whole CreatedBodies value,
                // unwrapped, to AddUI.
                return AddUI(RemoveWrapper(result.CreatedBodies));
            }
            return list;
        }
    }
}
