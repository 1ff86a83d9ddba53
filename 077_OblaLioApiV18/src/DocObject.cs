using System;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Wrapper for a master object (one that is no occurrence), as V19's is written.
    /// </summary>
    public class DocObject : RemoteObject, IDocObject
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

        public bool IsDeleted
        {
            get { return RawSubject.IsDeleted; }
        }

        public IDocObject Parent
        {
            get { return DocObjectHelper.CreateWrapper(RawSubject.Parent); }
        }

        /// <summary>
        /// Returns the wrapper of a master, or null if the subject is null.
        /// </summary>
        public static DocObject Wrap(IEvaluation subject)
        {
            return (DocObject)DocObjectHelper.CreateWrapper(subject);
        }

        /// <summary>
        /// Returns the inner evaluation; null gives null, a deleted subject throws under argName.
        /// </summary>
        public static IEvaluation Unwrap(string argName, DocObject wrapper)
        {
            if (wrapper == null) return null;
            if (wrapper.RawSubject.IsDeleted)
                throw new ArgumentException("The object is deleted.", argName);
            return wrapper.RawSubject;
        }
    }
}
