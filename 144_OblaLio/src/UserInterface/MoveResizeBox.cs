/*
 * Draws a move, rotate and scale frame around a set of objects and turns handle drags into
 * commands on those objects. Subclasses supply the objects and may change the interaction context.
 * Box builds an oriented bounding box in the sketching plane, turned by an added rotation and
 * stretched by an added scale, and caches it until Invalidate clears it. The border and hit test
 * are built from that box's corners projected onto the plane. Translate and Rotate use
 * TransformCommand, and Scale uses ScaleCommand. In ReorientBox mode, Rotate and Scale change only
 * the box's added rotation or scale, through undoable UI state. Translate does nothing in that
 * mode.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

#endregion

namespace OblaLio.UserInterface
{
    internal abstract class MoveResizeBox : MoveableUIObject, ISelectionHitComparable, ICustomCursor, IUndoableState<MoveResizeBox.AddedRotation>, IUndoableState<MoveResizeBox.AddedScale>
    {
        /// <summary>
        /// Undo state that holds the box's added rotation matrix.
        /// </summary>
        public struct AddedRotation : IUIState
        {
            public Matrix Transform;
            public string Name { get { return Properties.Resources.Scale; } }
            public AddedRotation(Matrix transform) { Transform = transform; }
        }

        /// <summary>
        /// Undo state that holds the box's added per-axis scale factors.
        /// </summary>
        public struct AddedScale : IUIState
        {
            public Vector Transform;
            public string Name { get { return Properties.Resources.Scale; } }
            public AddedScale(Vector transform) { Transform = transform; }
        }

        /// <summary>
        /// The union of the objects' boxes before the added scale; null means it must be rebuilt on
        /// the next read of Box.
        /// </summary>
        OrientedBox cachedBox;

        public abstract ICollection<IEvaluation> Objects { get; }

        AddedRotation IUndoableState<AddedRotation>.GetState()
        {
            return new AddedRotation(AddedRotationMatrix);
        }

        void IUndoableState<AddedRotation>.RestoreState(AddedRotation state)
        {
            AddedRotationMatrix = state.Transform;
            Invalidate();
        }

        AddedScale IUndoableState<AddedScale>.GetState()
        {
            return new AddedScale(AdditionalBoxScale);
        }

        /// <summary>
        /// Does not call Invalidate, because Box applies the added scale after reading the cache,
        /// so the cached box stays valid.
        /// </summary>
        void IUndoableState<AddedScale>.RestoreState(AddedScale state)
        {
            AdditionalBoxScale = state.Transform;
        }

        Matrix addedRotationMatrix = Matrix.Identity;
        Vector additionalBoxScale = new Vector(1, 1, 1);

        /// <summary>
        /// Adds eight resize handles, one for each edge midpoint and corner offset in X and Y with
        /// Z at 0. It then adds the anchor handle, the rotate handle, scale dimensions for X and Y,
        /// and an angle dimension.
        /// </summary>
        protected MoveResizeBox(RootUIObject parent)
            : base(parent)
        {
            Add(new MoveResizeBoxResizeHandle(this, new Vector(-1, -1, 0)));
            Add(new MoveResizeBoxResizeHandle(this, new Vector(-1, 0, 0)));
            Add(new MoveResizeBoxResizeHandle(this, new Vector(-1, 1, 0)));
            Add(new MoveResizeBoxResizeHandle(this, new Vector(0, -1, 0)));
            Add(new MoveResizeBoxResizeHandle(this, new Vector(0, 1, 0)));
            Add(new MoveResizeBoxResizeHandle(this, new Vector(1, -1, 0)));
            Add(new MoveResizeBoxResizeHandle(this, new Vector(1, 0, 0)));
            Add(new MoveResizeBoxResizeHandle(this, new Vector(1, 1, 0)));
            Add(new MoveResizeBoxAnchorHandle(this));
            Add(new MoveResizeBoxRotateHandle(this));
            Add(new MoveResizeBoxScaleDimension(this, HandleAxis.X));
            Add(new MoveResizeBoxScaleDimension(this, HandleAxis.Y));
            Add(new MoveResizeBoxAngleDimension(this));
        }

        /// <summary>
        /// Asks NativeContextHelper for the context that holds the current Objects; it is evaluated
        /// again on each access.
        /// </summary>
        public override IInteractionContext CurrentContext { get { return NativeContextHelper.GetContext<IInteractionContext, IEvaluation>(Window.RootContext, Objects); } }

        public override bool ShowInGraphics(IGraphics graphics)
        {
            return graphics.IsPrimaryView;
        }

        public Cursor Cursor { get { return Cursors.SizeAll; } }

        /// <summary>
        /// Clears the cached box and every child dimension, so each one is rebuilt from the current
        /// objects and transforms.
        /// </summary>
        protected virtual void Invalidate()
        {
            cachedBox = null;
            foreach (MoveResizeBoxDimension dimension in UIObjects.Filter<MoveResizeBoxDimension>())
                dimension.Invalidate();
        }

        /// <summary>
        /// A margin of 14 pixels, turned into model units through the active graphics' pixel size.
        /// </summary>
        double Inflation { get { return CurrentContext.ActiveGraphics.PixelSize * 14; } }

        public Matrix AddedRotationMatrix { get { return addedRotationMatrix; } private set { addedRotationMatrix = value; } }
        public Vector AdditionalBoxScale { get { return additionalBoxScale; } private set { additionalBoxScale = value; } }

        /// <summary>
        /// True when any axis of the added scale differs from 1 within the tolerance of Accuracy.
        /// </summary>
        public bool HasAdditionalBoxScale
        {
            get
            {
                return !Accuracy.EqualDoubles(additionalBoxScale.X, 1) ||
                       !Accuracy.EqualDoubles(additionalBoxScale.Y, 1) ||
                       !Accuracy.EqualDoubles(additionalBoxScale.Z, 1);
            }
        }

        public OrientedBox Box
        {
            get
            {
                // The box axes come from the sketching plane's frame turned by the added rotation.
                // With no sketching plane, the box stays empty.
                if (cachedBox == null)
                {
                    cachedBox = OrientedBox.Empty;
                    IPlane plane = CurrentContext.SketchingPlane;
                    if (plane != null)
                    {
                        IFrame frame = plane.Frame.CreateTransformedCopy(addedRotationMatrix);
                        foreach (IEvaluation obj in Objects)
                        {
                            OrientedBox box = OrientedBox.Empty;
                            // Objects that have extreme points get an exact box along the frame
                            // axes. Other datums use the bounding boxes of their bounded children,
                            // measured in frame coordinates. Anything else uses its selection box,
                            // mapped into the frame.
                            if (obj is IHasExtremePoints extremes && OrientedBox.TryGetExactOrientedBox(extremes, null, frame.DirX, frame.DirY, frame.DirZ, out box))
                                cachedBox += box;
                            else
                            {
                                IDatum datum = obj as IDatum;
                                if (datum != null)
                                {
                                    foreach (IEvaluation child in datum.GetChildren<IEvaluation>())
                                    {
                                        IBounded bounded = child as IBounded;
                                        if (bounded != null)
                                            box += new OrientedBox(bounded.GetBoundingBox(Matrix.CreateTransformToFrame(frame)), frame);
                                    }
                                }
                                else
                                {
                                    box = OrientedBox.GetSelectionBox(CurrentContext, obj, null, false);
                                    box = new OrientedBox(Matrix.CreateTransformToFrame(frame).Inverse * box.Box, frame);
                                }
                                cachedBox += box;
                            }
                        }
                    }
                }

                OrientedBox result = cachedBox;
                // The added scale is applied to the box's Min and Max about the box centre, along
                // the global X and Y directions. For example, a scale of (2,1,1) doubles the X
                // extent while the centre stays fixed.
                if (HasAdditionalBoxScale)
                {
                    NonUniformScale nus = new NonUniformScale(new Frame(result.Box.Center, Direction.DirX, Direction.DirY), AdditionalBoxScale);
                    result = new OrientedBox(new Box(new Point3D[] { nus * result.Box.Min, nus * result.Box.Max }), result.Frame);
                }

                return result;
            }
        }

        /// <summary>
        /// The pixel margin is left out while an added scale is present, so the border follows the
        /// scaled box exactly.
        /// </summary>
        public OrientedBox InflatedBox { get { return HasAdditionalBoxScale ? Box : Box.Inflate(Inflation); } }

        /// <summary>
        /// Each of these two properties returns the first child of its handle type, or null if
        /// there is none.
        /// </summary>
        public MoveResizeBoxAnchorHandle AnchorHandle { get { foreach (UIObject obj in UIObjects) { MoveResizeBoxAnchorHandle handle = obj as MoveResizeBoxAnchorHandle; if (handle != null) return handle; } return null; } }
        public MoveResizeBoxRotateHandle RotateHandle { get { foreach (UIObject obj in UIObjects) { MoveResizeBoxRotateHandle handle = obj as MoveResizeBoxRotateHandle; if (handle != null) return handle; } return null; } }

        /// <summary>
        /// Returns an empty collection for an empty box. Otherwise it projects every corner onto
        /// the plane and keeps only points not already in the list, which folds corners that
        /// project onto the same point.
        /// </summary>
        public ICollection<Point3D> GetPlaneCorners(IPlane plane)
        {
            OrientedBox box = InflatedBox;
            if (box.IsEmpty || box.Box.IsEmpty)
                return EmptyCollection<Point3D>.Default;

            List<Point3D> res = new List<Point3D>();
            foreach (Point3D corner in box.Corners)
            {
                Point3D point = plane.ProjectPoint(corner).Point;
                if (!res.Contains(point))
                    res.Add(point);
            }

            // The points are sorted by their angle around the box centre, measured with Atan2 in
            // the box frame's X/Y axes, from −π to π. This gives the corners in order around the
            // outline.
            res.Sort(delegate(Point3D a, Point3D b)
            {
                double angleA = Math.Atan2(Vector.Dot(box.Frame.DirY, (a - box.Center).Direction), Vector.Dot(box.Frame.DirX, (a - box.Center).Direction));
                double angleB = Math.Atan2(Vector.Dot(box.Frame.DirY, (b - box.Center).Direction), Vector.Dot(box.Frame.DirX, (b - box.Center).Direction));
                return angleA.CompareTo(angleB);
            });

            return res;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled && Objects.Count > 0 && !Box.IsEmpty; }
            set
            {
                base.IsEnabled = value;
            }
        }

        public bool ReorientBox
        {
            get
            {
                ScaleBoxTool tool = Window.ActiveTool as ScaleBoxTool;
                return tool != null && tool.ReorientBox;
            }
        }

        public bool FixAspectRatio
        {
            get
            {
                if (ModifierKeyHelper.IsPressed(Keys.Shift))
                    return true;

                ScaleBoxTool tool = Window.ActiveTool as ScaleBoxTool;
                return tool != null && tool.FixAspectRatio;
            }
        }

        Point3D[] BorderPolyline
        {
            get
            {
                // With a sketching plane, the first sorted plane corners fill the array, and slot
                // 4 repeats the first corner so the outline is closed. With no plane, the box's
                // own edge polyline is used instead.
                if (CurrentContext.SketchingPlane != null)
                {
                    Point3D[] border = new Point3D[5];
                    int count = 0;
                    foreach (Point3D point in GetPlaneCorners(CurrentContext.SketchingPlane))
                    {
                        border[count++] = point;
                        if (count >= border.Length) break;
                    }

                    if (count == 0) return EmptyArray<Point3D>.Default;

                    border[4] = border[0];
                    return border;
                }
                else
                {
                    OrientedBox box = InflatedBox;
                    if (box.IsEmpty || box.Box.IsEmpty)
                        return new Point3D[0];
                    else
                    {
                        Point3D[] border = new Point3D[box.EdgePolyline.Count];
                        box.EdgePolyline.CopyTo(border, 0);
                        return border;
                    }
                }
            }
        }

        protected override MouseOperation SupportedMouseOperations { get { return MouseOperation.Translate; } }

        /// <summary>
        /// Without a sketching plane no cursor point can be found, so mouse translation cannot
        /// start.
        /// </summary>
        protected override bool TryConvertCursorRay(ILine ray, out Point3D point)
        {
            IPlane plane = CurrentContext.SketchingPlane;
            if (plane == null)
                return TryGetHelper.Failed(out point);

            return plane.TryGetPointInPlane(ray, out point);
        }

        /// <summary>
        /// Passes the whole offset from the start point to Translate.
        /// </summary>
        protected override void Move(Point3D startPoint, Point3D dragPoint, bool complete)
        {
            Translate(dragPoint - startPoint, complete);
        }

        /// <summary>
        /// A sketch curve that belongs to a face is replaced by that face, so the face is
        /// transformed in place of the curve. All other objects are passed through unchanged.
        /// </summary>
        public ICollection<IEvaluation> GetObjectsForTransform()
        {
            List<IEvaluation> objs = new List<IEvaluation>();
            foreach (IEvaluation eval in Objects)
            {
                ISketchCurve curve = eval as ISketchCurve;

                if (curve != null)
                {
                    INominalFace face = SectionHelper.GetFace(curve);
                    if (face != null)
                    {
                        objs.Add(face);
                        continue;
                    }
                }

                objs.Add(eval);
            }
            return objs;
        }

        /// <summary>
        /// Aborts a TransformCommand that is still pending from a drag that did not complete, then
        /// lets the base class end the operation.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            if (Session.Current.CurrentCommand is TransformCommand)
                Session.Current.AbortCommand(false, false);

            return base.AbortMouseOperation();
        }

        /// <summary>
        /// A hit needs the cursor ray to select the border polyline. The hit's distance is the
        /// parameter of the hit point projected onto the ray.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            Point3D point;
            if (CursorRay.IsSelectPolyline(cursorRay, BorderPolyline, out point))
                return new SelectionHit(this, point, cursorRay.Ray.ProjectPoint(point).Param);
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Point3D[] pts = BorderPolyline;
            if (pts.Length < 2)
                return false;

            if (highLight)
                render.DrawLine(pts, LineAppearance.NoteBorderSelected);
            else
                render.DrawLine(pts, LineAppearance.NoteBorder);

            return true;
        }

        /// <summary>
        /// Returns 1 against hits on this box's own child UI objects and 0 against anything else.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            if (other.Target is UIObject && this == ((UIObject)other.Target).Parent)
                return 1;

            return 0;
        }

        /// <summary>
        /// Does nothing in ReorientBox mode, because only the box's orientation is being edited
        /// there.
        /// </summary>
        public void Translate(Vector translation, bool complete)
        {
            if (ReorientBox)
                return;

            Matrix transform = Matrix.CreateTranslation(translation);

            var newSelection = new List<IEvaluation>();
            // The first option is the Control key state at the moment of the call.
            TransformCommandOptions options = new TransformCommandOptions(ModifierKeyHelper.IsPressed(Keys.Control), false, true, CurrentContext.ModificationOptions);
            // The command is applied on each call but is only committed when complete is true.
            // Then any new selection filled in by the command replaces the current selection.
            Session.Current.ApplyCommand(new TransformCommand(Window, Window.RootContext, GetObjectsForTransform(), transform, newSelection, options));

            // Keeps the anchor handle in the same position relative to the objects being moved.
            if (AnchorHandle != null)
                AnchorHandle.UpdateLocationWhenMovingObjects(transform);
                
            if (complete)
            {
                Session.Current.CompleteCommand(false, false);
                if (newSelection.Count > 0)
                    CurrentContext.Selection = newSelection;
            }
        }

        public void Rotate(ILine axis, double angle, bool complete)
        {
            Matrix transform = Matrix.CreateRotationAboutAxis(axis, angle);
            List<IEvaluation> newSelection = new List<IEvaluation>();

            // In ReorientBox mode, only the added rotation changes, through an undoable UI state
            // action. Otherwise the objects are transformed, an undo step from the old rotation to
            // the new one is recorded, and the added rotation is then composed with the same
            // transform so the box turns with them.
            if (ReorientBox)
            {
                UIStateChangeHelper.ApplyUIStateUndoAction<AddedRotation>(this, () => AddedRotationMatrix *= transform);
            }
            else
            {
                TransformCommandOptions options = new TransformCommandOptions(ModifierKeyHelper.IsPressed(Keys.Control), false, true, CurrentContext.ModificationOptions);
                Session.Current.ApplyCommand(new TransformCommand(Window, Window.RootContext, GetObjectsForTransform(), transform, newSelection, options));
                UIStateChangeHelper.AddUIStateUndoAction<AddedRotation>(this, ((IUndoableState<AddedRotation>)this).GetState(), new AddedRotation(AddedRotationMatrix * transform));
                AddedRotationMatrix *= transform;
            }

            if (complete)
            {
                Session.Current.CompleteCommand(false, false);
                if (newSelection.Count > 0)
                    CurrentContext.Selection = newSelection;
            }

            // Only reorienting clears the cache here. In the other branch, the box's frame has
            // already turned through AddedRotationMatrix.
            if (ReorientBox)
                Invalidate();
        }

        public void Scale(NonUniformScale scale, bool complete)
        {
            // With a fixed aspect ratio, X and Y get one shared factor and Z stays 1. For
            // (0.5,1.5,1), 1/min is 2, which is above max (1.5), so the shrink wins and the scale
            // becomes (0.5,0.5,1). For (0.8,2,1), 1/min is 1.25, which is below 2, so it becomes
            // (2,2,1). When the two are equal, the call does nothing.
            if (FixAspectRatio)
            {
                double max = Math.Max(scale.Scale.X, Math.Max(scale.Scale.Y, scale.Scale.Z));
                double min = Math.Min(scale.Scale.X, Math.Min(scale.Scale.Y, scale.Scale.Z));
                if (Accuracy.CompareDoubles(1 / min, max) > 0)
                {
                    scale = new NonUniformScale(scale.Frame, new Vector(min, min, 1));
                }
                else if (Accuracy.CompareDoubles(1 / min, max) < 0)
                {
                    scale = new NonUniformScale(scale.Frame, new Vector(max, max, 1));
                }
                else
                {
                    return;
                }
            }

            // A zero factor on any axis would flatten the box or the objects, so the call returns
            // without doing anything.
            if (Accuracy.EqualDoubles(scale.Scale.X, 0) || Accuracy.EqualDoubles(scale.Scale.Y, 0) || Accuracy.EqualDoubles(scale.Scale.Z, 0))
                return;

            // In ReorientBox mode, the factors are multiplied into the added scale axis by axis,
            // and the objects stay unchanged. Otherwise a ScaleCommand is applied to Objects as
            // they are, not to GetObjectsForTransform.
            if (ReorientBox)
            {
                Vector userScale = scale.Scale;
                UIStateChangeHelper.ApplyUIStateUndoAction<AddedScale>(this, () => AdditionalBoxScale = new Vector(AdditionalBoxScale.X * userScale.X, AdditionalBoxScale.Y * userScale.Y, AdditionalBoxScale.Z * userScale.Z));
            }
            else
            {
                Session.Current.ApplyCommand(new ScaleCommand(Window, CurrentContext, Objects, scale, false, null));
            }

            if (complete)
                Session.Current.CompleteCommand(false, false);

            if (ReorientBox)
                Invalidate();
        }
    }
}
