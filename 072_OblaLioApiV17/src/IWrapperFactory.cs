/*
 * Builds API wrapper objects for internal subjects by finding a registered WrapperCreator for each
 * subject and asking it to wrap that subject. WrapperFactory keeps its creators in a static
 * ExtensionManager, which every factory with the same pair of type arguments shares.
 * ReusableWrapperFactory adds a weak dictionary for each instance, guarded by a lock, so a subject
 * wrapped once gets its stored wrapper back.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V17
{
    internal abstract class WrapperCreator<TSubject, TWrapper>
    {
        public abstract TWrapper CreateWrapper(TSubject subject);
    }

    internal class WrapperFactory<TSubject, TWrapper>
        where TSubject : class
        where TWrapper : class
    {
        /// <summary>
        /// The manager is static, so a creator added through one instance is seen by all factories
        /// of this closed generic type.
        /// </summary>
        public void AddCreator(WrapperCreator<TSubject, TWrapper> creator)
        {
            manager.AddExtension(creator);
        }

        public TWrapper CreateWrapper(TSubject subject)
        {
            TWrapper wrapper;
            if (TryCreateWrapper(subject, out wrapper))
                return wrapper;
            // This is reached when no creator matches or the creator returned null; a null subject
            // never gets here, because TryCreateWrapper reports success for it.
            throw new InternalErrorException();
        }

        public bool TryCreateWrapper(TSubject subject, out TWrapper wrapper)
        {
            // A null subject counts as success with a null wrapper, so CreateWrapper returns null
            // instead of throwing.
            if (subject == null)
            {
                wrapper = null;
                return true;
            }
            WrapperCreator<TSubject, TWrapper> creator = manager.GetExtension(subject);
            if (creator == null)
                return TryGetHelper.Failed(out wrapper);
            wrapper = creator.CreateWrapper(subject);
            // A creator that returns null makes the attempt fail.
            return wrapper != null;
        }

        private static readonly ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>> manager
            = new ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>>();
    }

    internal class ReusableWrapperFactory<TSubject, TWrapper> : WrapperFactory<TSubject, TWrapper>
        where TSubject : class
        where TWrapper : class
    {
        /// <summary>
        /// This method hides the base method instead of overriding it, so only calls made through a
        /// ReusableWrapperFactory reference use the dictionary.
        /// </summary>
        public new TWrapper CreateWrapper(TSubject subject)
        {
            if (subject == null)
                return null;
            lock (subjectToWrapper)
            {
                // The lambda calls the base method, which throws when no creator can wrap the
                // subject; the lock makes concurrent callers run through the dictionary one at a
                // time.
                return subjectToWrapper.DemandValue(subject, input => base.CreateWrapper(subject));
            }
        }

        /// <summary>
        /// Like CreateWrapper this runs under the lock.
        /// </summary>
        public void AddWrapper(TSubject subject, TWrapper wrapper)
        {
            lock (subjectToWrapper)
            {
                subjectToWrapper.Add(subject, wrapper);
            }
        }

        public void RemoveWrapper(TSubject key)
        {
            lock (subjectToWrapper)
            {
                // Checking first makes removing an absent key do nothing.
                if (subjectToWrapper.ContainsKey(key))
                    subjectToWrapper.Remove(key);
            }
        }

        private readonly WeakDictionary<TSubject, TWrapper> subjectToWrapper = new WeakDictionary<TSubject, TWrapper>(CompactionPolicy.Aggressive, 100);
    }
}
