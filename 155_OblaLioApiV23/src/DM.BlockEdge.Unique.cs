/*
 * Wraps an underlying block edge at the unique level, giving API callers its moniker, its parent
 * blocking and its edge split points. The static Wrap and Unwrap overloads convert single objects
 * through the DocObject base and cast the result, and their collection forms run every element
 * through the single-object version via CollectionHelper.ToArray. At this level Master returns the
 * object itself and Original returns null. Split points are read inside RemoteObject.Result with
 * read access. Creator is tied by its Extension attribute to the underlying block edge type and
 * builds a new BlockEdge from an evaluation.
 */
using System.Collections;
using System.Collections.Generic;
using SC = OblaLio;

using OblaLio.Collections;


namespace OblaLio.Api.V23
{
    // UNIQUE
    public class BlockEdge : DocObject, IBlockEdge
    {

        #region Construction
        internal BlockEdge(SC.IBlockEdge subject) : base(subject) {}
        /// <summary>
        /// Goes through the static Unwrap with the name "this", so an unwrap failure is reported
        /// against the object itself rather than against a caller's argument.
        /// </summary>
        private SC.IBlockEdge Subject { get { return Unwrap("this", this); } }
        #endregion

        #region Wrapper methods
        internal static new BlockEdge Wrap(SC.IBlockEdge subject)
        {
            // The cast throws InvalidCastException if the base returns a wrapper of some other
            // type.
            return (BlockEdge)DocObject.Wrap(subject);
        }

        internal static new ICollection<BlockEdge> Wrap(ICollection<SC.IBlockEdge> subjects)
        {
            // The single-object Wrap is passed as the converter, so each element is wrapped
            // exactly as a lone subject would be.
            return OblaLio.Collections.CollectionHelper.ToArray<SC.IBlockEdge, BlockEdge>(subjects, Wrap);
        }
        
        internal static new IList<BlockEdge> Wrap(IList<SC.IBlockEdge> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<SC.IBlockEdge, BlockEdge>(subjects, Wrap);
        }

        internal static new SC.IBlockEdge Unwrap(string argName, BlockEdge wrapper)
        {
            return (SC.IBlockEdge)DocObject.Unwrap(argName, wrapper);
        }

        internal static new ICollection<SC.IBlockEdge> Unwrap(string argName, ICollection<BlockEdge> wrappers)
        {
            // The lambda captures argName, so an unwrap failure on any element is reported under
            // the collection's argument name.
            return OblaLio.Collections.CollectionHelper.ToArray<BlockEdge, SC.IBlockEdge>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<SC.IBlockEdge> Unwrap(string argName, IList<BlockEdge> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<BlockEdge, SC.IBlockEdge>(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        #endregion

        #region IBlockEdge members


        public new Moniker<BlockEdge> Moniker
        {
            // The public property gives a moniker typed to the concrete BlockEdge, and the
            // explicit interface property below gives one typed to IBlockEdge; both are built from
            // the same unwrapped subject.
            get { return OblaLio.Api.V23.Moniker<BlockEdge>.GetMoniker(Subject); }
        }
        /// <summary>
        /// Resolves this object to the companion appropriate for the level of the containing part.
        /// </summary>
        Moniker<IBlockEdge> IBlockEdge.Moniker
        {
            get { return OblaLio.Api.V23.Moniker<IBlockEdge>.GetMoniker(Subject); }
        }

        /// <summary>
        /// In the unique level, the master always refers to the calling object.
        /// </summary>
        BlockEdge IBlockEdge.Master
        {
            get { return this; }
        }

        /// <summary>
        /// In the unique level the original does not exist.
        /// </summary>
        IBlockEdge IBlockEdge.Original
        {
            get { return null; }
        }


        public new IBlockEdge GetOccurrence(IList<Instance> instancePath)
        {
            // Each GetOccurrence overload reuses the base lookup and only narrows its result to
            // IBlockEdge.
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

        public new Blocking Parent
        {
            // Narrows the base parent to Blocking, so a parent of another type throws
            // InvalidCastException here.
            get { return (Blocking)base.Parent; }
        }

        IBlocking IBlockEdge.Parent
        {
            // Goes through the public Parent, so both ways of reaching the parent share the one
            // cast.
            get { return Parent; }
        }



        public ICollection<BlockEdgePoint> EdgeSplitPoints
        {
            get
            {
                // Both the unwrap of the subject and the wrapping of its points happen inside the
                // delegate, so they run under the read access requested here.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                  {
                      return BlockEdgePoint.Wrap(Subject.EdgeSplitPoints);
                  });
            }
        }

        ICollection<IBlockEdgePoint> IBlockEdge.EdgeSplitPoints
        {
            get
            {
                // Same read as the public property, but each point is wrapped with
                // BlockEdgePointGeneral to produce the interface-typed collection that IBlockEdge
                // requires.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
                  {
                      return BlockEdgePointGeneral.Wrap(Subject.EdgeSplitPoints);
                  });
            }
        }


        #endregion IBlockEdge members

        #region Creator
        [Extension(typeof(SC.IBlockEdge))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // An evaluation that is not a block edge makes this cast throw
                // InvalidCastException.
                return new BlockEdge((SC.IBlockEdge)subject);
            }
        }
        #endregion Creator
    }
}
