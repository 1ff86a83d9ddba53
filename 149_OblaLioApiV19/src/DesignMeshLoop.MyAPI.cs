using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.Numeric;
using Point=OblaLio.Api.V19.Geometry.Point;
using OblaLio.Scripting;
using OblaLio.Geometry;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Design Mesh Loop
    /// </summary>
    public class DesignMeshLoop : DesignMeshItem, IDesignMeshLoop
    {
        /// <summary>
        /// Wraps a mesh point as a loop; instances are normally made through Wrap or the Creator
        /// below so the base class can map between wrapper and subject.
        /// </summary>
        internal DesignMeshLoop(IMeshPoint subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Resolves the underlying mesh point on each access instead of caching it, going through
        /// the same Unwrap path used for arguments.
        /// </summary>
        private IMeshPoint Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// The cast assumes the base registry hands back a DesignMeshLoop for this subject; a
        /// different wrapper type would throw InvalidCastException.
        /// </summary>
        internal static DesignMeshLoop Wrap(IMeshPoint subject)
        {
            return (DesignMeshLoop)DesignMeshItem.Wrap(subject);
        }

        internal static ICollection<DesignMeshLoop> Wrap(ICollection<IMeshPoint> subjects)
        {
            // Copies into a new array, so later changes to the source collection are not reflected
            // in the result.
            return CollectionHelper.ToArray<IMeshPoint, DesignMeshLoop>(subjects, new Converter<IMeshPoint, DesignMeshLoop>(Wrap));
        }

        internal static IList<DesignMeshLoop> Wrap(IList<IMeshPoint> subjects)
        {
            // The list is passed on as a collection; the result is an array, which also satisfies
            // IList, in the same order.
            return CollectionHelper.ToArray<IMeshPoint, DesignMeshLoop>((ICollection<IMeshPoint>)subjects, new Converter<IMeshPoint, DesignMeshLoop>(Wrap));
        }

        internal static IMeshPoint Unwrap(string argName, DesignMeshLoop wrapper)
        {
            return DesignMeshItem.Unwrap(argName, (DesignMeshItem)wrapper);
        }

        internal static ICollection<IMeshPoint> Unwrap(string argName, ICollection<DesignMeshLoop> wrappers)
        {
            // Each element is unwrapped with the same argument name, so any error raised reports
            // the collection parameter rather than an index.
            return CollectionHelper.ToArray<DesignMeshLoop, IMeshPoint>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IMeshPoint> Unwrap(string argName, IList<DesignMeshLoop> wrappers)
        {
            return CollectionHelper.ToArray<DesignMeshLoop, IMeshPoint>((ICollection<DesignMeshLoop>)wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Gets the moniker of this mesh loop.
        /// </summary>
        public Moniker<DesignMeshLoop> Moniker
        {
            get { return Moniker<DesignMeshLoop>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// Gets the obstensible value type, based on any current context.
        /// </summary>
        Moniker<IDesignMeshLoop> IDesignMeshLoop.Moniker
        {
            get { return Moniker<IDesignMeshLoop>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// Gets the master object
        /// </summary>
        DesignMeshLoop IDesignMeshLoop.Master
        {
            // A loop has no separate master, so it is its own master.
            get { return this; }
        }

        /// <summary>
        /// Gets the if this is an original it will be null.  Otherwise it is the original that this occurrence
        /// was generated from.
        /// </summary>
        IDesignMeshLoop IDesignMeshLoop.Original
        {
            // This type always represents an original, never an occurrence, so Original is always
            // null.
            get { return null; }
        }

        /// <summary>
        /// Gets an element in the collection based on type of GetOccurrenceArg
        /// </summary>
        /// <param name="instancePath"></param>
        /// <returns></returns>
        public new IDesignMeshLoop GetOccurrence(IList<Instance> instancePath)
        {
            // The casts rely on the base returning a wrapper that implements IDesignMeshLoop for a
            // loop subject.
            return (IDesignMeshLoop)base.GetOccurrence(instancePath);
        }
        /// <summary>
        /// Gets an element in the collection based on type of GetOccurrenceArg
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public new IDesignMeshLoop GetOccurrence(Instance instance)
        {
            return (IDesignMeshLoop)base.GetOccurrence(instance);
        }
        /// <summary>
        /// Gets an element in the collection based on type of GetOccurrenceArg
        /// </summary>
        /// <param name="companionOcc"></param>
        /// <returns></returns>
        public new IDesignMeshLoop GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignMeshLoop)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets the edges bordering the mesh loop
        /// </summary>
        public ICollection<MeshEdge> Edges
        {
            get
            {
                // Read access on any thread; the edge lookup runs through RemoteObject so the mesh
                // is read under its access rules.
                return RemoteObject.Result<ICollection<MeshEdge>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MeshPointHelper.GetEdges(this.Subject));
            }
        }

        /// <summary>
        /// Registers this creator for IMeshPoint subjects, so every wrapped mesh point becomes a
        /// DesignMeshLoop.
        /// </summary>
        [Extension(typeof(IMeshPoint))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignMeshLoop((IMeshPoint)subject);
            }
        }
    }
}
