/*
 * Turns internal subject objects into public wrapper objects through creators registered per
 * subject. WrapperFactory looks up a creator in an extension manager shared by all factories with
 * the same type arguments. ReusableWrapperFactory adds a per-instance weak dictionary, guarded by
 * a lock, that stores wrappers by subject.
 */
using OblaLio.Collections;

namespace OblaLio.Api.V19
{
    public abstract class WrapperCreator<TSubject, TWrapper>
    {
        public abstract TWrapper CreateWrapper(TSubject subject);
    }

    public class WrapperFactory<TSubject, TWrapper>
        where TSubject : class
        where TWrapper : class
    {
        public void AddCreator(WrapperCreator<TSubject, TWrapper> creator)
        {
            manager.AddExtension(creator);
        }

        public TWrapper CreateWrapper(TSubject subject)
        {
            TWrapper wrapper;
            if (TryCreateWrapper(subject, out wrapper))
                return wrapper;
            // Reached when no creator is found or the creator returns null; a null subject never
            // gets here.
            throw new InternalErrorException();
        }

        public bool TryCreateWrapper(TSubject subject, out TWrapper wrapper)
        {
            // A null subject succeeds with a null wrapper, so CreateWrapper(null) returns null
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
            return wrapper != null;
        }

        /// <summary>
        /// The field is static in a generic class, so there is one manager per pair of type
        /// arguments, and AddCreator on any instance affects all of them.
        /// </summary>
        private static readonly ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>> manager =
            new ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>>();
    }

    public class ReusableWrapperFactory<TSubject, TWrapper>
        : WrapperFactory<TSubject, TWrapper>
        where TSubject : class
        where TWrapper : class
    {
        /// <summary>
        /// Hides the base method rather than overriding it, so a call through a
        /// WrapperFactory-typed reference skips the dictionary. The creator runs while the lock is
        /// held.
        /// </summary>
        public TWrapper CreateWrapper(TSubject subject)
        {
            if (subject == null)
                return null;

            TWrapper wrapper;
            lock (subjectToWrapper)
            {
                wrapper = subjectToWrapper.DemandValue(subject,
                    input => base.CreateWrapper(subject));
            }
            return wrapper;
        }

        public void AddWrapper(TSubject subject, TWrapper wrapper)
        {
            // Like CreateWrapper this runs under the lock.
            lock (subjectToWrapper)
            {
                subjectToWrapper.Add(subject, wrapper);
            }
        }

        public void RemoveWrapper(TSubject key)
        {
            lock (subjectToWrapper)
            {
                // The check and the removal share one lock, so no other call on this instance runs
                // between them.
                if (subjectToWrapper.ContainsKey(key))
                    subjectToWrapper.Remove(key);
            }
        }

        private readonly WeakDictionary<TSubject, TWrapper> subjectToWrapper = new WeakDictionary<TSubject, TWrapper>(
            CompactionPolicy.FromGets, 100);
    }
}
