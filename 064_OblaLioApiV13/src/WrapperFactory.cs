/*
 * Builds API wrappers for internal objects. Creators are registered per subject type in an
 * ExtensionManager, and the factory looks up the creator for each subject to build its wrapper.
 * ReusableWrapperFactory adds a weak cache, so the same subject keeps getting the same wrapper
 * while both are alive. AddWrapper lets a caller register a wrapper in that cache directly.
 */
using System.Diagnostics.CodeAnalysis;

using OblaLio.Api.V13;
using OblaLio.Api.V13.Extensibility;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    internal abstract class WrapperCreator<TSubject, TWrapper>
    {
        /// <summary>
        /// A creator may return null. TryCreateWrapper then reports failure.
        /// </summary>
        public abstract TWrapper CreateWrapper(TSubject subject);
    }

    internal class WrapperFactory<TSubject, TWrapper> where TSubject : class where TWrapper : class
    {
        public void AddCreator(WrapperCreator<TSubject, TWrapper> creator)
        {
            manager.AddExtension(creator);
        }

        /// <summary>
        /// A null subject returns null. A subject with no creator, or whose creator returns null,
        /// throws InternalErrorException.
        /// </summary>
        public TWrapper CreateWrapper(TSubject subject)
        {
            TWrapper tmp;
            if( TryCreateWrapper( subject, out tmp ) )
                return tmp;
            throw new InternalErrorException();
        }

        public bool TryCreateWrapper(TSubject subject, out TWrapper wrapper)
        {
            // Null is treated as a success with a null wrapper, not as a failure.
            if (subject == null)
            {
                wrapper = null;
                return true;
            }
            // The creator is chosen by the subject through the extension manager, so creators must
            // be added with AddCreator before the first lookup that needs them.
            WrapperCreator<TSubject, TWrapper> extension = manager.GetExtension(subject);
            if (extension == null)
            {
                return TryGetHelper.Failed(out wrapper);
            }
            wrapper = extension.CreateWrapper(subject);
            return wrapper != null;
        }

        /// <summary>
        /// Being static, this manager is shared by every factory with the same type arguments. A
        /// creator added through one instance is seen by all of them.
        /// </summary>
        private static readonly ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>> manager = new ExtensionManager<TSubject, WrapperCreator<TSubject, TWrapper>>();
    }

    internal class ReusableWrapperFactory<TSubject, TWrapper> : WrapperFactory<TSubject, TWrapper>
        where TSubject : class
        where TWrapper : class
    {
        /// <summary>
        /// This hides the base method with "new" and does not override it. A call made through a
        /// WrapperFactory reference skips the cache.
        /// </summary>
        public new TWrapper CreateWrapper(TSubject subject)
        {
            if (subject == null)
            {
                return null;
            }
            lock (subjectToWrapper)
            {
                // Under the lock, the wrapper for a cached subject is returned; otherwise one is
                // built and stored. If the base call throws, nothing is stored.
                return subjectToWrapper.DemandValue(subject, input => base.CreateWrapper(subject));
            }
        }

        public void AddWrapper(TSubject subject, TWrapper wrapper)
        {
            // Like CreateWrapper this runs under the lock.
            lock (subjectToWrapper)
            {
                subjectToWrapper.Add(subject, wrapper);
            }
        }

        /// <summary>
        /// Weak keys let the cache forget a subject once it is no longer referenced, so this cache
        /// does not keep subjects alive.
        /// </summary>
        readonly WeakDictionary<TSubject, TWrapper> subjectToWrapper = new WeakDictionary<TSubject, TWrapper>(CompactionPolicy.Live, 100);
    }
}
