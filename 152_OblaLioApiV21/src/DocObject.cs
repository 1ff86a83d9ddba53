using System;

namespace OblaLio.Api.V21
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
    }
}
