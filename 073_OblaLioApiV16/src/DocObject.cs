using System;
using System.Collections.Generic;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for a master object (one that is no occurrence), as V19's is written.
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

        public bool IsDeleted
        {
            get { return RawSubject.IsDeleted; }
        }

        /// <summary>
        /// The wrapper of the object's parent; null for an object without one.
        /// </summary>
        public IDocObject Parent
        {
            get { return DocObjectHelper.CreateWrapper(Unwrap("this", this).Parent); }
        }

        public ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject
        {
            return DocObjectHelper.GetChildren<TDocObject>(Unwrap("this", this));
        }

        public ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject
        {
            return DocObjectHelper.GetDescendants<TDocObject>(Unwrap("this", this));
        }

        public void Delete()
        {
            OblaLio.Commands.DeleteHelper.DeleteObjects(OblaLio.Collections.Walk.Over<IEvaluation>(Unwrap("this", this)));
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

        /// <summary>
        /// The inner evaluation of any V16 wrapper, master or occurrence; null gives null, a
        /// deleted subject throws under argName.
        /// </summary>
        public static IEvaluation Unwrap(string argName, IDocObject wrapper)
        {
            return DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
