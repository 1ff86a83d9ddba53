/*
 * Provides a rotating handle for folding up sheet metal bends, drawn as two arc arrows whose
 * layout follows the fold direction, together with the extent lines last computed. The optional
 * dimension edits a fold-up angle and an inner bend radius held in static fields, so every
 * instance shares them and they last between uses. After an edit, the dimension asks the active
 * SheetMetalFoldPuller to recompute its extent lines. ComputeExtentLines uses the bend axis, the
 * face geometry and the flattened bend width from BendUpSheetMetalCommand to build the lines that
 * Render draws. Drag values are reported as magnitudes and clamped to one full turn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.Tools;

using Point3D = OblaLio.Geometry.Point3D;
using Direction = OblaLio.Geometry.Direction;
using Matrix = OblaLio.Geometry.Matrix;
using Line = OblaLio.Geometry.Line;
using IModelerEdge = OblaLio.Modeler.IEdge;
using IModelerFace = OblaLio.Modeler.IFace;
using IModelerBody = OblaLio.Modeler.IBody;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Pull handle used for folding/unfolding up bends.
    /// </summary>
    internal sealed partial class SheetMetalFoldHandle : PullRotateHandle
    {
        /// <summary>
        /// Used only by SuppressHandleSelection; when false, the handle cannot be selected.
        /// </summary>
        private bool isSelectable = false;

        /// <summary>
        /// Bend line in occurrence space; ComputeExtentLines maps it into master space with the
        /// inverse occurrence transform.
        /// </summary>
        private ITrimmedCurve bendAxis = null;
        private INominalFace nomFace = null;
        private readonly double? veeDieWidth = null;
        private readonly double? bendAllowanceOverride = null;
        /// <summary>
        /// Filled by ComputeExtentLines and drawn by Render; it is cleared at the start of each
        /// computation, so it holds only the latest result.
        /// </summary>
        private readonly ICollection<ITrimmedCurve> extentLines;

        /// <summary>
        /// One shared value in radians for all fold handles; it starts at a right angle and changes
        /// only through the dimension's first field.
        /// </summary>
        private static double foldUpAngle = Math.PI / 2;
        /// <summary>
        /// Shared like the angle; it stays zero until the dimension sets a nonzero radius, because
        /// zero entries are ignored.
        /// </summary>
        private static double innerBendRadius = 0.0;

        public static SheetMetalFoldHandle Create(
            IInteractionWindow window,
            INominalFace nomFace,
            ITrimmedCurve bendAxis,
            ITrimmedCurve track,
            Point3D location,
            bool isSelectable,
            bool showDimension)
        {
            // The only way to build a handle, since the constructor is private.
            return new SheetMetalFoldHandle(window, nomFace, bendAxis, track, location, isSelectable, showDimension);
        }

        private SheetMetalFoldHandle(IInteractionWindow window, INominalFace nomFace, ITrimmedCurve bendAxis, ITrimmedCurve track,
            Point3D location, bool isSelectable, bool showDimension)
            : base(window, nomFace, track, location)
        {
            this.nomFace = nomFace;
            this.bendAxis = bendAxis;
            this.isSelectable = isSelectable;
            extentLines = new List<ITrimmedCurve>();
            // Without showDimension no fold dimension is attached, so this handle gives no way to
            // edit the angle or radius.
            if (showDimension)
                Add(new FoldDimension(this));
        }

        /// <summary>
        /// Folding up angle.
        /// </summary>
        public double FoldUpAngle
        {
            get { return foldUpAngle;}
        }

        /// <summary>
        /// Inner radius of bend/
        /// </summary>
        public double InnerBendRadius
        {
            get { return innerBendRadius; }
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return !isSelectable;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // During a window drag nothing is drawn, neither the arrows nor the extent lines.
            if (((IHostWindow)Window).MouseOperation == MouseOperation.Dragging)
                return true;

            Color color = PullToolHelper.GetHandleColor(IsDragging, highLight);
            // This value is used as the radius of both arrow circles.
            double diameter = PullToolHelper.CalcRadius(render, pixelSize);

            Direction rotateDirection = base.RotateDirection;
            if (ReverseDirection)
                rotateDirection = -rotateDirection;

            // vary the sign of the perpendicular if we need to
            Vector axisCrossRotDir = Vector.Cross(Circle.DirZ, rotateDirection);
            Direction perpendicular;
            // The cross product has unit length only when the circle axis and the rotate direction
            // are perpendicular; otherwise the circle's own DirY and DirX are used as the rotate
            // and perpendicular directions.
            if (Math.Abs(axisCrossRotDir.Magnitude - 1.0) <= Accuracy.LengthAccuracy)
                perpendicular = axisCrossRotDir.Direction;
            else
            {
                // rotation axis is perpendicular to the handle
                rotateDirection = Circle.DirY;
                perpendicular = Circle.DirX;
            }

            Direction yUp;
            Direction zUp;
            Direction yDn;
            Direction zDn;
            LineAppearance extentLineAppearance;

            FoldDirectionType dir = FoldDirection;
            // Each axis bisects two of ±rotate and ±perpendicular, since Direction normalises away
            // the 0.5 factor. Outside swaps the Y and Z axes of both circles compared with Inside,
            // which reverses the sense of each arc.
            switch (dir)
            {
                case FoldDirectionType.Inside:
                    extentLineAppearance = LineAppearance.SheetMetalBendExtentLineInner;
                    yUp = (0.5 * (rotateDirection + perpendicular)).Direction;
                    zUp = (0.5 * (perpendicular - rotateDirection)).Direction;
                    yDn = (0.5 * (-perpendicular + rotateDirection)).Direction;
                    zDn = (0.5 * (-perpendicular - rotateDirection)).Direction;
                    ToolHelper.GetHandleColor(color, IsDragging, highLight);
                    break;
                case FoldDirectionType.Outside:
                    extentLineAppearance = LineAppearance.SheetMetalBendExtentLineOuter;
                    yUp = (0.5 * (perpendicular - rotateDirection)).Direction;
                    zUp = (0.5 * (rotateDirection + perpendicular)).Direction;
                    yDn = (0.5 * (-perpendicular - rotateDirection)).Direction;
                    zDn = (0.5 * (-perpendicular + rotateDirection)).Direction;
                    break;
                // This repeats the Inside layout; FoldDirection itself only returns Inside or
                // Outside.
                default:
                    extentLineAppearance = LineAppearance.SheetMetalBendExtentLineInner;
                    yUp = (0.5 * (rotateDirection + perpendicular)).Direction;
                    zUp = (0.5 * (perpendicular - rotateDirection)).Direction;
                    yDn = (0.5 * (-perpendicular + rotateDirection)).Direction;
                    zDn = (0.5 * (-perpendicular - rotateDirection)).Direction;
                    break;
            }

            Point3D origin = Circle.Origin;
            Circle circleUp = new Circle(origin, yUp, zUp, diameter);
            // Both arrows share the origin and radius and differ only in their axes; each
            // arrowhead is 15 percent of the radius.
            PullToolHelper.DrawArcArrow(render, pixelSize, Transformation, circleUp, diameter * 0.15, color, 0.25 * Math.PI, CursorHintFlags.None, IsEffectivelyLocked);
            Circle circleDn = new Circle(origin, yDn, zDn, diameter);
            PullToolHelper.DrawArcArrow(render, pixelSize, Transformation, circleDn, diameter * 0.15, color, 0.25 * Math.PI, CursorHintFlags.None, IsEffectivelyLocked);

            foreach (ITrimmedCurve curve in extentLines)
            {
                Point3D[] points = curve.GetPolyline(GraphicsSceneContext.TessellationQuality);
                // Each extent line is drawn twice: first as a semi-transparent white line (alpha
                // 150 of 255), then in the inner or outer appearance chosen above.
                render.DrawLine(points, -3, Color.FromArgb(150, Color.White), false);
                render.DrawLine(points, extentLineAppearance);
            }
            return true;
        }

        /// <summary>
        /// Direction of the fold, taken from the handle's reverse state.
        /// </summary>
        public FoldDirectionType FoldDirection
        {
            // The same ReverseDirection flag also flips the rotate direction used for the arrows
            // in Render.
            get { return ReverseDirection ? FoldDirectionType.Outside : FoldDirectionType.Inside; }
        }

        public enum FoldDirectionType
        {
            /// <summary>
            /// Outside implicitly takes the value 1.
            /// </summary>
            Inside = 0,
            Outside
        }

        private class BendAngleInfo : AngleValueInfo
        {
            public override string ShortName => Properties.Resources.BendAngle;
        }

        private class BendRadiusInfo : LengthValueInfo
        {
            public override string ShortName => Properties.Resources.InnerBendRadius;
        }

        /// <summary>
        /// Contains the fold angle field. 
        /// </summary>
        private class FoldDimension : MultiFieldUIDimension
        {
            public FoldDimension(SheetMetalFoldHandle parent)
                : base(parent, new ShortestDistanceUIDimensionGeometry(parent.Location))
            {
                SetValue += DimensionValueSet;
            }

            public override IList<ValueInfo> ValueInfos
            {
                get
                {
                    return ListHelper.Create<ValueInfo>(
                        new BendAngleInfo(),
                        new BendRadiusInfo());
                }
            }

            public override IList<object> Values
            {
                get
                {
                    return ListHelper.Create<object>(
                        Parent.FoldUpAngle,
                        Parent.InnerBendRadius);
                }
            }

            private void DimensionValueSet(object sender, DimensionChangedEventArgs e)
            {
                // Field 0 stores the angle as entered, including zero; field 1 keeps the previous
                // radius when zero is entered.
                if (e.FieldIndex == 0)
                    foldUpAngle = e.NewValue;
                else if (e.FieldIndex == 1)
                {
                    if(e.NewValue != 0)
                        innerBendRadius = e.NewValue;
                }

                // Extent lines are recomputed unless the edit was cancelled or the handle is
                // locked; the casts assume the active tool is a PullTool whose active puller is a
                // SheetMetalFoldPuller.
                if (e.Result != SnapEditFormResult.Cancel && !Parent.IsEffectivelyLocked)
                    ((((PullTool)((IHostWindow)base.Window).ActiveTool).ActivePuller) as SheetMetalFoldPuller).ComputeAllExtentLines();

                // On cancel or dismiss, the selected fold handle is moved to the stored fold-up
                // angle.
                if (e.Result == SnapEditFormResult.Cancel || e.Result == SnapEditFormResult.Dismissed)
                    ActiveParent.GoToValueInDrag(Parent.FoldUpAngle);

                ((IHostWindow)base.Window).UpdateScenes(UpdateSceneType.Grid, false, true);
            }

            private SheetMetalFoldHandle ActiveParent
            {
                get
                {
                    SheetMetalFoldHandle activeHandle = ((PullTool)((IHostWindow)base.Window).ActiveTool).ActivePuller.SelectedHandle as SheetMetalFoldHandle;
                    // Uses the puller's selected fold handle when that is a different one, so an
                    // edit made here drives the handle the user selected; otherwise it uses this
                    // dimension's own handle.
                    return activeHandle == null || activeHandle == Parent ? Parent : activeHandle;
                }
            }

            public SheetMetalFoldHandle Parent { get { return (SheetMetalFoldHandle)base.Parent; } }

        }

        protected override double Value
        {
            // Reports the magnitude, so a rotation in either direction gives a positive fold
            // angle.
            get { return Math.Abs(base.Value); }
        }

        public override double DragValue
        {
            get
            {
                // Example: a base drag of -7.0 rad becomes 7.0 and is then clamped to 2π, about
                // 6.283.
                double drag = base.DragValue;
                if (drag < 0.0)
                    drag = -drag;
                if (drag > 2 * Math.PI)
                    drag = 2 * Math.PI;
                return drag;
            }
        }

        private ISheetMetalBehavior behavior;

        public void ComputeExtentLines()
        {
            extentLines.Clear();

            // Resolves the master part of the face's parent; only composite and sheet parts get
            // extent lines, and any other part leaves the list empty.
            IPart part = Occurrence.GetMaster<IPart>((nomFace as IEvaluation).GetParent<IPart>());

            if (part.Type != PartType.Composite && part.Type != PartType.Sheet)
                return;

            INominalFace master = Occurrence.GetMaster<INominalFace>(nomFace);
            // m maps master to occurrence space; its inverse brings the bend axis into master
            // space, and m maps the resulting lines back for drawing.
            Matrix m = TransformOcc.GetTransformFromMaster(nomFace as IEvaluation);
            ITrimmedCurve curve = TrimmedCurve.Create(bendAxis, m.Inverse);
            Point3D midPoint = curve.MidPoint;

            INominalEdge splitEdge = null;
            // Takes the first master edge that contains the bend axis midpoint; if none does,
            // splitEdge stays null and no adjacent face is looked up.
            foreach (var edge in master.Edges)
            {
                // find the edge we start with
                if (((IDesignEdge)edge).ModelerEdge.ContainsPoint(midPoint))
                {
                    splitEdge = edge;
                    break;
                }
            }

            IModelerFace modelerFace = (master as IDesignFace).ModelerFace;
            IModelerFace adjacentModelerFace = null;
            if (splitEdge != null)
            {
                adjacentModelerFace = modelerFace.GetAdjacentFace(((IDesignEdge)splitEdge).ModelerEdge);
            }

            ISheetMetalBehavior behavior;
            // Sheet parts supply their behavior directly, while composite parts take it from the
            // folded part in their unfold info.
            if (part.Type == PartType.Sheet)
                behavior = SheetMetalBehavior.GetBehavior(part);
            else
                behavior = SheetMetalBehavior.GetBehavior(SheetMetalUnfoldInfo.GetUnfoldInfo(part).FoldedPart);

            double angle = foldUpAngle;
            
            ILine pullCurve;
            Point3D point1;
            ILine line1, line2;
            ITrimmedCurve trimCurve1, trimCurve2;
            Set<ITrimmedCurve> flattenedExtentLines1;
            Set<ITrimmedCurve> flattenedExtentLines2;

            double bendwidth;

            // Nothing is added unless a flattened bend width can be found for the current shared
            // angle and radius.
            if (BendUpSheetMetalCommand.TryGetFlattenedBendWidth(behavior, new BendSpecification(null, angle, innerBendRadius, bendAllowanceOverride, veeDieWidth), out bendwidth))
            {
                Direction refDir = modelerFace.Normal();

                pullCurve = curve.GetCurve<ILine>();
                // Extent lines are made only when the bend axis resolves to a line.
                if (pullCurve != null)
                {
                    Direction lineDir = pullCurve.Direction;
                    Direction lineDir2;

                    // With a split edge and a neighbour face, the direction comes from that edge's
                    // fin on this face, which gives its traversal sense; otherwise this face
                    // stands in as its own neighbour.
                    if (splitEdge != null && adjacentModelerFace != null)
                    {
                        IFin fin = ((IDesignEdge)splitEdge).ModelerEdge.GetFin(modelerFace);
                        lineDir = (fin.EndVertexPoint() - fin.StartVertexPoint()).Direction;
                    }
                    else
                        adjacentModelerFace = modelerFace;

                    // lineDir2 is perpendicular to both the face normal and the edge, so it lies
                    // in the face and runs across the bend line.
                    lineDir2 = Vector.Cross(refDir, lineDir).Direction;

                    // The two points sit half the bend width on either side of the midpoint; a
                    // flattened width of 4 units puts each one 2 units away.
                    point1 = midPoint + bendwidth / 2 * lineDir2;
                    Point3D pBisectorPoint = midPoint + bendwidth / 2 * -lineDir2;

                    line1 = new Line(point1, pullCurve.Direction);
                    line2 = new Line(pBisectorPoint, pullCurve.Direction);
                    // Each offset line runs parallel to the bend axis and is trimmed to its own
                    // face: the first to this face, the second to the neighbour.
                    trimCurve1 = TrimHelper.TrimLineWithFlatFace(point1, line1, modelerFace);
                    trimCurve2 = TrimHelper.TrimLineWithFlatFace(pBisectorPoint, line2, (IModelerFace)adjacentModelerFace);

                    flattenedExtentLines1 = new Set<ITrimmedCurve>();
                    flattenedExtentLines2 = new Set<ITrimmedCurve>();

                    bool result = false;
                    // With two distinct faces, each offset line fills its own set; with one face,
                    // the first set is passed as both outputs, so every result lands in it.
                    if(modelerFace != adjacentModelerFace)
                        result = BendUpSheetMetalCommand.ComputeOffsetLines(master.Parent, CollectionHelper.Create<IModelerFace>(modelerFace, (IModelerFace)adjacentModelerFace),
                        curve, line1, line2, m, flattenedExtentLines1, flattenedExtentLines2);
                    else
                        result = BendUpSheetMetalCommand.ComputeOffsetLines(master.Parent, CollectionHelper.Create<IModelerFace>(modelerFace),
                        curve, line1, line2, m, flattenedExtentLines1, flattenedExtentLines1);

                    // If ComputeOffsetLines succeeds, its sets are used; otherwise the trimmed
                    // lines are mapped back with m, and any that trimming returned as null are
                    // skipped.
                    if (result)
                    {
                        extentLines.AddRange(flattenedExtentLines1);
                        extentLines.AddRange(flattenedExtentLines2);
                    }
                    else
                    {
                        if (trimCurve1 != null)
                            extentLines.Add(TrimmedCurve.Create(trimCurve1, m));
                        if (trimCurve2 != null)
                            extentLines.Add(TrimmedCurve.Create(trimCurve2, m));
                    }
                }
            }
        }

    }
}
