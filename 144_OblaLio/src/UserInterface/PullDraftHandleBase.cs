/*
 * Provides a rotating drag handle that measures a draft angle about the axis of a reference
 * circle, which subclasses supply through HandleRefCircle. The first time that circle is set, a
 * single angle dimension is attached, and values typed into it return through
 * HandleUIDimensionSetValue to GoToValueInDrag. On mouse down the handle asks DraftFacesCommand
 * for the draft already on the reference face and stores it as InitialDraftAngle. Value and the
 * dimension's target point add that offset, while GoToValueInDrag subtracts it, so the track
 * itself stays relative. HandleRefCircle must be set before the handle renders, tracks or gets a
 * mouse down, because those members read its circle directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;

using IModelerFace = OblaLio.Modeler.IFace;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for pull tools that can draft a face.
    /// </summary>
    internal abstract partial class PullDraftHandleBase : TrackTransformHandle
    {
        // Needed for DraftFaces command
        internal INominalFace angleRefNomFace;

        /// <summary>
        /// Its origin, axis and DirX set the rotation centre, the drawn arc and the zero of the
        /// angle; it is null until a subclass assigns it, and IsInitialized tests exactly that.
        /// </summary>
        private PullDraftHandleReference handleRefCircle;
        /// <summary>
        /// Draft found on the face at mouse down, in radians; it turns the relative track value
        /// into the absolute angle shown to the user.
        /// </summary>
        private double initalDraftAngle;
        /// <summary>
        /// Built once, on the first non-null assignment of HandleRefCircle, and kept when the
        /// circle is later reassigned.
        /// </summary>
        private DraftHandleDimension dimension;

        protected PullDraftHandleBase(IInteractionWindow window, INominalFace angleRefNomFace)
            : base(window, Point3D.Origin)
        {
            this.angleRefNomFace = angleRefNomFace;
        }

        protected PullDraftHandleReference HandleRefCircle
        {
            get { return handleRefCircle; }
            set
            {
                handleRefCircle = value;
                // The dimension's constructor reads HandleRefCircle, so it can only be built after
                // the field is stored; a later circle does not rebuild it.
                if (dimension == null && value != null)
                    Add(dimension = new DraftHandleDimension(this));
            }
        }

        protected bool IsInitialized
        {
            get { return handleRefCircle != null; }
        }

        public override ValueInfo<double> DimensionType
        {
            // A new instance on each read; its TryParse rejects any magnitude beyond a right
            // angle.
            get { return new DraftAngleValueInfo(); }
        }

        public double InitialDraftAngle
        {
            get { return initalDraftAngle; }
            set { initalDraftAngle = value; }
        }

        public Direction DraftReferenceDirection
        {
            get { return handleRefCircle.Circle.DirX; }
        }

        protected override bool SuppressHandleSelection(bool isPrimaryView)
        {
            return LegacyBehavior.IsLegacy(1.18);
        }

        protected INominalFace NomFace
        {
            get { return angleRefNomFace; }
        }

        public ILine Axis
        {
            get { return handleRefCircle.Circle.Axis; }
        }

        private class DraftAngleValueInfo : AngleValueInfo
        {
            public override bool TryParse(string valueString, IUnits units, out double value)
            {
                if (!base.TryParse(valueString, units, out value))
                    return false;

                // Allow angle to be from 90 to -90
                if (Math.Abs(value) > Math.PI / 2)
                    return false;

                return true;
            }
        }

        public override void MouseDown(ILine cursorRay)
        {
            base.MouseDown(cursorRay);

            double angle;
            // Look for any initial angle of the selected face
            if (angleRefNomFace != null && !angleRefNomFace.IsDeleted && TryGetInitialDraftAngle(angleRefNomFace, this.DraftReferenceDirection, handleRefCircle.Circle, out angle))
            {
                InitialDraftAngle = angle;
            }
        }

        protected abstract void DrawDraftReferences(IGraphics graphics);

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            double radius = PullToolHelper.CalcRadius(render, render.PixelSize);

            DrawDraftReferences(render);

            Color color = PullToolHelper.GetHandleColor(IsDragging, highLight);
            // Negating DirX mirrors the circle, so its parameter zero lands where the reference
            // circle's parameter pi lies, which is the start point the dimension measures from.
            ICircle circle = new OblaLio.Geometry.Circle(handleRefCircle.Circle.Origin, -handleRefCircle.Circle.DirX, handleRefCircle.Circle.DirY, radius);
            PullToolHelper.DrawDraftArrow(render, pixelSize, Transformation, circle, color, 0.2 * Math.PI, IsEffectivelyLocked);
            return false;
        }

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            double radius = PullToolHelper.CalcRadius(render, pixelSize);
            // When the radius is too small to matter, the base hit chain is returned and the
            // reference circle is left unchanged.
            if (UIAccuracy.BelowLinearThreshold(radius))
                return base.GetLineChain(render, pixelSize, scale, out hitRadius);

            // Resizing the circle changes Track, so SetTrack is called again to keep the drag
            // track matched to the arc being returned.
            handleRefCircle.SetRadius(radius);

            SetTrack(Track, true);

            hitRadius = null;
            return PullToolHelper.GetArc(handleRefCircle.Circle.Origin, handleRefCircle.Circle.DirZ, radius, Transformation);
        }

        protected override double Value
        {
            // Example: with 0.1 rad of draft already on the face and a drag of 0.2 rad, Value
            // reports 0.3 rad.
            get { return base.Value + initalDraftAngle; }
        }

        public override void GoToValueInDrag(double value)
        {
            // This is the inverse of Value: asking for 0.3 rad with InitialDraftAngle 0.1 moves
            // the track 0.2 rad from its start.
            GoToRelativeValue(value - initalDraftAngle);
        }

        public override void SetLocationFromValue(double value)
        {
            // StartValue is reset to zero before the base call, so no earlier drag start is
            // carried into the new location.
            StartValue = 0;
            base.SetLocationFromValue(value);
        }

        protected static bool TryGetInitialDraftAngle(INominalFace nomFace, Direction refDir, ICircle refHandlerCircle, out double angle)
        {
            // The out value is zero on every path that returns false here.
            angle = 0;
            // Find the initial angle already applied to the face
            if (nomFace == null || nomFace.IsDeleted) return false;
            // The cast assumes that every nominal face passed in is also an IDesignFace.
            IModelerFace modelerFace = ((IDesignFace)nomFace).ModelerFace;
            Point3D pOrigin = refHandlerCircle.Origin;
            Direction pY = refHandlerCircle.Direction;
            // The circle's origin and normal describe the handle plane to DraftFacesCommand, which
            // does the actual measurement.
            return DraftFacesCommand.TryGetInitialDraftAngle(modelerFace, pOrigin, pY, refDir, out angle);
        }

        public override ITrimmedCurve Track
        {
            // A new trimmed curve over the whole reference circle is created on each read.
            get { return TrimmedCurve.Create(handleRefCircle.Circle); }
        }

        private partial class DraftHandleDimension : HandleUIDimension
        {
            /// <summary>
            /// A draft angle about the axis of the handle's reference circle, measured from the
            /// circle's point at parameter pi (where the target starts).
            /// </summary>
            public DraftHandleDimension(PullDraftHandleBase parent)
                : base(parent,
                      new AngleUIDimensionGeometry(
                          parent.HandleRefCircle.Circle.Origin,
                          (parent.HandleRefCircle.Circle.Evaluate(Math.PI).Point - parent.HandleRefCircle.Circle.Origin).Direction,
                          false, false, false, parent.HandleRefCircle.Circle.Axis.Direction),
                      parent.DimensionType, false)
            {
            }

            public override Point3D TargetPoint
            {
                get
                {
                    // Rotates the circle's parameter-pi point by the drag plus the initial draft,
                    // matching Value; a 0.2 rad drag on 0.1 rad of draft puts the target 0.3 rad
                    // from the start direction.
                    Matrix matrix = Matrix.CreateRotationAboutAxis(Parent.HandleRefCircle.Circle.Axis, Parent.DragValue + Parent.InitialDraftAngle);
                    return matrix * Parent.Track.Evaluate(Math.PI).Point;
                }
            }

            public PullDraftHandleBase Parent
            {
                get { return (PullDraftHandleBase)base.Parent; }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    this.SetValue -= this.DimensionSetValue;
                
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Searches the child UI objects, so the result stays null until HandleRefCircle has been
        /// set.
        /// </summary>
        public override HandleUIDimension RulerDimension => UIObjects.OfType<DraftHandleDimension>().FirstOrDefault();

        public override void HandleUIDimensionSetValue(HandleUIDimension dimension, UIDimension.DimensionChangedEventArgs e)
        {
            // The typed value is absolute, so GoToValueInDrag takes away the initial draft before
            // moving.
            GoToValueInDrag(e.NewValue);
        }

    }
}
