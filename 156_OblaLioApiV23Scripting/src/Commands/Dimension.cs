/*
 * Creates sketch dimensions (length, radius, diameter, arc length, distance, angle) on curves of
 * the active sketch datum, and edits existing dimensions, for script callers. Each create method
 * first checks the selection and the datum path. If the active datum is an occurrence, it swaps
 * both the datum and the evaluations for their master forms. One branch then runs
 * CreatePlanarDimensionCommandInitializer with 3D points evaluated from 2D plane parameters. The
 * other builds creation data, runs CreateDCMDimensionCommand through the session, and generates a
 * presentation for the resulting proxy. An edit command runs afterwards only when the resulting
 * value misses the requested one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Threading;
using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using ICircle = OblaLio.Geometry.ICircle;
    /// <summary>
    /// Contains methods that create, modify or delete dimensions.
    /// </summary>
    public class Dimension
    {
        /// <summary>
        /// A private constructor blocks instantiation, so the static methods are the only way to
        /// use this class.
        /// </summary>
        private Dimension()
        {
        }

        #region CreateLength
        /// <summary>
        /// Dimension.CreateLength creates a linear dimension on a line curve.
        /// </summary>
        /// <param name="selection1">The line curve</param>
        /// <param name="dimLinePoint2D">Point to place dimension line</param>
        /// <param name="dimTextPoint2D">Point to place TextBox</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A CommandResult indicating success</returns>
        [SelectionValidationAttribute2("Dimension", "Selection", SelectionType.None, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        [ValueParameter("dimValue", ScriptValueType.Length, Double.MinValue, Double.MaxValue, true, "ScriptDimValue", null)]
        [LocalizedParameter("dimLinePoint2D", "ScriptDimLinePoint2D", null)]
        [LocalizedParameter("dimTextPoint2D", "ScriptDimTextPoint2D", null)]
        public static CommandResult CreateLength(ISelection selection1, Point2D dimLinePoint2D, Point2D dimTextPoint2D, Double? dimValue = null)
        {
            // Delegates to the alignment overload with Aligned, so a call without an alignment
            // gives an aligned dimension placed at the two supplied points.
            return CreateLength(selection1, dimLinePoint2D, dimTextPoint2D, CommandOptions.DimensionAlignment.Aligned, dimValue);
        }

        /// <summary>
        /// Dimension.CreateLength creates a linear dimension on a line curve.
        /// </summary>
        /// <param name="selection1">The line curve</param>
        /// <param name="dimLinePoint2D">Point to place dimension line</param>
        /// <param name="dimTextPoint2D">Point to place TextBox</param>
        /// <param name="alignment"> The alignment of the dimension relative to the edge. </param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A CommandResult indicating success</returns>
        public static CommandResult CreateLength(ISelection selection1, Point2D dimLinePoint2D, Point2D dimTextPoint2D, CommandOptions.DimensionAlignment alignment, Double? dimValue = null)
        {
            // Throws when the selection is null or does not resolve to exactly one evaluation.
            // Zero items and two items both produce the same message. GetEvaluations is called
            // again on the next line to fetch that single item.
            if (selection1 == null ||
                selection1.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            // The `as` cast yields null for any evaluation that is not a sketch curve. The next
            // check turns that null into an ArgumentException instead of a later
            // NullReferenceException.
            ISketchCurve skCurve = selection1.GetEvaluations().First() as ISketchCurve;

            // `skCurve?.Parent is IDCMSketchCurveContainer == false` is true both when skCurve is
            // null and when its parent is some other type. Either case throws, so only curves
            // owned by a DCM sketch curve container can be dimensioned here.
            if (skCurve?.Parent is IDCMSketchCurveContainer == false)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            // The target datum comes from the active interaction window, not from the selection. A
            // script must have sketching active on a datum before calling, or this method throws.
            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            // Rejects a curve that does not lie at or below the active datum in the hierarchy.
            // This keeps the dimension from tying together geometry under unrelated datums.
            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve, activeDatum, false) == false)
                throw new ArgumentException("Selection must be at or below datum part");

            // When the active datum is an occurrence, the dimension is built against the master
            // datum. The curve is converted through the same occurrence so that curve and datum
            // stay in one consistent frame. Converting only one of them would mix occurrence and
            // master geometry.
            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve, datumOcc);
            }

            // The plane is read after the master swap, so the 2D placement points below are
            // interpreted on the master datum's plane.
            var plane = activeDatum.Plane;

            // The 2D inputs are UV parameters of the sketch plane, and Evaluate turns them into 3D
            // points. For example, (0.01, 0.02) becomes the plane point at U = 0.01, V = 0.02. The
            // text point below is mapped the same way.
            Point3D pntPoint = plane.Evaluate(new ParamUV(dimLinePoint2D.X, dimLinePoint2D.Y)).Point;
            Point3D txtPoint = plane.Evaluate(new ParamUV(dimTextPoint2D.X, dimTextPoint2D.Y)).Point;

            bool success = false;

            // Alignment maps onto the constraint type. Horizontal gives HorzDimension, Vertical
            // gives VertDimension, and Aligned or any other value keeps AlignedDimension.
            DimensionConstraintType constraintType = DimensionConstraintType.AlignedDimension;
            if (alignment == CommandOptions.DimensionAlignment.Horizontal)
                constraintType = DimensionConstraintType.HorzDimension;
            else if (alignment == CommandOptions.DimensionAlignment.Vertical)
                constraintType = DimensionConstraintType.VertDimension;


            // The three nulls leave out the two pick points and the horizontal/vertical flag.
            // Placement therefore rests only on the dimension line point and the text point, and
            // the last argument selects the constraint kind.
            var cmd = new CreatePlanarDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, new List<IEvaluation>() { skCurve }, activeDatum, pntPoint, txtPoint, null, null, null, constraintType);
            success = cmd.Execute();

            // Reads the created evaluation through IEvaluationWithDimensionCurve to reach its
            // IDimension. The value check that follows needs this to know what the geometry
            // currently measures.
            OblaLio.IDimension createdDimension = (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension;
            // Runs a second edit command only when a value was requested and it differs from the
            // measured value by more than the linear resolution. For example, if the line measures
            // 0.05 and 0.05 is requested, nothing more runs. If 0.06 is requested, the edit drives
            // the geometry to 0.06.
            if (dimValue != null && Math.Abs(createdDimension.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                // When the edit runs, its result replaces the creation result, so the returned
                // CommandResult reports whether the value change succeeded.
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension)).Execute();
            }

            return new CommandResult(success);
        }

        /// <summary>
        /// Dimension.CreateLength creates a linear dimension on a line curve.
        /// </summary>
        /// <param name="selection">The line curve</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A CommandResult indicating success</returns>
        public static CommandResult CreateLength(ISelection selection, Double? dimValue = null)
        {
            // Defaults to Aligned, giving a Length constraint on the curve itself (see the final
            // branch of the alignment overload).
            return CreateLength(selection, CommandOptions.DimensionAlignment.Aligned, dimValue);
        }

        /// <summary>
        /// Dimension.CreateLength creates a linear dimension on a line curve.
        /// </summary>
        /// <param name="selection">The line curve</param>
        /// <param name="alignment"> The alignment of the dimension relative to the edge. </param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A CommandResult indicating success</returns>
        public static CommandResult CreateLength(ISelection selection, CommandOptions.DimensionAlignment alignment, Double? dimValue = null)
        {
            // Same single-evaluation rule as the point-placed overloads. Here the message asks for
            // a line curve, because the geometry check below narrows the rule further.
            if (selection == null ||
                selection.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single line curve.");
            ISketchCurve skCurve = selection.GetEvaluations().First() as ISketchCurve;

            // The null-conditional pattern rejects both a non-sketch-curve evaluation and a curve
            // whose parent is not a DCM sketch curve container.
            if (skCurve?.Parent is IDCMSketchCurveContainer == false)
                throw new ArgumentException("Parameter \"selection\" must contain a single line curve.");

            // This overload accepts only line geometry, unlike the point-placed overload, which
            // takes any sketch curve. Horizontal and vertical cases depend on the two endpoints of
            // a straight segment.
            if (!((IHasGeometry)(skCurve.TrimmedCurve)).IsGeometry<ILine>())
                throw new ArgumentException("Parameter \"selection\" must contain a single line curve.");

            // The active sketch datum is required. Its plane is read on the next line before any
            // master swap.
            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            IPlane plane = activeDatum.Plane;

            // The curve must be at or below the active datum before it is converted to a
            // master-relative evaluation.
            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve, activeDatum, false) == false)
                throw new ArgumentException("Selection must be at or below datum part");

            // For an occurrence datum, both datum and curve are replaced by master equivalents.
            // The SketchSelections built below then reference the master datum.
            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve, datumOcc);
            }

            bool success = false;
            DimensionCreationData data;
            // Horizontal and vertical are measured in the frame of the curve's own container
            // plane, not the active datum's plane. Its DirX and DirY give the two axes.
            var fr = ((IDCMSketchCurveContainer)skCurve.Parent).Plane.Frame;
            if (alignment == CommandOptions.DimensionAlignment.Horizontal)
            {
                // The first and last endpoints define the chord whose projection onto the frame X
                // axis is the horizontal distance.
                var pt1 = skCurve.GetEndPoints().First();
                var pt2 = skCurve.GetEndPoints().Last();
                var v = pt2.Point - pt1.Point;
                var dx = fr.DirX;
                // Projects the chord onto the unit X direction. Abs makes the result independent
                // of endpoint order. Endpoints (0,0) and (3,4) in frame coordinates give v =
                // (3,4), a dot product of 3, and dist = 3. Reversing the endpoints gives -3, which
                // Abs turns back into 3.
                double dist = Math.Abs(OblaLio.Geometry.Vector.Dot(dx.UnitVector, v));
                // The horizontal dimension references the two endpoints, not the curve, as a
                // DistHorz constraint. A supplied dimValue replaces the measured distance as the
                // initial value.
                data = DimensionCreationData.Create(new List<SketchSelection>() {SketchSelection.Create(activeDatum, pt1), SketchSelection.Create(activeDatum, pt2)}, OblaLio.Sketch.ConstraintType.DistHorz, dimValue ?? dist, ChiralityFlag.Left);
            }
            else if (alignment == CommandOptions.DimensionAlignment.Vertical)
            {
                // The vertical case repeats the horizontal one with the frame Y direction. For the
                // same (0,0) to (3,4) chord, the projection is 4.
                var pt1 = skCurve.GetEndPoints().First();
                var pt2 = skCurve.GetEndPoints().Last();
                var v = pt2.Point - pt1.Point;
                var dx = fr.DirY;
                double dist = Math.Abs(OblaLio.Geometry.Vector.Dot(dx.UnitVector, v));
                // Builds a DistVert constraint between the two endpoint selections, with the same
                // Left chirality as the horizontal case.
                data = DimensionCreationData.Create(new List<SketchSelection>() {SketchSelection.Create(activeDatum, pt1), SketchSelection.Create(activeDatum, pt2)}, OblaLio.Sketch.ConstraintType.DistVert, dimValue ?? dist, ChiralityFlag.Left);
            }
            else
            {
                // The aligned case references the curve itself with a Length constraint, so no
                // endpoint projection is needed.
                var list = new List<SketchSelection>()
                {
                    SketchSelection.Create(activeDatum, skCurve)
                };
                // The initial value is dimValue if given, otherwise the trimmed curve's length. A
                // line from (0,0) to (3,4) starts at 5.
                data = DimensionCreationData.Create(list, OblaLio.Sketch.ConstraintType.Length, dimValue ?? skCurve.TrimmedCurve.Length);
            }
            // This branch builds the DCM command itself and runs it through the session, instead
            // of using the planar initializer. The created proxy is read from the command
            // afterwards.
            var cmd = new CreateDCMDimensionCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, data);
            OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
            var proxy = cmd.CreatedDimensionProxy;
            // A null proxy means no constraint was created from the selections, so the method
            // throws before touching presentations.
            if (proxy == null)
            {
                throw new ArgumentException("Could not generate dimension from selections");
            }

            // Generates the visible presentation for the new proxy. Only the presentation output
            // is used here, and it must be an IDimension.
            OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.TryAutoGenerateDimensionPresentation(proxy, out _, out var dimPres);
            if (!(dimPres is OblaLio.IDimension dimension))
            {
                // If no IDimension presentation results, the proxy is deleted before throwing, so
                // no constraint is left without a presentation.
                proxy.Delete();
                throw new ArgumentException("Could not generate dimension from selections");
            }
            // The creation data already carried dimValue, so this edit runs only when the
            // resulting dimension differs from it by more than the linear resolution.
            if (dimValue != null && Math.Abs(dimension.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double) dimValue, dimension)).Execute();
            }
            return new CommandResult(success);

        }

        #endregion

        #region CreateRadial
        /// <summary>
        /// Dimension.CreateRadial creates a radial dimension on a curve.
        /// </summary>
        /// <param name="selection1">The curve</param>
        /// <param name="dimLinePoint2D">Point to place dimension line</param>
        /// <param name="dimTextPoint2D">Point to place TextBox</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A Dimension command result indicating success</returns>
        public static CommandResult CreateRadial(ISelection selection1, Point2D dimLinePoint2D, Point2D dimTextPoint2D, Double? dimValue = null)
        {
            // Same validation sequence as CreateLength: exactly one evaluation, a sketch curve in
            // a DCM container, an active datum, and a datum-path check.
            if (selection1 == null ||
                selection1.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            // Any curve type passes this cast. Whether the curve can take a radius is left to the
            // creation command.
            ISketchCurve skCurve = selection1.GetEvaluations().First() as ISketchCurve;

            if (skCurve?.Parent is IDCMSketchCurveContainer == false)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            // The plane is captured here, before the occurrence swap below, so the placement
            // points come from the active datum's plane as it was before the swap.
            var plane = activeDatum.Plane;
            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve, activeDatum, false) == false)
                throw new ArgumentException("Selection must be at or below datum part");

            // Swaps datum and curve to their master forms when the active datum is an occurrence,
            // keeping the two consistent for the command.
            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve, datumOcc);
            }

            // Maps the 2D placement parameters onto 3D points of the plane captured above.
            Point3D pntPoint = plane.Evaluate(new ParamUV(dimLinePoint2D.X, dimLinePoint2D.Y)).Point;
            Point3D txtPoint = plane.Evaluate(new ParamUV(dimTextPoint2D.X, dimTextPoint2D.Y)).Point;

            bool success = false;

            // Uses the Radius constraint kind with the two placement points. No pick points or
            // orientation flag are needed for a single circular curve.
            var cmd = new CreatePlanarDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, new List<IEvaluation>() { skCurve }, activeDatum, pntPoint, txtPoint, null, null, null, DimensionConstraintType.Radius);
            success = cmd.Execute();

            // Reads back the dimension so its measured radius can be compared with any requested
            // value.
            OblaLio.IDimension createdDimension = (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension;
            // Edits only when a requested radius differs from the measured one by more than the
            // linear resolution. An arc measuring 0.02 with 0.02 requested skips the edit.
            if (dimValue != null && Math.Abs(createdDimension.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension)).Execute();
            }

            return new CommandResult(success);
        }

        //Radius Inference
        /// <summary>
        /// Dimension.CreateRadial creates a radial dimension on a curve.
        /// </summary>
        /// <param name="selection1">The curve</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A CommandResult indicating success</returns>
        public static CommandResult CreateRadial(ISelection selection1, Double? dimValue = null)
        {
            // This overload places the dimension automatically instead of taking placement points,
            // but validates the selection exactly like the placed form.
            if (selection1 == null ||
                selection1.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            ISketchCurve skCurve = selection1.GetEvaluations().First() as ISketchCurve;

            if (skCurve?.Parent is IDCMSketchCurveContainer == false)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            // The plane is read here but placement in this overload comes from automatic
            // presentation generation.
            var plane = activeDatum.Plane;

            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve, activeDatum, false) == false)
                throw new ArgumentException("Selection must be at or below datum part");

            // The occurrence-to-master conversion must happen before the SketchSelection below is
            // built, because that selection binds curve and datum together.
            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve, datumOcc);
            }

            // A single SketchSelection on the curve is all a radius constraint needs.
            var list = new List<SketchSelection>()
            {
                SketchSelection.Create(activeDatum, skCurve)
            };

            OblaLio.Sketch.ConstraintType type = OblaLio.Sketch.ConstraintType.Radius;

            bool success = false;
            // The initial value is dimValue if given, otherwise the radius of the trimmed curve's
            // circle geometry. An arc of radius 0.02 starts at 0.02.
            DimensionCreationData data = DimensionCreationData.Create(list, type, dimValue ?? skCurve.TrimmedCurve.GetGeometry<ICircle>().Radius);

            var cmd = new CreateDCMDimensionCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, data);
            // Here success comes from the session's ExecuteCommand result, and the edit below may
            // replace it.
            success = OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
            // A null proxy means the solver produced no constraint, so the method throws.
            ISketchDimensionProxy proxy = cmd.CreatedDimensionProxy;
            if (proxy == null)
            {
                throw new ArgumentException("Could not generate dimension from selections");
            }

            IEvaluation createdProxy, createdPresentation;
            // Both outputs are used here. The proxy output is later cast to IDimensionPresentation
            // for the type change, and the presentation output must be an IDimension.
            OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.TryAutoGenerateDimensionPresentation(proxy, out createdProxy, out createdPresentation);
            OblaLio.IDimension dimensionFake = createdPresentation as OblaLio.IDimension;
            if (dimensionFake == null)
            {
                // Deletes the constraint proxy when no dimension presentation was produced, so
                // nothing is left without a presentation.
                proxy.Delete();
                throw new ArgumentException("Could not generate dimension from selections");
            }

            // Sets the generated presentation to the Radius display type, using the active root
            // context from the window.
            ChangeDiaRadDimensionTypeCommand.Execute(OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<IRootContext>(), createdProxy as IDimensionPresentation, dimensionFake, DimType.Radius);

            // Drives the geometry to the requested radius only when it is off by more than the
            // linear resolution.
            if (dimValue != null && Math.Abs(dimensionFake.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double) dimValue, dimensionFake)).Execute();
            }
            return new CommandResult(success);
        }
        #endregion

        #region CreateDiameter
        /// <summary>
        /// Dimension.CreateDiameter creates a diameter dimension on a curve.
        /// </summary>
        /// <param name="selection1">The curve</param>
        /// <param name="dimLinePoint2D">Point to place dimension line</param>
        /// <param name="dimTextPoint2D">Point to place TextBox</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A Dimension command result indicating success</returns>
        public static CommandResult CreateDiameter(ISelection selection1, Point2D dimLinePoint2D, Point2D dimTextPoint2D, Double? dimValue = null)
        {
            // Same selection, datum and path checks as the other single-curve creators.
            if (selection1 == null || selection1.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            ISketchCurve skCurve = selection1.GetEvaluations().First() as ISketchCurve;

            if (skCurve?.Parent is IDCMSketchCurveContainer == false)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            // As in the placed radial overload, the plane is captured before the master swap
            // below.
            var plane = activeDatum.Plane;
            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve, activeDatum, false) == false)
                throw new ArgumentException("Selection must be at or below datum part");

            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve, datumOcc);
            }

            // Converts both 2D placement parameters into 3D points on that plane.
            Point3D pntPoint = plane.Evaluate(new ParamUV(dimLinePoint2D.X, dimLinePoint2D.Y)).Point;
            Point3D txtPoint = plane.Evaluate(new ParamUV(dimTextPoint2D.X, dimTextPoint2D.Y)).Point;

            bool success = false;

            // Requests a Diameter constraint through the planar initializer.
            var cmd = new CreatePlanarDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, new List<IEvaluation>() { skCurve }, activeDatum, pntPoint, txtPoint, null, null, null, DimensionConstraintType.Diameter);
            success = cmd.Execute();

            // Reads the created dimension so its value can be compared with a requested one.
            OblaLio.IDimension createdDimension = (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension;
            // The created diameter dimension's Value is compared with half the requested value, so
            // it is read as a radius. For example, a request of 0.04 is checked against 0.02.
            if (dimValue != null && Math.Abs(createdDimension.Value - dimValue.Value / 2) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension)).Execute();
            }

            return new CommandResult(success);
        }

        //Diameter Inference
        /// <summary>
        /// Dimension.CreateDiameter creates a diameter dimension on a curve.
        /// </summary>
        /// <param name="selection1">The curve</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A CommandResult indicating success</returns>
        public static CommandResult CreateDiameter(ISelection selection1, Double? dimValue = null)
        {
            // Diameter inference validates the single selection the same way as radius inference.
            if (selection1 == null ||
                selection1.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            ISketchCurve skCurve = selection1.GetEvaluations().First() as ISketchCurve;

            if (skCurve?.Parent is IDCMSketchCurveContainer == false)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");
            // The datum-path check runs against the active datum before any master conversion.
            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve, activeDatum, false) == false)
                throw new ArgumentException("Selection must be at or below datum part");

            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve, datumOcc);
            }

            // One SketchSelection on the master-relative curve is enough.
            var list = new List<SketchSelection>() {SketchSelection.Create(activeDatum, skCurve) };

            // The constraint is created as a Radius. The presentation is converted to Diameter
            // display after creation.
            OblaLio.Sketch.ConstraintType type = OblaLio.Sketch.ConstraintType.Radius;

            bool success = false;
            // The initial value is dimValue if given, otherwise the circle's radius taken from the
            // trimmed curve.
            DimensionCreationData data = DimensionCreationData.Create(list, type, dimValue ?? skCurve.TrimmedCurve.GetGeometry<ICircle>().Radius);

            var cmd = new CreateDCMDimensionCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, data);
            // The session command result seeds success, and the later edit may overwrite it.
            success = OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
            // A null proxy means no constraint was created, so the method throws.
            ISketchDimensionProxy proxy = cmd.CreatedDimensionProxy;
            if (proxy == null)
            {
                throw new ArgumentException("Could not generate dimension from selections");
            }


            IEvaluation createdProxy, createdPresentation;
            // Generates the presentation and keeps the proxy output for the display-type change
            // below.
            OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.TryAutoGenerateDimensionPresentation(proxy, out createdProxy, out createdPresentation);
            OblaLio.IDimension dimensionFake = createdPresentation as OblaLio.IDimension;
            if (dimensionFake == null)
            {
                // Removes the proxy when no dimension presentation resulted, then throws.
                proxy.Delete();
                throw new ArgumentException("Could not generate dimension from selections");
            }

            // Switches the new radius presentation to Diameter display, so the user sees a
            // diameter on what was created as a radius constraint.
            ChangeDiaRadDimensionTypeCommand.Execute(OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<IRootContext>(), createdProxy as IDimensionPresentation, dimensionFake, DimType.Diameter);

            if (dimValue != null && Math.Abs(dimensionFake.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, dimensionFake)).Execute();
            }
            return new CommandResult(success);
        }
        #endregion

        #region CreateArcLength
        /// <summary>
        /// Dimension.CreateArcLength creates an ArcLength dimension on a arc curve.
        /// </summary>
        /// <param name="selection1">The arc curve</param>
        /// <param name="dimLinePoint2D">Point to place dimension line</param>
        /// <param name="dimTextPoint2D">Point to place TextBox</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A Dimension command result indicating success</returns>
        public static CommandResult CreateArcLength(ISelection selection1, Point2D dimLinePoint2D, Point2D dimTextPoint2D, Double? dimValue = null)
        {
            // Arc length with placement points follows the same checks as the other single-curve
            // creators.
            if (selection1 == null || selection1.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            ISketchCurve skCurve = selection1.GetEvaluations().First() as ISketchCurve;

            if (skCurve?.Parent is IDCMSketchCurveContainer == false)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            // The plane is read before the master swap, so placement uses the active datum's
            // plane.
            var plane = activeDatum.Plane;
            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve, activeDatum, false) == false)
                throw new ArgumentException("Selection must be at or below datum part");

            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve, datumOcc);
            }

            // Turns the 2D placement parameters into 3D points for the initializer.
            Point3D pntPoint = plane.Evaluate(new ParamUV(dimLinePoint2D.X, dimLinePoint2D.Y)).Point;
            Point3D txtPoint = plane.Evaluate(new ParamUV(dimTextPoint2D.X, dimTextPoint2D.Y)).Point;

            bool success = false;

            // Requests an ArcLength constraint for the single curve.
            var cmd = new CreatePlanarDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, new List<IEvaluation>() { skCurve }, activeDatum, pntPoint, txtPoint, null, null, null, DimensionConstraintType.ArcLength);
            success = cmd.Execute();

            OblaLio.IDimension createdDimension = (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension;
            // Edits only when the requested arc length is off by more than the linear resolution.
            if (dimValue != null && Math.Abs(createdDimension.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension)).Execute();
            }

            return new CommandResult(success);
        }

        //ArcLength Inference
        /// <summary>
        /// Dimension.CreateArcLength creates an arc length dimension on a curve.
        /// </summary>
        /// <param name="selection1">The curve</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A CommandResult indicating success</returns>
        public static CommandResult CreateArcLength(ISelection selection1, Double? dimValue = null)
        {
            // The automatic-placement arc length overload validates the selection like the other
            // inference overloads.
            if (selection1 == null ||
                selection1.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            ISketchCurve skCurve = selection1.GetEvaluations().First() as ISketchCurve;

            if (skCurve?.Parent is IDCMSketchCurveContainer == false)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            var plane = activeDatum.Plane;

            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve, activeDatum, false) == false)
                throw new ArgumentException("Selection must be at or below datum part");

            // Master conversion happens before the selection is built, for the same reason as in
            // the other inference overloads.
            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve, datumOcc);
            }

            var list = new List<SketchSelection>()
            {
                SketchSelection.Create(activeDatum, skCurve)
            };

            // Uses the Arclength constraint kind with its own creation-data type below.
            OblaLio.Sketch.ConstraintType type = OblaLio.Sketch.ConstraintType.Arclength;

            bool success = false;
            // The initial value is dimValue if given, otherwise the trimmed curve length. A
            // semicircle of radius 1 starts at about 3.14.
            ArcLengthDimensionCreationData data = ArcLengthDimensionCreationData.Create(list, type, dimValue ?? skCurve.TrimmedCurve.Length, false);

            var cmd = new CreateDCMDimensionCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, data);
            // Session execution decides success unless the edit below runs.
            success = OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
            ISketchDimensionProxy proxy = cmd.CreatedDimensionProxy;
            // A null proxy means no arc length constraint was created, so the method throws.
            if (proxy == null)
            {
                throw new ArgumentException("Could not generate dimension from selections");
            }

            IEvaluation createdProxy, createdPresentation;
            OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.TryAutoGenerateDimensionPresentation(proxy, out createdProxy, out createdPresentation);
            OblaLio.IDimension dimensionFake = createdPresentation as OblaLio.IDimension;
            if (dimensionFake == null)
            {
                // Deletes the orphan proxy before throwing when the presentation is not an
                // IDimension.
                proxy.Delete();
                throw new ArgumentException("Could not generate dimension from selections");
            }

            // Applies the requested value only when it differs by more than the linear resolution.
            if (dimValue != null && Math.Abs(dimensionFake.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, dimensionFake)).Execute();
            }
            return new CommandResult(success);
        }
        #endregion

        #region CreateDistance
        /// <summary>
        /// Dimension.CreateDistance creates a distance dimension between two curves.
        /// </summary>
        /// <param name="selection1">The first curve</param>
        /// <param name="selection2">The second curve</param>
        /// <param name="dimLinePoint2D">Point to place dimension line</param>
        /// <param name="dimTextPoint2D">Point to place TextBox</param>
        /// <param name="alignment"> The direction of the dimension relative to the Sketch Plane. </param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A  Dimension command result indicating success</returns>
        public static CommandResult CreateDistance(ISelection selection1, ISelection selection2, Point2D dimLinePoint2D, Point2D dimTextPoint2D, CommandOptions.DimensionAlignment alignment, Double? dimValue = null)
        {
            // Each input must be a SelectionPoint, which carries both an evaluation and a picked
            // location. Any other selection type throws immediately.
            IEvaluation evaluation1 = null;
            Point3D? pointToSelect1 = null;
            if(selection1 is SelectionPoint selectionPoint1)
            {
                // FirstOrDefault yields null when the point selection has no evaluations. The
                // datum-path check below then receives that null.
                evaluation1 = selectionPoint1.GetEvaluations().FirstOrDefault();
                // Converts the API-level point into an internal Point3D that the command uses as
                // the pick location on the first evaluation.
                pointToSelect1 = Point.Unwrap("point", selectionPoint1.Point);
            }
            else
            {
                throw new ArgumentException("Input selection is not a valid one");
            }
            IEvaluation evaluation2 = null;
            Point3D? pointToSelect2 = null;
            if(selection2 is SelectionPoint selectionPoint2)
            {
                // The second selection is handled the same way as the first: its evaluation plus
                // its picked point.
                evaluation2 = selectionPoint2.GetEvaluations().FirstOrDefault();
                pointToSelect2 = Point.Unwrap("point", selectionPoint2.Point);
            }
            else
            {
                throw new ArgumentException("Input selection is not a valid one");
            }

            // An active sketch datum is required. Its plane, read next, is the one the placement
            // points are evaluated on.
            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            IPlane plane = activeDatum.Plane;

            // Both evaluations must sit at or below the active datum, and each has its own error
            // message so the caller knows which input failed.
            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(evaluation1, activeDatum, false) == false)
                throw new ArgumentException("Selection 1 must be at or below datum part");

            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(evaluation2, activeDatum, false) == false)
                throw new ArgumentException("Selection 2 must be at or below datum part");

            // Converts both evaluations through the occurrence so they match the master datum used
            // below.
            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                evaluation1 = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(evaluation1, datumOcc);
                evaluation2 = (ISketchCurve)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(evaluation2, datumOcc);
            }

            // The plane was taken before the master swap, so the placement points are evaluated on
            // the active datum's plane.
            Point3D pntPoint = plane.Evaluate(new ParamUV(dimLinePoint2D.X, dimLinePoint2D.Y)).Point;
            Point3D txtPoint = plane.Evaluate(new ParamUV(dimTextPoint2D.X, dimTextPoint2D.Y)).Point;

            // Both picked points must be present before the command is built. This check runs
            // after the datum checks.
            if (pointToSelect1 == null || pointToSelect2 == null)
            {
                throw new ArgumentException("Input selection is not a valid one");
            }
            Point3D pointOnEval1 = pointToSelect1.Value;
            Point3D pointOnEval2 = pointToSelect2.Value;

            // Converts alignment to a nullable flag: Horizontal gives true, Vertical gives false,
            // and any other alignment leaves it null.
            bool? isHorzForMaxMax = null;
            if (alignment == CommandOptions.DimensionAlignment.Horizontal)
                isHorzForMaxMax = true;
            else if (alignment == CommandOptions.DimensionAlignment.Vertical)
                isHorzForMaxMax = false;

            // Builds temporary SketchSelections only for validation. EnsureInitialization must
            // succeed, and a spline is accepted only when its selection carries a CurvePoint. The
            // command itself receives the raw evaluations.
            List<SketchSelection> dimensionSelectionsListFake = new List<SketchSelection> { SketchSelection.Create(activeDatum, evaluation1), SketchSelection.Create(activeDatum, evaluation2) };
            if (!DCMSketchCurveProxyHelper.EnsureInitialization((IList<SketchSelection>)dimensionSelectionsListFake))
            {
                throw new ArgumentException("One of the provided selections was of an invalid type");
            }
            // A spline selection without a CurvePoint has no defined location to measure from, so
            // it is rejected.
            if ((dimensionSelectionsListFake[0].TrimmedCurve).IsGeometry<ISpline>() && dimensionSelectionsListFake[0].CurvePoint == null)
            {
                throw new ArgumentException("Dimensions to splines not supported");
            }
            if ((dimensionSelectionsListFake[1].TrimmedCurve).IsGeometry<ISpline>() && dimensionSelectionsListFake[1].CurvePoint == null)
            {
                throw new ArgumentException("Dimensions to splines not supported");
            }

            bool success = false;

            // MinMaxDistance uses both pick points and the orientation flag to decide which
            // extremes of the two evaluations are measured.
            var cmd = new CreatePlanarDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, new List<IEvaluation>() { evaluation1, evaluation2 }, activeDatum, pntPoint, txtPoint, pointOnEval1, pointOnEval2, isHorzForMaxMax, DimensionConstraintType.MinMaxDistance);
            success = cmd.Execute();

            OblaLio.IDimension createdDimension = (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension;
            // Applies the requested distance only when the measured one is off by more than the
            // linear resolution.
            if (dimValue != null && Math.Abs(createdDimension.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension)).Execute();
            }

            return new CommandResult(success);
        }

        // Distance Inference
        /// <summary>
        /// Creates a linear length dimension between two lines.
        /// </summary>
        /// <param name="selection1">The first line.</param>
        /// <param name="selection2">The second line.</param>
        /// <param name="alignment"> The direction of the dimension relative to the Sketch Plane. </param>
        /// <param name="spanCase"> An indication as to which end of the edge the dimension should use. </param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A Dimension command result indicating success</returns>
        public static CommandResult CreateDistance(ISelection selection1, ISelection selection2, CommandOptions.DimensionAlignment alignment, CommandOptions.DimensionSpan spanCase, Double? dimValue = null)
        {
            // Reads the first selection's evaluations and requires exactly one.
            var evals = selection1.GetEvaluations();
            if (selection1 == null || evals.Count != 1)
                throw new ArgumentException("Parameter \"selection1\" must contain a single item.");
            IEvaluation evalToUse1 = evals.First();

            // The same single-evaluation rule applies to the second selection.
            evals = selection2.GetEvaluations();
            if (selection2 == null || evals.Count != 1)
                throw new ArgumentException("Parameter \"selection2\" must contain a single item.");
            IEvaluation evalToUse2 = evals.First();

            // The same alignment-to-flag mapping as the placed overload: true for Horizontal,
            // false for Vertical, null otherwise.
            bool? isHorzForMaxMax = null;
            if (alignment == CommandOptions.DimensionAlignment.Horizontal)
                isHorzForMaxMax = true;
            else if (alignment == CommandOptions.DimensionAlignment.Vertical)
                isHorzForMaxMax = false;

            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");
            // Unlike most creators here, this one also rejects a datum whose plane is null.
            if (activeDatum.Plane == null)
                throw new ArgumentException("Must have an active sketch plane");

            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(evalToUse1, activeDatum, false) == false)
                throw new ArgumentException("Parameter \"selection1\" must be at or below datum part");

            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(evalToUse2, activeDatum, false) == false)
                throw new ArgumentException("Parameter \"selection2\" must be at or below datum part");

            // Both evaluations are converted through the occurrence so that they and the datum
            // refer to the master.
            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                evalToUse1 = DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(evalToUse1, datumOcc);
                evalToUse2 = DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(evalToUse2, datumOcc);
            }

            OblaLio.ChiralityFlag chirality;
            // Maps the span case onto a chirality flag: MaxMax gives Left, MinMin gives Right,
            // MaxMin gives Bottom and MinMax gives Top. Any other value throws before anything is
            // created.
            switch(spanCase)
            {
                case DimensionSpan.MaxMax:
                    chirality = ChiralityFlag.Left;
                    break;
                case DimensionSpan.MinMin:
                    chirality = ChiralityFlag.Right;
                    break;
                case DimensionSpan.MaxMin:
                    chirality = ChiralityFlag.Bottom;
                    break;
                case DimensionSpan.MinMax:
                    chirality = ChiralityFlag.Top;
                    break;
                default:
                    throw new ArgumentException("unexpected span case.");
            }

            // Here the validated SketchSelections are passed straight into the creation data,
            // unlike the placed overload, which only uses them for checks.
            List<SketchSelection> dimensionSelectionsListFake = new List<SketchSelection> { SketchSelection.Create(activeDatum, evalToUse1), SketchSelection.Create(activeDatum, evalToUse2) };
            if (!DCMSketchCurveProxyHelper.EnsureInitialization((IList<SketchSelection>)dimensionSelectionsListFake))
            {
                throw new ArgumentException("One of the provided selections was of an invalid type");
            }
            // Rejects a spline without a CurvePoint on either side, because no point on it is
            // defined for measuring.
            if ((dimensionSelectionsListFake[0].TrimmedCurve).IsGeometry<ISpline>() && dimensionSelectionsListFake[0].CurvePoint == null)
            {
                throw new ArgumentException("Dimensions to splines not supported");
            }
            if ((dimensionSelectionsListFake[1].TrimmedCurve).IsGeometry<ISpline>() && dimensionSelectionsListFake[1].CurvePoint == null)
            {
                throw new ArgumentException("Dimensions to splines not supported");
            }

            // The constraint kind follows the flag: null gives Unknown, true gives DistHorz and
            // false gives DistVert. dimValue is passed through as is, possibly null.
            DimensionCreationData data = DimensionCreationData.Create(dimensionSelectionsListFake, isHorzForMaxMax == null ? OblaLio.Sketch.ConstraintType.Unknown : isHorzForMaxMax.Value ? OblaLio.Sketch.ConstraintType.DistHorz : OblaLio.Sketch.ConstraintType.DistVert, dimValue, chirality);

            var cmd = new CreateDCMDimensionCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, data);
            // The session command result seeds success, and the later edit may replace it.
            bool success = OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
            ISketchDimensionProxy proxy = cmd.CreatedDimensionProxy;
            if (proxy == null)
            {
                throw new ArgumentException("Could not generate dimension from selections");
            }

            // Generates the presentation for the new proxy. Only the presentation output is
            // checked.
            OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.TryAutoGenerateDimensionPresentation(proxy, out var createdProxy, out var createdPresentation);
            OblaLio.IDimension dimensionFake = createdPresentation as OblaLio.IDimension;
            if (dimensionFake == null)
            {
                // Deletes the proxy when no dimension presentation was produced, then throws.
                proxy.Delete();
                throw new ArgumentException("Could not generate dimension from selections");
            }

            // Edits only when a requested value was given and differs by more than the linear
            // resolution.
            if (dimValue != null && Math.Abs(dimensionFake.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, dimensionFake)).Execute();
            }
            return new CommandResult(success);
        }

        #endregion

        #region CreateAngle
        /// <summary>
        /// Dimension.CreateAngle creates an angle dimension between two curves.
        /// </summary>
        /// <param name="selection1">The first curve</param>
        /// <param name="selection2">The second curve</param>
        /// <param name="dimLinePoint2D">Point to place dimension line</param>
        /// <param name="dimTextPoint2D">Point to place TextBox</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A Dimension command result indicating success</returns>
        public static CommandResult CreateAngle(ISelection selection1, ISelection selection2, Point2D dimLinePoint2D, Point2D dimTextPoint2D, Double? dimValue = null)
        {
            // Each selection must hold exactly one evaluation, and each evaluation must expose a
            // curve proxy.
            if (selection1 == null ||
                selection1.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            IEvaluation evalToUse1 = selection1.GetEvaluations().First() as IEvaluation;
            // IHasCurveProxy is the common interface checked here. The later branches tell datum
            // lines apart from sketch curves.
            IHasCurveProxy skCurve1 = evalToUse1 as IHasCurveProxy;

            if (skCurve1 == null)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            if (selection2 == null ||
                selection2.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            IEvaluation evalToUse2 = selection2.GetEvaluations().First() as IEvaluation;
            IHasCurveProxy skCurve2 = evalToUse2 as IHasCurveProxy;

            if (skCurve2 == null)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            // An active sketch datum with a non-null plane is required for evaluating the
            // placement points.
            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            var plane = activeDatum.Plane;

            if (plane == null)
                throw new ArgumentException("Must have an active sketch plane");
            // Both curves must be at or below the active datum before master conversion.
            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve1, activeDatum, false) == false)
                throw new ArgumentException("Parameter \"selection1\" must be at or below datum part");
            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve2, activeDatum, false) == false)
                throw new ArgumentException("Parameter \"selection2\" must be at or below datum part");

            // Converts both curves through the occurrence when the active datum is an occurrence.
            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve1 = (IHasCurveProxy)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve1, datumOcc);
                skCurve2 = (IHasCurveProxy)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve2, datumOcc);
            }

            // A datum line keeps its reference. Anything else is narrowed with `as ISketchCurve`,
            // which yields null when the curve is not a sketch curve. The midpoint lookup below
            // then falls back.
            if (skCurve1 is OblaLio.IDatumLine)
            {
                skCurve1 = skCurve1 as OblaLio.IDatumLine;
            }
            else
            {
                skCurve1 = skCurve1 as ISketchCurve;
            }

            if (skCurve2 is OblaLio.IDatumLine)
            {
                skCurve2 = skCurve2 as OblaLio.IDatumLine;
            }
            else
            {
                skCurve2 = skCurve2 as ISketchCurve;
            }

            // Evaluates the placement parameters on the active datum's plane.
            Point3D pntPoint = plane.Evaluate(new ParamUV(dimLinePoint2D.X, dimLinePoint2D.Y)).Point;
            Point3D txtPoint = plane.Evaluate(new ParamUV(dimTextPoint2D.X, dimTextPoint2D.Y)).Point;
            // The pick point is the midpoint of the proxy's trimmed curve. When the curve or its
            // proxy curve is null, the origin of evalToUse1's line is used, and that cast throws
            // InvalidCastException if evalToUse1 is not a datum line.
            Point3D pointOnEval1 = skCurve1?.ProxyTrimmedCurve?.MidPoint ?? ((OblaLio.IDatumLine)evalToUse1).Line.Origin;
            Point3D pointOnEval2 = skCurve2?.ProxyTrimmedCurve?.MidPoint ?? ((OblaLio.IDatumLine)evalToUse2).Line.Origin;

            bool success = false;

            // AngularMinMaxDimension with the two pick points, and null for the orientation flag
            // because angles have no horizontal or vertical choice.
            var cmd = new CreatePlanarDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, new List<IEvaluation>() { evalToUse1, evalToUse2 }, activeDatum, pntPoint, txtPoint, pointOnEval1, pointOnEval2, null, DimensionConstraintType.AngularMinMaxDimension);
            success = cmd.Execute();

            OblaLio.IDimension createdDimension = (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension;
            // The tolerance here is the angular resolution because the dimension value is an
            // angle.
            if (dimValue != null && Math.Abs(createdDimension.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.AngularResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, (cmd.CreatedDimension as IEvaluationWithDimensionCurve).Dimension)).Execute();
            }
            return new CommandResult(success);
        }

        //Angle Inference
        /// <summary>
        /// Creates an angle dimension between two lines.
        /// </summary>
        /// <param name="selection1">The first line.</param>
        /// <param name="selection2">The second line.</param>
        /// <param name="flipped">Indicates whether the angle to dimension should be the alternative angle.</param>
        /// <param name="dimValue">The (optional) dimension value to set to.</param>
        /// <returns>A Dimension command result indicating success</returns>
        public static CommandResult CreateAngle(ISelection selection1, ISelection selection2, bool flipped, Double? dimValue = null)
        {
            // Angle inference requires exactly one curve-proxy evaluation in each selection.
            if (selection1 == null ||
                selection1.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            IHasCurveProxy skCurve1 = selection2.GetEvaluations().First() as IHasCurveProxy;

            if (skCurve1 == null)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            if (selection2 == null ||
                selection2.GetEvaluations().Count != 1)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            IHasCurveProxy skCurve2 = selection1.GetEvaluations().First() as IHasCurveProxy;

            if (skCurve2 == null)
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");

            // Needs the active sketch datum. Both curves are then checked against its path.
            IDatum activeDatum = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (activeDatum == null)
                throw new ArgumentException("Must have an active sketch datum.");

            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve1, activeDatum, false) == false)
                throw new ArgumentException("Parameter \"selection1\" must be at or below datum part");

            if (DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(skCurve2, activeDatum, false) == false)
                throw new ArgumentException("Parameter \"selection2\" must be at or below datum part");

            // Converts both curves through the occurrence so the SketchSelections below reference
            // the master datum.
            if (activeDatum is IDatumOcc datumOcc)
            {
                activeDatum = datumOcc.Master;
                skCurve1 = (IHasCurveProxy)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve1, datumOcc);
                skCurve2 = (IHasCurveProxy)DCMSketchCurveProxyHelper.GetMasterDatumRelativeEvaluation(skCurve2, datumOcc);
            }

            if (skCurve1 is OblaLio.IDatumLine)
            {
                skCurve1 = skCurve1 as OblaLio.IDatumLine;
            }
            else
            {
                skCurve1 = skCurve1 as ISketchCurve;
            }

            if (skCurve2 is OblaLio.IDatumLine)
            {
                skCurve2 = skCurve2 as OblaLio.IDatumLine;
            }
            else
            {
                skCurve2 = skCurve2 as ISketchCurve;
            }

            // When flipped, the second curve becomes the first selection and the first becomes the
            // second.
            SketchSelection selToUse1 = flipped ? new SketchSelection(activeDatum, (IEvaluation)skCurve2) : new SketchSelection(activeDatum, (IEvaluation)skCurve1);
            SketchSelection selToUse2 = flipped ? new SketchSelection(activeDatum, (IEvaluation)skCurve1) : new SketchSelection(activeDatum, (IEvaluation)skCurve2);

            // Both trimmed curves are read as lines, because the angle is computed from their
            // directions.
            ILine line1 = selToUse1.TrimmedCurve.GetGeometry<ILine>();
            ILine line2 = selToUse2.TrimmedCurve.GetGeometry<ILine>();

            bool flipSense, isChirality;
            double fakeValueToDetermineChirality = 0;
            List<SketchSelection> newSelection = new List<SketchSelection> { selToUse1, selToUse2 };
            // EnsureInitialization must succeed for both selections before the angle is computed.
            if (!DCMSketchCurveProxyHelper.EnsureInitialization(newSelection))
                throw new ArgumentException("One of the provided selections was of an invalid type");

            // Computes the angle between the two directions, negating the first direction when
            // flipped. It also fills flipSense and isChirality. A false return throws.
            if (!AngleDimensionCreationData.ComputeDirectionSensesAndAngle(newSelection, flipped ? -line1.Direction : line1.Direction, line2.Direction, out flipSense, out isChirality, out fakeValueToDetermineChirality))
            {
                throw new ArgumentException("Could not compute value for angle");
            }

            // An angle above π is replaced by its complement 2π − a, and the two lines are
            // swapped, so the directions passed on match the smaller angle. For example, 3π/2
            // becomes π/2.
            if (fakeValueToDetermineChirality > Math.PI)
            {
                fakeValueToDetermineChirality = Math.PI * 2 - fakeValueToDetermineChirality;
                ILine swap = line1;
                line1 = line2;
                line2 = swap;
            }
            OblaLio.Sketch.ConstraintType type = OblaLio.Sketch.ConstraintType.Angle;

            bool success = false;
            // The initial value is dimValue if given, otherwise the computed angle. Chirality is
            // Inverse when flipped and Direct otherwise.
            AngleDimensionCreationData data = AngleDimensionCreationData.Create(newSelection, type, dimValue ?? fakeValueToDetermineChirality, line1.Direction, line2.Direction, flipped ? ChiralityFlag.Inverse : ChiralityFlag.Direct);

            var cmd = new CreateDCMDimensionCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, data);
            // The session command result seeds success, and the later edit may overwrite it.
            success = OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);
            // A null proxy means no angle constraint was created, so the method throws.
            ISketchDimensionProxy proxy = cmd.CreatedDimensionProxy;
            if (proxy == null)
            {
                throw new ArgumentException("Could not generate dimension from selections");
            }

            IEvaluation createdProxy, createdPresentation;
            OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.TryAutoGenerateDimensionPresentation(proxy, out createdProxy, out createdPresentation);
            OblaLio.IDimension dimensionFake = createdPresentation as OblaLio.IDimension;
            if (dimensionFake == null)
            {
                // Removes the proxy when no dimension presentation was produced, then throws.
                proxy.Delete();
                throw new ArgumentException("Could not generate dimension from selections");
            }

            if (dimValue != null && Math.Abs(dimensionFake.Value - dimValue.Value) > global::OblaLio.Api.V23.Geometry.Accuracy.LinearResolution)
            {
                success = (new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, (double)dimValue, dimensionFake)).Execute();
            }
            return new CommandResult(success);
        }
        #endregion

        #region Edit Methods

        /// <summary>
        /// Modify modifies the value of an existing dimension
        /// </summary>
        /// <param name="selection">A dimension</param>
        /// <param name="newValue">The new dimension value</param>
        /// <returns>A Modify command result indicating success</returns>
        [SelectionValidationAttribute2("Modify", "selection", SelectionType.None, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        [ValueParameter("newValue", ScriptValueType.Length, Double.MinValue, Double.MaxValue, true, "ScriptNewValue", null)]
        public static CommandResult Modify(ISelection selection, Double newValue)
        {
            // Requires exactly one evaluation in the selection.
            if (selection == null || selection.GetEvaluations().Count != 1)
                throw new ArgumentException("Selection must contain a single dimension.");
            // Maps an occurrence to its master before the cast, so the edit applies to the master
            // dimension. A non-dimension evaluation becomes null.
            OblaLio.IDimension dimension = Occurrence.GetMaster<IEvaluation>(selection.GetEvaluations().First()) as OblaLio.IDimension;

            if (dimension == null)
                throw new ArgumentException("Selection must contain a single dimension.");

            // When the current value already equals the requested one within length tolerance, it
            // returns success without running any command.
            if (global::OblaLio.Api.V23.Geometry.Accuracy.EqualLengths(dimension.Value, newValue))
                return new CommandResult(true);

            bool success = false;

            // For a Diameter dimension, the requested value is halved before editing. A request of
            // 0.04 is sent to the edit command as 0.02.
            if (dimension.DimensionConstraintType == DimensionConstraintType.Diameter)
                newValue /= 2;

            // Runs the edit inside a named "Set Dimension" session command. success is captured by
            // the closure and read after the task finishes.
            OblaLio.UserInterface.Session.Current.ExecuteCommand("Set Dimension", new OblaLio.Task(() =>
            {
                // Counts every sketch curve in all DCM containers under the dimension's parent
                // before the edit, as a baseline for the check below.
                int count = dimension.Parent.GetChildren<IDCMSketchCurveContainer>().SelectMany(p => p.SketchCurves).Count();
                var c2 = new EditDCMDimensionCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, newValue, dimension);
                success = c2.Execute();

                // The curve count is re-checked only when the active scripting environment is a
                // feature-track environment. For example, 12 curves before and 11 after throws a
                // CommandException naming degenerated curves. Outside that environment, a change
                // in count is not checked.
                if (OblaLio.UserInterface.Session.Current.ScriptingContext.HasEnvironment && OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    if (dimension.Parent.GetChildren<IDCMSketchCurveContainer>().SelectMany(p => p.SketchCurves).Count() != count)
                        throw global::OblaLio.CommandException.Create("Dimension.Modify() caused one or more curves to degenerate");
                }
            }));

            return new CommandResult(success);
        }

        /// <summary>
        /// Modify modifies the value of an existing dimension
        /// </summary>
        /// <param name="selection">A dimension</param>
        /// <param name="newValue">The new dimension value</param>
        /// <param name="newName">The new dimension name</param>
        /// <returns>A Modify command result indicating success</returns>
        [SelectionValidationAttribute2("Modify", "selection", SelectionType.None, 0, ValidationComparer.GreaterThanOrEqual, "ScriptSelection", null, "ScriptSelectionError")]
        [ValueParameter("newValue", ScriptValueType.Length, Double.MinValue, Double.MaxValue, true, "ScriptNewValue", null)]
        [LocalizedParameter("newName", "ScriptDimensionName", "Dimension name")]
        [LocalizedParameter("newExpression", "ScriptDimensionExpression", "Dimension expression")]
        public static CommandResult Modify(ISelection selection, Double newValue, string newName)
        {

            foreach (var block in OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.ReadonlyReplayParameters)
            {
                foreach (var paramName in block.__ParameterNames)
                {
                }
            }

            // The active window's root context must be an IRootContext, because the rename command
            // needs one.
            var root = OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext as IRootContext;
            if (root == null)
                throw new ArgumentException("Invalid root context");
            // Requires exactly one evaluation before resolving the master dimension.
            if (selection == null || selection.GetEvaluations().Count != 1)
                throw new ArgumentException("Selection must contain a single dimension.");

            // Resolves the master dimension the same way as the value-only overload.
            OblaLio.IDimension dimension = Occurrence.GetMaster<IEvaluation>(selection.GetEvaluations().First()) as OblaLio.IDimension;

            if (dimension == null)
                throw new ArgumentException("Selection must contain a single dimension.");

            // Renames only when a name is supplied and it differs from the current label. A null
            // newName leaves the name unchanged.
            if (newName != null)
                if (!dimension.Label.Equals(newName))
                    EditDimensionNameCommand.Execute(root, newName, dimension);
            // Delegates the value change to the value-only overload, which validates the selection
            // again and runs its own "Set Dimension" command separately from the rename.
            return Modify(selection, newValue);
        }

        /// <summary>
        /// ToRadial switches a diameter dimension to radial (if possible)
        /// </summary>
        /// <param name="selection">A dimension</param>
        /// <returns>A Modify command result indicating success</returns>
        [SelectionValidationAttribute2("ToRadial", "selection", SelectionType.Dimension, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult ToRadial(ISelection selection)
        {
            // Requires exactly one evaluation in the selection.
            if (selection == null ||
                selection.GetEvaluations().Count != 1)
                throw new ArgumentException("Selection must contain a single dimension.");

            // Maps an occurrence to its master dimension before looking up its SuperSketch
            // presentation.
            OblaLio.IDimension dimension = Occurrence.GetMaster<IEvaluation>(selection.GetEvaluations().First()) as OblaLio.IDimension;

            // The dimension must have a SuperSketch proxy with a parent IDimensionPresentation. A
            // null at any step of that chain throws.
            if (!(dimension?.SuperSketchDimensionProxy?.ParentDimensionPresentation is IDimensionPresentation dimPresentation))
                throw new ArgumentException("Selection must be a SuperSketch dimension.");

            bool success = false;
            // Performs the switch inside a "To radial" session command. success is captured from
            // the task.
            OblaLio.UserInterface.Session.Current.ExecuteCommand("To radial", new OblaLio.Task(() =>
            {
                var cmd = new ChangeDiaRadDimensionTypeCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, dimPresentation, dimension, DimType.Radius);
                success = cmd.Execute();
            }));

            return new CommandResult(success);
        }

        /// <summary>
        /// ToDiameter switches a radial dimension to diameter (if possible)
        /// </summary>
        /// <param name="selection">A dimension</param>
        /// <returns>A Modify command result indicating success</returns>
        [SelectionValidationAttribute2("ToDiameter", "selection", SelectionType.Dimension, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult ToDiameter(ISelection selection)
        {
            // Same single-evaluation requirement as ToRadial.
            if (selection == null ||
                selection.GetEvaluations().Count != 1)
                throw new ArgumentException("Selection must contain a single dimension.");

            // Resolves the master dimension before reading its SuperSketch presentation.
            OblaLio.IDimension dimension = Occurrence.GetMaster<IEvaluation>(selection.GetEvaluations().First()) as OblaLio.IDimension;

            // Throws unless the dimension exposes a SuperSketch proxy whose parent is an
            // IDimensionPresentation.
            if (!(dimension?.SuperSketchDimensionProxy?.ParentDimensionPresentation is IDimensionPresentation dimPresentation))
                throw new ArgumentException("Selection must be a SuperSketch dimension.");

            bool success = false;
            // Runs the diameter switch inside a "To diameter" session command and returns the
            // initializer's result.
            OblaLio.UserInterface.Session.Current.ExecuteCommand("To diameter", new OblaLio.Task(() =>
            {
                var cmd = new ChangeDiaRadDimensionTypeCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, dimPresentation, dimension, DimType.Diameter);
                success = cmd.Execute();
            }));

            return new CommandResult(success);
        }
        #endregion
    }
}
