/*
 * Builds dimension inputs from user picks in a drawing view. It creates a virtual sharp from two
 * derived-curve picks, and it turns picked bolt circles, bolt circle members, car grid lines,
 * nominal holes and center lines into DerivedGeometryPickResult values. Each picked display
 * evaluation is mapped into dimension space through DrawingViewHelper.TryConvertToDimensionSpace
 * before its result is built. A handler for accepted user strings either renames a dimension or
 * evaluates an expression on it, depending on a shared session flag.
 */
using System;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Support functions for creating dimensions from user picks.
    /// </summary>
    public partial class DimensionUIHelper
    {
        /// <summary>
        /// Returns true only when both the virtual sharp and its presentation exist. The flags bitA
        /// and bitB, together with the plane and settings, go to the geometry check unchanged.
        /// </summary>
        public static bool TryCreateVirtualSharp(DerivedGeometryPickResult pickA, DerivedGeometryPickResult pickB, IDetailSettings settings, bool bitA, bool bitB, OblaLio.Geometry.IPlane plane, IFramedEvaluation presentationParent, out IVirtualSharp vs, out IVirtualSharpPresentation vsPresent)
        {
            // Both outputs start as null, so every early false return leaves them null.
            vs = null;
            vsPresent = null;
            var inPresentationFirst = pickA.IsPresentationInDifferentSpace;

            // Identity orientations apply when the first pick lies in the same space as the
            // presentation; the view transforms below replace them otherwise.
            var orientationA = Matrix.Identity;
            var orientationB = Matrix.Identity;
            // Only pickA decides whether frame transforms are applied, and the first view's
            // orientation transformation is used for both picks.
            if (inPresentationFirst)
            {
                var viewFirst = pickA.View;
                var viewSecond = pickB.View;

                Dimension.TryApplyViewAnnotationFrameTransforms(viewFirst, viewSecond, //
                    viewFirst.OrientationTransformation, ref orientationA, ref orientationB);
            }

            // The geometry is built only to test whether the two picks can form a valid virtual
            // sharp; it is not used later. The `as` casts give null when a curve is not an
            // IDerivedProjectedTrimmedCurve.
            var geom = VirtualSharpHelper.CreateVirtualSharpGeometry(pickA.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve,
                pickB.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve, bitA, bitB, orientationA, orientationB, null, null, true, settings, plane, pickA.DimensionSpaceDerivedCurveContext, true);

            // An invalid or missing geometry stops the method before any virtual sharp object is
            // created.
            if (geom == null || !geom.IsValid)
            {
                return false;
            }

            // The parent is derived from the first pick and the presentation parent, so pickB
            // never affects where the object lives.
            var parent = DemandDimensionParent(pickA, presentationParent);

            var firstCurve = pickA.DimensionSpaceDerivedCurve;
            var secondCurve = pickB.DimensionSpaceDerivedCurve;

            // The virtual sharp stores the original dimension-space curves rather than the
            // geometry tested above.
            vs = VirtualSharp.Create(parent, firstCurve, secondCurve);
            if (vs == null)
            {
                return false;
            }

            // A pick without a view passes a null view moniker for that side.
            vsPresent = VirtualSharpPresentation.Create(presentationParent, vs.Moniker, pickA.View == null ? null : pickA.View.Moniker, //
                pickB.View == null ? null : pickB.View.Moniker);

            TryAssertEnsureReferencesAreCorrect(vs);

            // A false return here can still leave vs set, because only the presentation failed.
            return vsPresent != null;
        }

        #region Virtual wrappers

        /// <summary>
        /// Helper function to test if the picked evaluation represents a bolt circle.
        /// </summary>
        /// <param name="displayEval">Picked evaluation.</param>
        /// <param name="displayRootModel">Root model of the <see cref="IAnnotationView"/> the pick is performed on.</param>
        /// <param name="dimensionSpaceEval">Model's space evaluation.</param>
        /// <param name="result">The reference associated with the pick.</param>
        private static bool TryGetPickResultFromBoltCircle(IEvaluation displayEval, IEvaluation displayRootModel, IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            // The result stays default unless every check below passes.
            result = default(DerivedGeometryPickResult);
            var center = displayEval as IBoltCircle;
            if (center == null)
            {
                return false;
            }

            var pattern = center.Pattern;
            if (pattern == null)
            {
                return false;
            }

            Matrix relativeToContext;
            IEvaluation displayContext;
            IDrawingView displView;
            // The conversion starts from the pattern behind the bolt circle, not from the picked
            // circle. The incoming dimensionSpaceEval value is replaced by the conversion's
            // output.
            if (!DrawingViewHelper.TryConvertToDimensionSpace(pattern, displayRootModel, out dimensionSpaceEval, out displayContext, out relativeToContext, out displView))
            {
                return false;
            }

            var realPattern = dimensionSpaceEval as IPattern;
            if (realPattern == null)
            {
                return false;
            }

            // The circle reference is built on the dimension-space pattern, while the
            // display-space pattern is kept as the picked source.
            result = new DerivedGeometryPickResult(null, new CircleOfPattern(realPattern), displayContext, 
                dimensionSpaceEval, dimensionSpaceEval.Context, pattern, displView);
            return true;
        }

        /// <summary>
        /// Helper function to test if the picked evaluation represents a line of a car grid.
        /// </summary>
        /// <param name="displayEval">Picked evaluation.</param>
        /// <param name="displayRootModel">Root model of the <see cref="IAnnotationView"/> the pick is performed on.</param>
        /// <param name="dimensionSpaceEval">Model's space evaluation.</param>
        /// <param name="result">The reference associated with the pick.</param>
        private static bool TryGetPickResultFromCarGridLine(IEvaluation displayEval, IEvaluation displayRootModel, IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            var segPres = displayEval as ICarGridPresentationLineHandle;
            if (segPres == null)
            {
                return false;
            }

            var carGridPresent = segPres.Parent;
            if (carGridPresent == null)
            {
                return false;
            }

            // The first view of the car grid presentation supplies the occurrence to convert. The
            // conversion then reassigns displView.
            var displView = carGridPresent.Views[0] as IDrawingView;
            var carGrid = carGridPresent.CarGrid;
            if (carGrid == null)
            {
                return false;
            }

            Matrix relativeToContext;
            IEvaluation displayContext;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(displView.GetOccurrence(carGrid), displayRootModel,
                out dimensionSpaceEval, out displayContext, out relativeToContext, out displView))
            {
                return false;
            }

            LineSegment seg;
            if (!segPres.TryGetSegment(out seg))
            {
                return false;
            }

            // The segment is moved from view coordinates into model coordinates, so the midpoint
            // and direction below are in model space.
            seg = seg.CreateTransformedCopy(displView.TransformToModel);

            // The line is stored as a fixed-direction point on the segment's midpoint, owned by
            // the display context's part moniker. This assumes the context is an IPart.
            result = new DerivedGeometryPickResult(null, //
                new FixedDirectionPoint((displayContext as IPart).Moniker, seg.MidPoint, seg.Direction)
                , displayContext, null, dimensionSpaceEval.Context, null, displView);
            return true;
        }

        /// <summary>
        /// Helper function to test if the picked evaluation represents a nominal hole.
        /// </summary>
        /// <param name="displayEval">Picked evaluation.</param>
        /// <param name="displayRootModel">Root model of the <see cref="IAnnotationView"/> the pick is performed on.</param>
        /// <param name="dimensionSpaceEval">Model's space evaluation.</param>
        /// <param name="result">The reference associated with the pick.</param>
        private static bool TryGetPickResultFromNominalHole(IEvaluation displayEval, IEvaluation displayRootModel, IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            var center = displayEval as INominalHole;
            if (center == null)
            {
                return false;
            }

            Matrix relativeToContext;
            IEvaluation displayContext;
            IDrawingView displView;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(center, displayRootModel, out dimensionSpaceEval, out displayContext, out relativeToContext, out displView))
            {
                return false;
            }

            var realCenter = dimensionSpaceEval as INominalHole;
            if (realCenter == null)
            {
                return false;
            }

            // The hole circle wraps the dimension-space hole, and the picked display hole is kept
            // as the source.
            result = new DerivedGeometryPickResult(null, new CircleOfNominalHole(realCenter),
                displayContext, dimensionSpaceEval, dimensionSpaceEval.Context, center, displView);
            return true;
        }

        /// <summary>
        /// Helper function to test if the picked evaluation represents a center line handle of a bolt circle member.
        /// </summary>
        /// <param name="displayEval">Picked evaluation.</param>
        /// <param name="displayRootModel">Root model of the <see cref="IAnnotationView"/> the pick is performed on.</param>
        /// <param name="dimensionSpaceEval">Model's space evaluation.</param>
        /// <param name="result">The references associated with the pick.</param>
        private static bool TryGetPickResultFromBoltCircleMember(IEvaluation displayEval, IEvaluation displayRootModel, IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult[] result)
        {
            // Unlike the single-result helpers, this one reports null rather than an empty array
            // on failure.
            result = null;
            var member = displayEval as IBoltCircleMemberCenterLineHandle;
            if (member == null)
            {
                return false;
            }

            var parent = member.Parent;
            if (parent == null)
            {
                return false;
            }

            var pattern = parent.Pattern;
            if (pattern == null)
            {
                return false;
            }

            Matrix relativeToContext;
            IEvaluation displayContext;
            IDrawingView displView;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(pattern, displayRootModel, out dimensionSpaceEval, out displayContext, out relativeToContext, out displView))
            {
                return false;
            }

            var realPattern = dimensionSpaceEval as IPattern;
            if (realPattern == null)
            {
                return false;
            }

            // A bolt circle member gives two candidate references with the same member index: the
            // member's circle and its line segment within the circular pattern. The caller can
            // then dimension either one.
            result = new[]
                {
                    new DerivedGeometryPickResult(null, new CircleOfPatternMember(realPattern.Moniker, member.MemberIndex),//
                        displayContext, dimensionSpaceEval, dimensionSpaceEval.Context, pattern, displView),
                    new DerivedGeometryPickResult(null//
                        , new LineSegmentOfCircularPattern(realPattern, member.MemberIndex),//
                        displayContext, dimensionSpaceEval, dimensionSpaceEval.Context, pattern, displView)
                };
            return true;
        }

        /// <summary>
        /// Helper function to build the pick result for a center line.
        /// </summary>
        /// <param name="centerLine">Candidate CenterLine.</param>
        /// <param name="displayRootModel">Root model of the <see cref="IAnnotationView"/> the pick is performed on.</param>
        /// <param name="cursorPosition">Cursor position.</param>
        /// <param name="result">The reference associated with the pick.</param>
        private static bool TryGetPickResultFromCenterLine(ICenterLine centerLine, IEvaluation displayRootModel, Point3D cursorPosition, out DerivedGeometryPickResult[] result)
        {
            // A null center line is the only rejected case. Any non-null center line produces a
            // result.
            result = null;
            if (centerLine == null)
            {
                return false;
            }

            var displView = centerLine.DrawingView;
            var part = displView.RootPartMaster;
   
            // This is true when the cursor's X offset from the center is smaller than its Y
            // offset. For example, center (0,0) and cursor (1,5) give 1 < 5, so it is true; cursor
            // (5,1) gives false. The flag chooses the segment of the center line.
            bool isNearerInX = System.Math.Abs(centerLine.Geometry.CenterPoint.X - cursorPosition.X) < System.Math.Abs(centerLine.Geometry.CenterPoint.Y - cursorPosition.Y);

            // The view's root part master serves as the display context, and the center line
            // itself serves as both the dimension-space evaluation and the picked source.
            result = new[]
                         {
                             new DerivedGeometryPickResult(null, new LineSegmentOfCenterLine(centerLine, isNearerInX),//
                                 part, centerLine, centerLine.Context, centerLine, displView)
                         };
            return true;
        }

        #endregion

        #region Temp

        /// <summary>
        /// Its signature matches an event handler whose sender must be the edited dimension. Any
        /// other sender is ignored.
        /// </summary>
        public static void UserStringAccepted(object sender, string userString)
        {
            // Null or empty input is discarded and leaves the dimension unchanged.
            if (string.IsNullOrEmpty(userString))
            {
                return;
            }

            var dim = sender as IDimension;
            // Deleted dimensions, and dimensions whose constraint type is None, cannot take a name
            // or an expression.
            if (dim == null || dim.IsDeleted || dim.DimensionConstraintType == DimensionConstraintType.None)
            {
                return;
            }

            if (Session.ApplicationContext.SuperSketchContext.IsDimensionNameOnEdit)
            {
                // The flag is cleared before the rename runs, so the next accepted string is
                // treated as an expression unless name editing is started again.
                Session.ApplicationContext.SuperSketchContext.IsDimensionNameOnEdit = false;

                // The active window must implement IHasRootContext; otherwise the cast throws.
                IRootContext context = ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext;
                EditDimensionNameCommand.Execute(context, userString, dim);
            }
            else
            {
                // Without a pending name edit, the string is evaluated as the dimension's
                // expression in the active window's root context.
                IRootContext context = ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext;
                EvaluateDimensionExpressionCommand.Execute(context, userString, dim);
            }
        }
        #endregion
    }
}
