/*
 * Presents a raw block-volume document object as the public BlockVolume type, which acts as the
 * master form of the object. The static Wrap and Unwrap overloads hand single objects to
 * DocObject's Wrap and Unwrap and cast the result. Collections are converted one element at a time
 * with CollectionHelper.ToArray. The nested Creator, tagged for IBlockVolume, builds new wrappers.
 * Seen through IBlockVolume, the object is its own Master and has no Original. The occurrence
 * lookups and Parent return the base results cast to block-volume types.
 */
namespace OblaLio.Api.V23
{
    using System.Collections.Generic;
    using System.Linq;
    
    public class BlockVolume : DocObject, IBlockVolume
    {
        internal BlockVolume(OblaLio.IBlockVolume subject) : 
                base(subject)
        {
        }
        
        /// <summary>
        /// Read through Unwrap each time rather than kept in a field; "this" is the argument name
        /// that Unwrap receives.
        /// </summary>
        private OblaLio.IBlockVolume Subject
        {
            get
            {
                return ((OblaLio.IBlockVolume)(Unwrap("this", this)));
            }
        }
        
        /// <summary>
        /// Hides DocObject.Wrap. The cast throws InvalidCastException if the base wrapper for the
        /// subject is not a BlockVolume.
        /// </summary>
        internal static new OblaLio.Api.V23.BlockVolume Wrap(OblaLio.IBlockVolume subject)
        {
            return ((OblaLio.Api.V23.BlockVolume)(OblaLio.Api.V23.DocObject.Wrap(subject)));
        }
        
        /// <summary>
        /// The method group Wrap binds to the single-object overload above, so each element is
        /// wrapped by the same rules as one object.
        /// </summary>
        internal static System.Collections.Generic.ICollection<OblaLio.Api.V23.BlockVolume> Wrap(System.Collections.Generic.ICollection<OblaLio.IBlockVolume> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        
        internal static System.Collections.Generic.IList<OblaLio.Api.V23.BlockVolume> Wrap(System.Collections.Generic.IList<OblaLio.IBlockVolume> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        
        internal static OblaLio.IBlockVolume Unwrap(string argName, OblaLio.Api.V23.BlockVolume wrapper)
        {
            return ((OblaLio.IBlockVolume)(OblaLio.Api.V23.DocObject.Unwrap(argName, wrapper)));
        }
        
        internal static System.Collections.Generic.ICollection<OblaLio.IBlockVolume> Unwrap(string argName, System.Collections.Generic.ICollection<OblaLio.Api.V23.BlockVolume> wrappers)
        {
            // Every element is unwrapped with the same argName, so an error names the collection
            // argument rather than a position in it.
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        
        internal static System.Collections.Generic.IList<OblaLio.IBlockVolume> Unwrap(string argName, System.Collections.Generic.IList<OblaLio.Api.V23.BlockVolume> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        
        /// <summary>
        /// The public Moniker is typed to the class; the explicit IBlockVolume version below is
        /// built from the same subject but typed to the interface.
        /// </summary>
        public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.BlockVolume> Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.BlockVolume>.GetMoniker(Subject);
            }
        }
        
        OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockVolume> IBlockVolume.Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockVolume>.GetMoniker(Subject);
            }
        }
        
        /// <summary>
        /// A master is its own Master and returns null for Original. BlockVolumeGeneral takes both
        /// of these from its base class instead.
        /// </summary>
        OblaLio.Api.V23.BlockVolume IBlockVolume.Master
        {
            get
            {
                return this;
            }
        }
        
        OblaLio.Api.V23.IBlockVolume IBlockVolume.Original
        {
            get
            {
                return null;
            }
        }
        
        /// <summary>
        /// Returns the interface type because the base call can produce a wrapper other than
        /// BlockVolume; a result that does not implement IBlockVolume makes the cast throw.
        /// </summary>
        public new OblaLio.Api.V23.IBlockVolume GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V23.Instance> instancePath)
        {
            return ((OblaLio.Api.V23.IBlockVolume)(base.GetOccurrence(instancePath)));
        }
        
        public new OblaLio.Api.V23.IBlockVolume GetOccurrence(OblaLio.Api.V23.Instance instance)
        {
            return ((OblaLio.Api.V23.IBlockVolume)(base.GetOccurrence(instance)));
        }
        
        public new OblaLio.Api.V23.IBlockVolume GetOccurrence(OblaLio.Api.V23.IDocObject companionOcc)
        {
            return ((OblaLio.Api.V23.IBlockVolume)(base.GetOccurrence(companionOcc)));
        }
        
        /// <summary>
        /// The cast assumes that a block volume's parent always wraps as Blocking; the explicit
        /// IBlockVolume.Parent below returns this same value.
        /// </summary>
        public new OblaLio.Api.V23.Blocking Parent
        {
            get
            {
                return ((OblaLio.Api.V23.Blocking)(base.Parent));
            }
        }
        
        OblaLio.Api.V23.IBlocking IBlockVolume.Parent
        {
            get
            {
                return this.Parent;
            }
        }
        
        /// <summary>
        /// Builds a master wrapper from a raw evaluation; the cast throws if the subject is not an
        /// IBlockVolume.
        /// </summary>
        [Extension(typeof(OblaLio.IBlockVolume))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
        {
            public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new OblaLio.Api.V23.BlockVolume(((OblaLio.IBlockVolume)(subject)));
            }
        }
    }
}
