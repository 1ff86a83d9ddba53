/*
 * Wraps a block edge occurrence at the occurrence level, with every result typed to the interfaces
 * instead of the concrete unique-level classes. The subject is held as an occurrence: Original
 * comes from the base and is narrowed to IBlockEdge, and Master is cast to the unique-level
 * BlockEdge, which links each occurrence back to its master wrapper. Wrap and Unwrap follow the
 * same pattern as the unique level but go through DocObjectGeneral. Split points are read under
 * RemoteObject.Result and wrapped as general points. Creator is registered for the occurrence
 * type.
 */
using System.Collections;
using System.Collections.Generic;
using SC = OblaLio;

using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    // OCC
    internal class BlockEdgeGeneral : DocObjectGeneral, IBlockEdge
    {

        #region Construction
        internal BlockEdgeGeneral(IBlockEdgeOcc subject) : base(subject) { }
        /// <summary>
        /// Hides the base RawSubject only to retype it as an occurrence; the base value is
        /// unchanged.
        /// </summary>
        internal new IBlockEdgeOcc RawSubject { get { return (IBlockEdgeOcc)base.RawSubject; } }
        /// <summary>
        /// The static Unwrap returns the underlying block edge type, so this cast to the occurrence
        /// type throws if the unwrapped object is not an occurrence.
        /// </summary>
        private IBlockEdgeOcc Subject { get { return (IBlockEdgeOcc)Unwrap("this", this); } }
        #endregion

        #region Wrapper methods
        internal static new IBlockEdge Wrap(SC.IBlockEdge subject)
        {
            // Returns the IBlockEdge interface rather than this class, so callers do not depend on
            // which wrapper class the base produced.
            return (IBlockEdge)DocObjectGeneral.Wrap(subject);
        }

        internal static new ICollection<IBlockEdge> Wrap(ICollection<SC.IBlockEdge> subjects)
        {
            // Every element goes through the single-object Wrap above.
            return OblaLio.Collections.CollectionHelper.ToArray<SC.IBlockEdge, IBlockEdge>(subjects, Wrap);
        }
            
        internal static new IList<IBlockEdge> Wrap(IList<SC.IBlockEdge> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<SC.IBlockEdge, IBlockEdge>(subjects, Wrap);
        }

        internal static new SC.IBlockEdge Unwrap(string argName, IBlockEdge wrapper)
        {
            return (SC.IBlockEdge)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static new ICollection<SC.IBlockEdge> Unwrap(string argName, ICollection<IBlockEdge> wrappers)
        {
            // argName is captured, so each element's failure is reported under the collection's
            // name.
            return OblaLio.Collections.CollectionHelper.ToArray<IBlockEdge, SC.IBlockEdge>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<SC.IBlockEdge> Unwrap(string argName, IList<IBlockEdge> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IBlockEdge, SC.IBlockEdge>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        #endregion

        #region IBlockEdge members


        public new Moniker<IBlockEdge> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IBlockEdge>.GetMoniker(Subject); }
        }


        public new IBlockEdge Original
        {
            get { return (IBlockEdge)base.Original; }
        }

        /// <summary>
        /// Casts to the unique-level BlockEdge; a master of any other wrapper type throws
        /// InvalidCastException.
        /// </summary>
        public new BlockEdge Master
        {
            get { return (BlockEdge)base.Master; }
        }


        public new IBlockEdge GetOccurrence(IList<Instance> instancePath)
        {
            return (IBlockEdge)base.GetOccurrence(instancePath);
        }

        public new IBlockEdge GetOccurrence(Instance instance)
        {
            return (IBlockEdge)base.GetOccurrence(instance);
        }

        public new IBlockEdge GetOccurrence(IDocObject companionOcc)
        {
            return (IBlockEdge)base.GetOccurrence(companionOcc);
        }

        public new IBlocking Parent
        {
            // Typed to the IBlocking interface, unlike the unique level, which returns the
            // concrete Blocking.
            get { return (IBlocking)base.Parent; }
        }



        public ICollection<IBlockEdgePoint> EdgeSplitPoints
        {
            get
            {
                // Points are wrapped with BlockEdgePointGeneral, so an occurrence's split points
                // come back as general, interface-typed wrappers.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                  {
                      return BlockEdgePointGeneral.Wrap(Subject.EdgeSplitPoints);
                  });
            }
        }
        #endregion IBlockEdge members

        #region Creator
        [Extension(typeof(IBlockEdgeOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // An evaluation that does not implement the occurrence interface throws
                // InvalidCastException.
                return new BlockEdgeGeneral((IBlockEdgeOcc)subject);
            }
        }
        #endregion Creator
    }
}
