/*
 * Scripting entry point that offsets sketch curves lying on model faces. For each selected curve,
 * Execute searches the visible bodies of the curve's part for a face that holds the whole curve,
 * first by bounding-box overlap and then by exact containment. The curve-to-face map goes to an
 * OffsetFaceCurveCommandInitializer only when every curve found a face. WalkVisibleTargetBodies
 * supplies the candidate bodies lazily and yields none when there is no active view or the part is
 * gone.
 */
namespace OblaLio.Api.V18.Scripting.Commands
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.Sketch;
using Part = OblaLio.Part;

    /// <summary>
    /// Ties the class to OffsetFaceCurveCommandInitializer for script generation, and Execute
    /// carries method id 1 for the same purpose.
    /// </summary>
    [ScriptGeneratorType(typeof(OffsetFaceCurveCommandInitializer))]
    public class OffsetFaceCurves
    {
        private OffsetFaceCurves()
        {
        }
        
        /// <summary>
        /// Offsets the selected sketch curves in plane.
        /// </summary>
        /// <param name="selection">Edges to offset.</param>
        /// <param name="offset">The distance to offset.</param>
        /// <param name="info">Specifies a command info to use. If not specified, a new command info is created.</param>
        /// <returns>A CommandResult object indicating whether the command completed.</returns>
        [SelectionValidation("OffsetFaceCurves", "selection", "Select Curves to offset", SelectionType.Curve, 0, ValidationComparer.GreaterThanOrEqualTo, "The OffsetFaceCurves command must include a Curve selection")]
        [ScriptGeneratorMethodId(1)]
        public static OffsetFaceCurvesResult Execute(ISelection selection, double offset, ICommandInfo info = null)
        {
            // Reads this overload's SelectionValidation attribute by exact parameter types; a
            // signature change without updating the array makes GetMethod return null.
            var selectionAttributes = typeof(OffsetFaceCurves).GetMethod("Execute", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(ISelection), typeof(double), typeof(ICommandInfo) }, null).GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            var selectionEvals = SelectionValidation.SelectionValid(selectionAttributes, selection, null);

            // A zero offset within tolerance returns success before any face search or command
            // info.
            if (Accuracy.EqualDoubles(offset, 0))
                return new OffsetFaceCurvesResult(true);
            var localSelection = selectionEvals.Filter<ISketchCurve>().ToList();

            if (!localSelection.Any())
                throw new ArgumentException("No curves selected");

            // Each curve maps to the face it lies on, and the initializer offsets the curve within
            // that face.
            var sketchCurveFaces = new Dictionary<ISketchCurve, INominalFace>(); 
            foreach (var sketchCurve in localSelection)
            {
                var curve = sketchCurve.TrimmedCurve;
                // Point curves and curves built from sub-curves are not offset; the method returns
                // null for them instead of a result object.
                if (curve.IsGeometry<IPointCurve>() || curve.SubCurves.Count > 0)
                {
                    return null;
                }

                // The curve's box in identity coordinates is a cheap first filter: bodies and
                // faces whose boxes miss it are not tested for containment.
                var box = curve.GetBoundingBox(Matrix.Identity);
                INominalFace containingFace = null;
                // Candidate bodies come from the curve's own parent part, limited to those visible
                // in the active window.
                foreach (var body in WalkVisibleTargetBodies(InteractionWindow.ActiveWindow, sketchCurve.GetParent<Part>()))
                {
                    if (!Box.Intersect(body.GetBoundingBox(Matrix.Identity), box).IsEmpty)
                    {
                        foreach (var face in body.Faces)
                        {
                            if (!Box.Intersect(face.GetBoundingBox(Matrix.Identity), box).IsEmpty)
                            {
                                var modelerFace = (face as IDesignFace).ModelerFace;
                                // A face qualifies only if it contains the curve and both of its
                                // end points.
                                if (modelerFace.ContainsCurve(curve, true) && modelerFace.ContainsPoint(curve.StartPoint) && modelerFace.ContainsPoint(curve.EndPoint))
                                {
                                    containingFace = face;
                                    // The first qualifying face wins; the outer break below stops
                                    // the body loop as well.
                                    break;
                                }
                            }
                        }

                        if (containingFace != null)
                            break;
                    }
                }

                // One curve without a containing face fails the whole call before any command
                // runs. The info is returned as the caller passed it, since a temporary one is not
                // yet created.
                if (containingFace == null)
                {
                    return new OffsetFaceCurvesResult(false, info);
                }

                // Add throws on a repeated key, so a sketch curve listed twice in the selection
                // raises ArgumentException here.
                sketchCurveFaces.Add(sketchCurve, containingFace);
            }

            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            CommandInitializer initializer = new OffsetFaceCurveCommandInitializer(InteractionWindow.ActiveWindow, offset, sketchCurveFaces, info);

            return new OffsetFaceCurvesResult(initializer.Execute(), info);
        }

        /// <summary>
        /// Lazy iterator, so its checks run when enumeration starts. With no window, no active
        /// view, or a null or deleted part, it yields nothing and the caller ends with a failed
        /// result.
        /// </summary>
        private static IEnumerable<INominalBody> WalkVisibleTargetBodies(IInteractionWindow window, Part rootPart)
        {
            if (window != null && window.ActiveView != null)
            {
                if (rootPart != null && !rootPart.IsDeleted)
                {
                    // Visibility is judged with the window's visual overrides, so bodies hidden in
                    // that window are never searched.
                    var overrider = window.VisualOverrides;
                    foreach (var body in rootPart.WalkAllBodies)
                        if (body.IsVisible(overrider))
                            yield return body;
                }
            }
        }
    }
}
