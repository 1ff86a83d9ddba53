using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Wrapper for an occurrence, and the wrapping of any evaluation for V14 callers, as V16's is
    /// written: it keeps the raw evaluation and rejects it once it is deleted.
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

        /// <summary>
        /// The object this occurrence was copied from; null for an object that is no occurrence
        /// (as V17's).
        /// </summary>
        public IDocObject Original
        {
            get
            {
                IOccurrence occurrence = Unwrap("this", this) as IOccurrence;
                return occurrence == null ? null : Wrap(occurrence.Original);
            }
        }

        /// <summary>
        /// The master at the end of the chain of originals.
        /// </summary>
        public DocObject Master
        {
            get { return DocObject.Wrap(Occurrence.GetMaster(Unwrap("this", this))); }
        }

        /// <summary>
        /// The wrapper of the object's parent; null at the top of the document.
        /// </summary>
        public IDocObject Parent
        {
            get { return Wrap(Unwrap("this", this).Parent); }
        }

        public IDocObject GetOccurrence(IList<Instance> instancePath)
        {
            return DocObjectHelper.GetOccurrence(Unwrap("this", this), this, instancePath);
        }

        public IDocObject GetOccurrence(Instance instance)
        {
            return DocObjectHelper.GetOccurrence(Unwrap("this", this), instance);
        }

        public IDocObject GetOccurrence(IDocObject companionOcc)
        {
            return DocObjectHelper.GetOccurrence(Unwrap("this", this), companionOcc);
        }

        /// <summary>
        /// The transformation from this occurrence's space to its master's (as V17's): the
        /// inverse of the transform the occurrence holds from its master.
        /// </summary>
        public Geometry.Matrix TransformToMaster
        {
            get { return RemoteObject.Result<Geometry.Matrix>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Geometry.Matrix.Wrap(TransformOcc.GetTransformFromMaster(Unwrap("this", this)).Inverse); }); }
        }
    }
}
