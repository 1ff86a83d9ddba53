/*
 * Keeps one wrapper per subject in a WeakDictionary over WrapperFactory, and every cache access
 * here locks that dictionary. CreateWrapper hides the base method with new, so calls made through
 * a WrapperFactory reference skip the cache.
 */
using OblaLio.Api.V23.Private;

namespace OblaLio.Api.V23
{
    public class ReusableWrapperFactory<TSubject, TWrapper> : WrapperFactory<TSubject, TWrapper>
        where TSubject : class where TWrapper : class
    {
        private readonly OblaLio.Collections.WeakDictionary<TSubject, TWrapper> subjectToWrapper =
            new OblaLio.Collections.WeakDictionary<TSubject, TWrapper>(OblaLio.Collections.CompactionPolicy.Eager, 100);

        public new TWrapper CreateWrapper(TSubject subject)
        {
            // A null subject yields null without touching the cache, which matches what the base
            // factory returns for null.
            if (subject == null)
                return null;

            lock (subjectToWrapper)
            {
                TWrapper wrapper = subjectToWrapper.DemandValue(subject, input => base.CreateWrapper(subject));

                // When the flag is on and the creator rejects the cached wrapper, the entry is
                // dropped, and a fresh wrapper is built and cached in its place.
                if (IncubatorOptions.ValdanoBendWrapperFix && !IsValidWrapper(subject, wrapper))
                {
                    subjectToWrapper.Remove(subject);
                    wrapper = subjectToWrapper.DemandValue(subject, input => base.CreateWrapper(subject));
                }

                return wrapper;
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
                if (subjectToWrapper.ContainsKey(key))
                    subjectToWrapper.Remove(key);
            }
        }
    }
}
