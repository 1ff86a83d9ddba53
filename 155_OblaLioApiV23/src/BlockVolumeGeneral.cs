/*
 * Presents a block-volume occurrence as IBlockVolume, as the companion to the master BlockVolume
 * class. Its wrapping goes through DocObjectGeneral instead of DocObject and returns interface
 * types. Original and Master come from the base class and are cast, where the master class returns
 * null and itself. The occurrence lookups and Parent follow the same cast pattern, and the nested
 * Creator builds these wrappers from IBlockVolumeOcc subjects.
 */
namespace OblaLio.Api.V23
{
    using System.Collections.Generic;
    using System.Linq;
    
    internal class BlockVolumeGeneral : DocObjectGeneral, IBlockVolume
    {
        internal BlockVolumeGeneral(OblaLio.IBlockVolumeOcc subject) : 
                base(subject)
        {
        }
        
        /// <summary>
        /// Narrows the base raw subject to the occurrence type; the cast throws if the base holds
        /// anything else.
        /// </summary>
        internal new OblaLio.IBlockVolumeOcc RawSubject
        {
            get
            {
                return ((OblaLio.IBlockVolumeOcc)(base.RawSubject));
            }
        }
        
        private OblaLio.IBlockVolumeOcc Subject
        {
            get
            {
                // Casting this to IBlockVolume selects this class's Unwrap overload. Its
                // IBlockVolume result is then cast down to IBlockVolumeOcc, which needs the
                // unwrapped object to be an occurrence.
                return ((OblaLio.IBlockVolumeOcc)(Unwrap("this", (OblaLio.Api.V23.IBlockVolume)this)));
            }
        }
        
        /// <summary>
        /// Takes a plain IBlockVolume and returns the interface, so callers do not depend on which
        /// concrete wrapper DocObjectGeneral produces.
        /// </summary>
        internal static OblaLio.Api.V23.IBlockVolume Wrap(OblaLio.IBlockVolume subject)
        {
            return ((OblaLio.Api.V23.IBlockVolume)(OblaLio.Api.V23.DocObjectGeneral.Wrap(subject)));
        }
        
        /// <summary>
        /// Both collection overloads wrap element by element in source order, using the
        /// single-object Wrap.
        /// </summary>
        internal static System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVolume> Wrap(System.Collections.Generic.ICollection<OblaLio.IBlockVolume> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        
        internal static System.Collections.Generic.IList<OblaLio.Api.V23.IBlockVolume> Wrap(System.Collections.Generic.IList<OblaLio.IBlockVolume> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        
        internal static OblaLio.IBlockVolume Unwrap(string argName, OblaLio.Api.V23.IBlockVolume wrapper)
        {
            return ((OblaLio.IBlockVolume)(OblaLio.Api.V23.DocObjectGeneral.Unwrap(argName, wrapper)));
        }
        
        /// <summary>
        /// The same argName is passed for every element in the collection.
        /// </summary>
        internal static System.Collections.Generic.ICollection<OblaLio.IBlockVolume> Unwrap(string argName, System.Collections.Generic.ICollection<OblaLio.Api.V23.IBlockVolume> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        
        internal static System.Collections.Generic.IList<OblaLio.IBlockVolume> Unwrap(string argName, System.Collections.Generic.IList<OblaLio.Api.V23.IBlockVolume> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
        
        /// <summary>
        /// Only the interface-typed moniker exists here; there is no class-typed one like
        /// BlockVolume's.
        /// </summary>
        public OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockVolume> Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<OblaLio.Api.V23.IBlockVolume>.GetMoniker(Subject);
            }
        }
        
        /// <summary>
        /// The base Original, cast to the block-volume interface.
        /// </summary>
        public new OblaLio.Api.V23.IBlockVolume Original
        {
            get
            {
                return ((OblaLio.Api.V23.IBlockVolume)(base.Original));
            }
        }
        
        /// <summary>
        /// Casting to the concrete BlockVolume relies on the base Master being a master wrapper of
        /// this kind.
        /// </summary>
        public new OblaLio.Api.V23.BlockVolume Master
        {
            get
            {
                return ((OblaLio.Api.V23.BlockVolume)(base.Master));
            }
        }
        
        /// <summary>
        /// Occurrence lookups follow the master class: base result cast to IBlockVolume.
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
        /// The parent is typed as the IBlocking interface, not as the concrete Blocking the master
        /// class returns.
        /// </summary>
        public new OblaLio.Api.V23.IBlocking Parent
        {
            get
            {
                return ((OblaLio.Api.V23.IBlocking)(base.Parent));
            }
        }
        
        /// <summary>
        /// Builds an occurrence wrapper; the cast throws if the subject is not an IBlockVolumeOcc.
        /// </summary>
        [Extension(typeof(OblaLio.IBlockVolumeOcc))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
        {
            public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new OblaLio.Api.V23.BlockVolumeGeneral(((OblaLio.IBlockVolumeOcc)(subject)));
            }
        }
    }
}
