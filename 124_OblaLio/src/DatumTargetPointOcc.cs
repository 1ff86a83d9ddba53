/*
 * Represents a datum target point as it appears through a transform instance. Its scalar settings
 * (hatch, radius, width, height, point type, trim flag) read and write straight through to the
 * master, so a change made through any occurrence changes the master itself. Geometric queries ask
 * the master first and then map the result by TransformFromMaster into this occurrence's space.
 * When the master reports failure, false is returned and the out values come back from the master
 * unchanged. Moniker members resolve through GetMoniker, using either this object's own context or
 * a caller-supplied one.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    internal class DatumTargetPointOcc : DatumTargetOcc, IDatumTargetPointOcc, IDatumTargetPoint, IDatumTarget, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumTarget>, IHasName, IHasLayer, IHasVisibility, IHasLocking, IHasMasterColor, IHasColor, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, IBounded, ITransformable, IDeleteParent, IHasMoniker<IDatumTargetPoint>, IOccurrence<IDatumTargetPoint>, IOccurrence, IHasMoniker<IOccurrence>
    {
        /// <summary>
        /// The original is handed to the base as IDatumTarget, and Original later casts it back to
        /// IDatumTargetPoint. That cast holds because this constructor only accepts an
        /// IDatumTargetPoint.
        /// </summary>
        public DatumTargetPointOcc(ITransformInstance instance, IDatumTargetPoint original)
            : base(instance, (IDatumTarget)original)
        {
        }

        /// <summary>
        /// This setter, like the other scalar setters here, writes to the master rather than
        /// storing a value per occurrence.
        /// </summary>
        public double HatchSpacing
        {
            get
            {
                return this.Master.HatchSpacing;
            }
            set
            {
                this.Master.HatchSpacing = value;
            }
        }

        public double HatchAngle
        {
            get
            {
                return this.Master.HatchAngle;
            }
            set
            {
                this.Master.HatchAngle = value;
            }
        }

        /// <summary>
        /// Hides the base Master with a typed view so the pass-through properties and Try methods
        /// can reach point-specific members without casting each time.
        /// </summary>
        public new IDatumTargetPoint Master
        {
            get
            {
                return (IDatumTargetPoint)base.Master;
            }
        }

        public new IDatumTargetPoint Original
        {
            get
            {
                return (IDatumTargetPoint)base.Original;
            }
        }

        /// <summary>
        /// The new occurrence takes this occurrence as its original, so occurrences can be nested
        /// one instance deeper.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new DatumTargetPointOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Both IHasMoniker&lt;IDatumTargetPoint&gt; and IDatumTargetPoint declare the same moniker
        /// pair, and both resolve the same way. Moniker uses this object's own Context, while
        /// GetTargetMoniker uses the context the caller passes in.
        /// </summary>
        IMoniker<IDatumTargetPoint> IHasMoniker<IDatumTargetPoint>.Moniker
        {
            get
            {
                return this.GetMoniker<IDatumTargetPoint>(this.Context);
            }
        }

        IMoniker<IDatumTargetPoint> IHasMoniker<IDatumTargetPoint>.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumTargetPoint>(sourceContext);
        }

        IMoniker<IDatumTargetPoint> IDatumTargetPoint.Moniker
        {
            get
            {
                return this.GetMoniker<IDatumTargetPoint>(this.Context);
            }
        }

        IMoniker<IDatumTargetPoint> IDatumTargetPoint.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumTargetPoint>(sourceContext);
        }

        public IDatumTargetPointDef Definition
        {
            get
            {
                return (IDatumTargetPointDef)null;
            }
        }

        public bool TrimAreaToSurface
        {
            get
            {
                return this.Master.TrimAreaToSurface;
            }
            set
            {
                this.Master.TrimAreaToSurface = value;
            }
        }

        /// <summary>
        /// CreateTransformedCopy produces a new circle, so the master's circle is not moved when
        /// the occurrence's circle is returned.
        /// </summary>
        public bool TryGetPointCircle(out ICircle circle)
        {
            if (this.Master.TryGetPointCircle(out circle))
            {
                circle = circle.CreateTransformedCopy(this.TransformFromMaster);
                return true;
            }
            return false;
        }

        public bool TryGetRectangle(
          out Point3D upLeft,
          out Point3D upRight,
          out Point3D bottomLeft,
          out Point3D bottomRight)
        {
            // The transform is fetched once and applied to all four corners. This keeps the
            // rectangle consistent even though each corner is mapped separately.
            if (this.Master.TryGetRectangle(out upLeft, out upRight, out bottomLeft, out bottomRight))
            {
                Matrix transformFromMaster = this.TransformFromMaster;
                upLeft = transformFromMaster * upLeft;
                upRight = transformFromMaster * upRight;
                bottomLeft = transformFromMaster * bottomLeft;
                bottomRight = transformFromMaster * bottomRight;
                return true;
            }
            return false;
        }

        public bool TryGetRectangleSide(RectangleSide side, out Point3D[] segment)
        {
            if (this.Master.TryGetRectangleSide(side, out segment))
            {
                Matrix transformFromMaster = this.TransformFromMaster;
                // A fresh two-element array is built instead of writing into the array the master
                // returned. Only the first two points of the master's segment are carried over.
                segment = new Point3D[2]
                {
          transformFromMaster* segment[0],
          transformFromMaster * segment[1]
                };
                return true;
            }
            return false;
        }

        /// <summary>
        /// Choosing a point type here changes it on the master, which decides whether
        /// TryGetPointCircle or the rectangle queries succeed.
        /// </summary>
        public DatumTargetPointType DatumTargetPointType
        {
            get
            {
                return this.Master.DatumTargetPointType;
            }
            set
            {
                this.Master.DatumTargetPointType = value;
            }
        }

        public double Radius
        {
            get
            {
                return this.Master.Radius;
            }
            set
            {
                this.Master.Radius = value;
            }
        }

        public double Width
        {
            get
            {
                return this.Master.Width;
            }
            set
            {
                this.Master.Width = value;
            }
        }

        public double Height
        {
            get
            {
                return this.Master.Height;
            }
            set
            {
                this.Master.Height = value;
            }
        }


    }
}
