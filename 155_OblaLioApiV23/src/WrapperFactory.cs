using OblaLio.Api.V23.Private;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Builds a wrapper for one kind of subject; IsValidWrapper lets a creator reject a cached
    /// wrapper so it can be rebuilt.
    /// </summary>
    public abstract class WrapperCreator<TSubject, TWrapper>
    {
        public abstract TWrapper CreateWrapper(TSubject subject);
        public virtual bool IsValidWrapper(TSubject subject, TWrapper wrapper)
        {
            return true;
        }
    }

    /// <summary>
    /// The creator registry is static, so it is shared by every factory instance with the same
    /// TSubject and TWrapper pair.
    /// </summary>
    public class WrapperFactory<TSubject, TWrapper> where TSubject : class where TWrapper : class
    {
        static readonly ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>> manager =
             new ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>>();

        public void AddCreator(WrapperCreator<TSubject, TWrapper> creator)
        {
            manager.AddExtension(creator);
        }

        /// <summary>
        /// Create a wrapper associated with a subject
        /// </summary>
        /// <returns>Returns a wrapper associated with the subject, or null for a null subject</returns>
        public TWrapper CreateWrapper(TSubject subject)
        {
            TWrapper result;
            if (TryCreateWrapper(subject, out result))
                return result;
            // Reached when no creator matches the subject or the creator returned null; a null
            // subject never gets here because TryCreateWrapper succeeds for it.
            throw new InternalErrorException();
        }

        /// <summary>
        /// Lets derived factories check a cached wrapper against the creator that would build it
        /// now.
        /// </summary>
        protected bool IsValidWrapper(TSubject subject, TWrapper wrapper)
        {
            WrapperCreator<TSubject, TWrapper> creator = manager.GetExtension(subject);
            if (creator == null)
                return true; // Not including a creator is the same as an always valid creator

            return creator.IsValidWrapper(subject, wrapper);
        }

        /// <summary>
        /// <para>Attempts to create a wrapper associated with a subject.</para>
        /// If the wrapper is created, or the subject is null, this method returns true and sets wrapper.
        /// If no creator is found or the creator returns null, this method returns false.
        /// </summary>
        public bool TryCreateWrapper(TSubject subject, out TWrapper wrapper)
        {
            // Quick return for null inputs
            if (subject == null)
            {
                // A null subject counts as success with a null wrapper, so CreateWrapper(null)
                // returns null instead of throwing.
                wrapper = null;
                return true;
            }

            WrapperCreator<TSubject, TWrapper> creator = manager.GetExtension(subject);
            if (creator == null)
            {
                // We couldn't find a creator, so fail.
                return TryGetHelper.Failed(out wrapper);
            }

            // The rest of this block is how we handle the results
            // from our wrapper creator
            wrapper = creator.CreateWrapper(subject);
            // A creator returning null is treated as failure, not as a valid null wrapper.
            return wrapper != null;
        }
    }
}
