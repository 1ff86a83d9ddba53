/*
 * Represents a PolylinesPMI as seen through a transform instance. Original and Master are narrowed
 * to IPolylinesPMI, and each configuration member forwards to Master, so every occurrence of one
 * master reads that master's data and cached polyline arrays.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    public class PolylinesPMIOcc : AnnotationOcc, IPolylinesPMIOcc
    {
        public PolylinesPMIOcc(ITransformInstance instance, IPolylinesPMI original)
            : base(instance, original)
        {
        }

        #region IOccurrence Members

        public new IPolylinesPMI Original
        {
            get { return (IPolylinesPMI)base.Original; }
        }

        public new IPolylinesPMI Master
        {
            get { return (IPolylinesPMI)base.Master; }
        }

        #endregion IOccurrence Members

        #region IHasMoniker<IPolylinesPMI> Members

        public IMoniker<IPolylinesPMI> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPolylinesPMI>(sourceContext);
        }

        public new IMoniker<IPolylinesPMI> Moniker
        {
            get { return GetMoniker<IPolylinesPMI>(Context); }
        }

        #endregion

        #region IHasDefinition<IPolylinesPMIDef> implementation

        public new IPolylinesPMIDef Definition
        {
            get { return (IPolylinesPMIDef)base.Definition; }
        }

        #endregion IHasDefinition<IPolylinesPMIDef> implementation

        #region IOccurrence implementation

        /// <summary>
        /// Occurrences can nest: the new occurrence wraps this one rather than the master, and the
        /// instance must be an ITransformInstance or the cast throws.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PolylinesPMIOcc((ITransformInstance)instance, this);
        }

        #endregion IOccurrence implementation

        /// <summary>
        /// Exposes this object typed as its own interface.
        /// </summary>
        protected IPolylinesPMIOcc IPolylinesPMIOcc { get { return this; } }

        #region IPolylinesPMIConfig Members

        public string Name
        {
            get { return this.Master.Name; }
        }

        /// <summary>
        /// Read-only here; changing the polylines goes through the master, whose setter clears its
        /// caches.
        /// </summary>
        public List<List<Point3D>> Polylines
        {
            get { return this.Master.Polylines; }
        }

        public List<List<Point3D[]>> CollectionOfPolylines
        {
            get { return this.Master.CollectionOfPolylines; }
        }

        public Dictionary<string, byte[]> SavedAttributes
        {
            get { return this.Master.SavedAttributes; }
        } 

        #endregion
    }
}
