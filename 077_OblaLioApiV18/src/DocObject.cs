using System;
using System.Collections.Generic;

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

        public ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject
        {
            return DocObjectHelper.GetDescendants<TDocObject>(Unwrap("this", this));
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

        /// <summary>
        /// Deletes the object (as V19's): with write access on the main thread, through the
        /// program's delete of the subject.
        /// </summary>
        public virtual void Delete()
        {
            RemoteObject.Execute(Access.Write, UseThread.Main, new Task(() =>
            {
                OblaLio.Commands.DeleteHelper.DeleteObjects(OblaLio.Collections.Walk.Over(Unwrap("this", this)));
            }));
        }

        /// <summary>
        /// The wrapper of each master, in order.
        /// </summary>
        public static ICollection<DocObject> Wrap(ICollection<IEvaluation> subjects)
        {
            var result = new List<DocObject>(subjects.Count);
            foreach (IEvaluation subject in subjects)
                result.Add(Wrap(subject));
            return result;
        }

        /// <summary>
        /// The inner evaluation of each wrapper, in order (as the single form).
        /// </summary>
        public static ICollection<IEvaluation> Unwrap(string argName, ICollection<DocObject> wrappers)
        {
            var result = new List<IEvaluation>(wrappers.Count);
            foreach (DocObject wrapper in wrappers)
                result.Add(Unwrap(argName, wrapper));
            return result;
        }
    }
}
