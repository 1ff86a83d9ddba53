/*
 * Presents a vertex displacement aspect as seen through a transform instance. Each displacement
 * property and flag is forwarded to Master rather than Original, so occurrences of one master read
 * the same data, and flag setters change the master's state. The parent cannot be reassigned.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public class VertexDisplacementAspectOcc : Occurrence, IVertexDisplacementAspectOcc
    {
        public VertexDisplacementAspectOcc(ITransformInstance instance, IVertexDisplacementAspect original)
          : base((IInstance)instance, (IEvaluation)original)
        {
        }

        public IVertexDisplacementAspect Original => (IVertexDisplacementAspect)base.Original;

        public IVertexDisplacementAspect Master => (IVertexDisplacementAspect)base.Master;

        public IMoniker<IVertexDisplacementAspect> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IVertexDisplacementAspect>(sourceContext);
        }

        public IMoniker<IVertexDisplacementAspect> Moniker => GetMoniker<IVertexDisplacementAspect>(Context);

        public new IVertexDisplacementAspectDef Definition => (IVertexDisplacementAspectDef)base.Definition;

        public new INominalBody Parent
        {
            get
            {
                // The base parent is cast to INominalBody, so any other parent type makes reads
                // throw InvalidCastException.
                return (INominalBody)base.Parent;
            }
            set
            {
                // Setting is never allowed here.
                throw Occurrence.ErrorNotSupported;
            }
        }

        public Vector[] DisplacementArray
        {
            get
            {
                return this.Master.DisplacementArray;
            }
        }

        public Point3D[] DisplacementLocationArray
        {
            get
            {
                return this.Master.DisplacementLocationArray;
            }
        }

        public bool DisplacementInfoExists
        {
            get
            {
                return this.Master.DisplacementInfoExists;
            }
        }

        public ConnectedMesh ConnectedMeshData
        {
            get
            {
                return this.Master.ConnectedMeshData;
            }
        }

        public bool IsDirty
        {
            get
            {
                return this.Master.IsDirty;
            }
            set
            {
                // Writing through an occurrence changes the master's flag, which other occurrences
                // of that master then also read.
                this.Master.IsDirty = value;
            }
        }

        public bool IsMeshVertexDisplacement
        {
            get
            {
                return this.Master.IsMeshVertexDisplacement;
            }
            set
            {
                this.Master.IsMeshVertexDisplacement = value;
            }
        }

        /// <summary>
        /// Passes this occurrence itself, not its master, as the original of the new occurrence;
        /// non-transform instances make the cast throw.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new VertexDisplacementAspectOcc((ITransformInstance)instance, this);
        }
    }
}
