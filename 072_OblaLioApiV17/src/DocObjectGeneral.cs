using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper for an occurrence that has no more specific V17 wrapper type, as V19's is written:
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

        public IDocObject Parent
        {
            get { return DocObjectHelper.CreateWrapper(RawSubject.Parent); }
        }

        /// <summary>
        /// The object this occurrence was copied from; null for an object that is no occurrence.
        /// </summary>
        public IDocObject Original
        {
            get
            {
                IOccurrence occurrence = RawSubject as IOccurrence;
                return occurrence == null ? null : Wrap(occurrence.Original);
            }
        }

        /// <summary>
        /// The master at the end of the chain of originals (the object itself if it is a master).
        /// </summary>
        public DocObject Master
        {
            get { return DocObject.Wrap(Occurrence.GetMaster(RawSubject)); }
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

        public ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject
        {
            return DocObjectHelper.GetChildren<TDocObject>(Unwrap("this", this));
        }

        public ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject
        {
            return DocObjectHelper.GetDescendants<TDocObject>(Unwrap("this", this));
        }

        /// <summary>
        /// The occurrence of this object under the same instance path as the companion occurrence.
        /// </summary>
        public IDocObject GetOccurrence(IDocObject companionOcc)
        {
            return DocObjectHelper.GetOccurrence(Unwrap("this", this), companionOcc);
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

        /// <summary>
        /// The transformation from this occurrence's space to its master's (as V19's): the
        /// inverse of the transform the occurrence holds from its master.
        /// </summary>
        public Geometry.Matrix TransformToMaster
        {
            get { return RemoteObject.Result<Geometry.Matrix>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Geometry.Matrix.Wrap(TransformOcc.GetTransformFromMaster(RawSubject).Inverse); }); }
        }
    }
}
