/*
 * Offsets sketch curves across the faces they lie on. Execute checks the selection against its own
 * attributes, keeps the sketch curves and pairs each curve with a face that contains the whole
 * curve and both endpoints. That face is the first one found on a visible body of the curve's
 * parent part, and WalkVisibleTargetBodies supplies those bodies. The map from curve to face then
 * goes, with the offset, to the offset-face-curve command initializer in the active window. A zero
 * offset succeeds at once, and one curve with no containing face makes the whole call report
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Collections;
using System.Linq;
using System.Reflection;
using OblaLio.Commands.Script;
using OblaLio.Sketch;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Part = OblaLio.Part;
    /// <summary>
    /// Class containing extensions for Offset Face Curves command methods
    /// </summary>
    [ScriptGeneratorTypeAttribute(typeof(OffsetFaceCurveCommandInitializer))]
    public class OffsetFaceCurves
    {
        private OffsetFaceCurves() { }

        [ScriptGeneratorMethodId(1)]
        [SelectionValidationAttribute2("OffsetFaceCurves", "selection", SelectionType.Line, 0, ValidationComparer.Equal, "ScriptCurveSelection", null, "ScriptCurveSelectionError")]
        [ValueParameter("offset", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptOffset")]
        public static OffsetFaceCurvesResult Execute(ISelection selection, double offset, ICommandInfo info = null)
        {
            var edValid = Internal.SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection);

            if (Accuracy.EqualDoubles(offset, 0))
            {
                return new OffsetFaceCurvesResult(true);
            }

            List<ISketchCurve> curves = Walk.Filter<ISketchCurve>(edValid).ToList();

            if (!curves.Any())
            {
                throw new ArgumentException("No curves selected");
            }

            Dictionary<ISketchCurve, INominalFace> curveDirectionsByCurve = new Dictionary<ISketchCurve, INominalFace>();
            foreach (var skCurve in curves)
            {
                ITrimmedCurve curve = skCurve.TrimmedCurve;
                // A point curve, or a curve with sub-curves, ends the whole call with a null
                // result and drops any curves already paired.
                if (curve.IsGeometry<IPointCurve>() || curve.SubCurves.Count>0)
                {
                    return null;
                }

                // The curve's bounding box lets a box intersection reject bodies and faces that
                // cannot touch the curve before the modeler face tests run.
                var trimBox = curve.GetBoundingBox(Matrix.Identity);
                INominalFace intersectedFace = null;
                // Only bodies under the curve's parent part are searched. A null parent yields no
                // bodies, so the lookup below fails.
                Part curvePart = skCurve.GetParent<Part>();
                foreach (var body in WalkVisibleTargetBodies(InteractionWindow.ActiveWindow, curvePart))
                {
                    if (Box.Intersect(body.GetBoundingBox(Matrix.Identity), trimBox).IsEmpty)
                    {
                        continue;
                    }

                    foreach (INominalFace face in body.Faces)
                    {
                        if (Box.Intersect(face.GetBoundingBox(Matrix.Identity), trimBox).IsEmpty)
                        {
                            continue;
                        }

                        var modelerFace = face.ModelerFace;

                        // A face qualifies only if it contains the curve and both of its
                        // endpoints. The first one found in body and face order is kept.
                        if (modelerFace.ContainsCurve(curve, true) && modelerFace.ContainsPoint(curve.StartPoint) && modelerFace.ContainsPoint(curve.EndPoint))
                        {
                            intersectedFace = face;
                            break;
                        }
                    }
                    // Stops the body loop once the inner loop has found a face.
                    if (intersectedFace != null)
                    {
                        break;
                    }
                }
                if (intersectedFace == null)
                {                   
                    // Any curve without a containing face fails the whole call. Info has not been
                    // created yet at this point, so the result carries whatever the caller passed,
                    // which may be null.
                    return new OffsetFaceCurvesResult(false, info);
                }

                // Dictionary.Add throws ArgumentException if the same curve is reached twice.
                curveDirectionsByCurve.Add(skCurve, intersectedFace);
            }

            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;         
                              
            return new OffsetFaceCurvesResult(new OffsetFaceCurveCommandInitializer(InteractionWindow.ActiveWindow, offset, curveDirectionsByCurve, info).Execute(), info);
        }

        /// <summary>
        /// Lazily yields the bodies of rootPart that are visible under the window's visual
        /// overrides. It yields nothing when the window is null, the window has no active view, or
        /// the part is null or deleted.
        /// </summary>
        private static IEnumerable<INominalBody> WalkVisibleTargetBodies(IInteractionWindow window, Part rootPart)
        {
            if (window != null)
            {
                if (window.ActiveView == null)
                {
                    yield break;
                }

                if (rootPart != null)
                {
                    if (rootPart.IsDeleted)
                    {
                        yield break;
                    }

                    IHasVisualOverride overrider = window.VisualOverrides;
                    foreach (var body in rootPart.WalkAllBodies)
                    {
                        if (AppearanceHelper.IsVisible(body, overrider))
                        {
                            yield return body;
                        }
                    }
                }
            }
        }
        
    }
}
