/*
 * Represents a datum section sketch as seen through one transform instance. Its geometry comes
 * from the master and is moved by the instance transform, while display settings are read from and
 * written to the master itself. Original and Master come from the base occurrence and are only
 * cast here. The datum is looked up as the occurrence of the original's datum, and monikers
 * resolve against either this occurrence's own context or one the caller supplies.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    class DatumSectionSketchOcc : SectionSketchOcc, IDatumSectionSketchOcc
    {
        public DatumSectionSketchOcc(ITransformInstance instance, IDatumSectionSketch original)
            : base(instance, original) { }

        /// <summary>
        /// Adds a further level of nesting: the new occurrence takes this occurrence as its
        /// original, and the cast throws InvalidCastException if the instance is not an
        /// ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumSectionSketchOcc((ITransformInstance)instance, this);
        }

        public IMoniker<IDatumSectionSketch> Moniker
        {
            get
            {
                return this.GetMoniker<IDatumSectionSketch>(this.Context);
            }
        }

        public IMoniker<IDatumSectionSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumSectionSketch>(sourceContext);
        }

        public new IDatumSectionSketch Original
        {
            get
            {
                return (IDatumSectionSketch)base.Original;
            }
        }

        public new IDatumSectionSketch Master
        {
            get
            {
                return (IDatumSectionSketch)base.Master;
            }
        }

        /// <summary>
        /// Maps the original's datum into this occurrence's instance rather than handing back the
        /// original's datum object.
        /// </summary>
        public IDatum Datum
        {
            get
            {
                return base.GetOccurrence<IDatum>(this.Original.Datum);
            }
        }

        /// <summary>
        /// Starts from the master's plane, not the original's, because TransformFromMaster carries
        /// it all the way from the master to here.
        /// </summary>
        public override IPlane SlicerPlane
        {
            get
            {
                return ((ISectionSketch)this.Master).SlicerPlane.CreateTransformedCopy(base.TransformFromMaster);
            }
        }

        public System.Collections.Generic.IList<IInstance> PathBelowDatum
        {
            get
            {
                return this.Original.PathBelowDatum;
            }
        }

        /// <summary>
        /// Items of the base result that are not IDatumSectionCurve are dropped, and each call
        /// builds a new list.
        /// </summary>
        ICollection<IDatumSectionCurve> IDatumSectionSketch.GetSectionCurves(INominalFace face)
        {
            // As DatumSectionSketch: the section curves that are datum section curves.
            return this.GetSectionCurves(face).OfType<IDatumSectionCurve>().ToList();
        }

        /// <summary>
        /// Setting this on an occurrence changes the master's layer, not a value stored on the
        /// occurrence; IsLocked, LineStyle and LineWeight behave the same way.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                return ((IHasLayer)this.Master).Layer;
            }
            set
            {
                ((IHasLayer)this.Master).Layer = value;
            }
        }

        public bool IsLayerReadOnly
        {
            get
            {
                return ((IHasLayer)this.Master).IsLayerReadOnly;
            }
        }

        public bool IsLocked
        {
            get
            {
                return ((IHasLayer)this.Master).IsLocked;
            }
            set
            {
                ((IHasLayer)this.Master).IsLocked = value;
            }
        }

        public ILineStyle LineStyle
        {
            get
            {
                return ((IHasLayer)this.Master).LineStyle;
            }
            set
            {
                ((IHasLayer)this.Master).LineStyle = value;
            }
        }

        public LineWeight LineWeight
        {
            get
            {
                return ((IHasLayer)this.Master).LineWeight;
            }
            set
            {
                ((IHasLayer)this.Master).LineWeight = value;
            }
        }
    }
}
