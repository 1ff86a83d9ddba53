using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for an occurrence that has no more specific V16 wrapper type, as V19's is written:
    /// it keeps the raw evaluation and rejects it once it is deleted.
    /// </summary>
    internal class DocObjectGeneral : IDocObject
    {
        private readonly IEvaluation rawSubject;

        internal DocObjectGeneral(IEvaluation subject)
        {
            this.rawSubject = subject;
        }

        internal IEvaluation RawSubject
        {
            get { return this.rawSubject; }
        }

        public bool IsDeleted
        {
            get { return RawSubject.IsDeleted; }
        }

        public ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject
        {
            return DocObjectHelper.GetChildren<TDocObject>(Unwrap("this", this));
        }

        public ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject
        {
            return DocObjectHelper.GetDescendants<TDocObject>(Unwrap("this", this));
        }

        /// <summary>
        /// The master at the end of the chain of originals (as V17's).
        /// </summary>
        public DocObject Master
        {
            get { return DocObjectHelper.CreateWrapper(Occurrence.GetMaster(RawSubject)) as DocObject; }
        }

        public void Delete()
        {
            OblaLio.Commands.DeleteHelper.DeleteObjects(OblaLio.Collections.Walk.Over<IEvaluation>(Unwrap("this", this)));
        }

        /// <summary>
        /// Null in gives null out; the same subject always gives the same wrapper.
        /// </summary>
        internal static IDocObject Wrap(IEvaluation subject)
        {
            return DocObjectHelper.CreateWrapper(subject);
        }

        internal static ICollection<IDocObject> Wrap(ICollection<IEvaluation> subjects)
        {
            return subjects.Select(Wrap).ToArray();
        }

        internal static IList<IDocObject> Wrap(IList<IEvaluation> subjects)
        {
            return subjects.Select(Wrap).ToArray();
        }

        internal static IEvaluation Unwrap(string argName, IDocObject wrapper)
        {
            if (wrapper == null)
                return null;
            IEvaluation innerSubject = wrapper is DocObject ? ((DocObject)wrapper).RawSubject : ((DocObjectGeneral)wrapper).RawSubject;
            if (innerSubject.IsDeleted)
                throw new ArgumentException("The object is deleted.", argName);
            return innerSubject;
        }

        internal static ICollection<IEvaluation> Unwrap(string argName, ICollection<IDocObject> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }

        internal static IList<IEvaluation> Unwrap(string argName, IList<IDocObject> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
