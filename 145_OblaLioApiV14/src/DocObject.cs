using System;
using System.Collections.Generic;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Wrapper for a master object (one that is no occurrence), as V16's and V19's are written.
    /// </summary>
    public class DocObject : IDocObject
    {
        private readonly IEvaluation rawSubject;

        internal DocObject(IEvaluation subject)
        {
            rawSubject = subject;
        }

        internal IEvaluation RawSubject
        {
            get { return rawSubject; }
        }

        /// <summary>
        /// Returns the inner evaluation; null gives null, a deleted subject throws under argName.
        /// </summary>
        internal static IEvaluation Unwrap(string argName, DocObject wrapper)
        {
            if (wrapper == null) return null;
            if (wrapper.RawSubject.IsDeleted)
                throw new ArgumentException("The object is deleted.", argName);
            return wrapper.RawSubject;
        }

        /// <summary>
        /// Returns the wrapper of a master, or null if the subject is null (as V17's).
        /// </summary>
        internal static DocObject Wrap(IEvaluation subject)
        {
            return (DocObject)DocObjectHelper.CreateWrapper(subject);
        }

        /// <summary>
        /// The wrapper of the object's parent; null at the top of the document.
        /// </summary>
        public IDocObject Parent
        {
            get { return DocObjectHelper.CreateWrapper(Unwrap("this", this).Parent); }
        }

        /// <summary>
        /// The occurrence of this object under the instance path (outermost instance first); an
        /// empty or null path gives this object.
        /// </summary>
        public IDocObject GetOccurrence(IList<Instance> instancePath)
        {
            return DocObjectHelper.GetOccurrence(Unwrap("this", this), this, instancePath);
        }

        /// <summary>
        /// The occurrence of this object under the instance.
        /// </summary>
        public IDocObject GetOccurrence(Instance instance)
        {
            return DocObjectHelper.GetOccurrence(Unwrap("this", this), instance);
        }

        /// <summary>
        /// The occurrence of this object under the same instance path as the companion occurrence.
        /// </summary>
        public IDocObject GetOccurrence(IDocObject companionOcc)
        {
            return DocObjectHelper.GetOccurrence(Unwrap("this", this), companionOcc);
        }
    }
}
