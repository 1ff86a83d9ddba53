using System;
using System.Collections.Generic;
using OblaLio.Drawing;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Generic wrapper for any occurrence that has no more specific wrapper type. It keeps the raw
    /// occurrence and checks for deletion each time the subject is read through Subject.
    /// </summary>
    internal class DocObjectGeneral : RemoteObject, IDocObjectWrapper
    {
        private readonly IOccurrence rawSubject;

        /// <summary>
        /// Null in gives null out, so optional references pass through without a check at each call
        /// site.
        /// </summary>
        internal static IDocObject CreateWrapper(IEvaluation subject)
        {
            if (subject == null)
                return null;
            return DocObjectHelper.CreateWrapper(subject);
        }

        internal static void RemoveWrapper(IEvaluation subject)
        {
             // Unlike CreateWrapper there is no null test here; the subject goes straight to the
             // helper.
             DocObjectHelper.RemoveWrapper(subject);
        }

        internal DocObjectGeneral(IOccurrence subject)
        {
            this.rawSubject = subject;
        }

        /// <summary>
        /// Raw access skips the deleted check, so members such as IsDeleted, Original and Document
        /// still work on a deleted subject.
        /// </summary>
        internal IOccurrence RawSubject
        {
            get { return this.rawSubject; }
        }

        IEvaluation IDocObjectWrapper.RawSubject
        {
            get { return this.RawSubject; }
        }
        
        /// <summary>
        /// Goes through Unwrap, so reading a deleted occurrence throws an argument violation named
        /// "this" instead of returning stale data.
        /// </summary>
        private IOccurrence Subject
        {
            get { return (IOccurrence)Unwrap("this", this); }
        }

        IEvaluation IDocObjectWrapper.Subject
        {
            get { return this.Subject; }
        }
        
        internal static IDocObject Wrap(IEvaluation subject)
        {
            return CreateWrapper(subject);
        }

        internal static ICollection<IDocObject> Wrap(ICollection<IEvaluation> subjects)
        {
            // Each element is wrapped by Wrap, so null entries stay null in the resulting array.
            return OblaLio.Collections.CollectionHelper.ToArray<IEvaluation,IDocObject>(subjects, Wrap);
        }

        internal static IList<IDocObject> Wrap(IList<IEvaluation> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IEvaluation,IDocObject>(subjects, Wrap);
        }

        internal static IEvaluation Unwrap(string argName, IDocObject wrapper)
        {
            if (wrapper == null)
                return null;
            // The cast assumes every IDocObject handed in also implements IDocObjectWrapper; any
            // other implementation throws InvalidCastException.
            IEvaluation innerSubject = ((IDocObjectWrapper)wrapper).RawSubject;
            // Deleted subjects are rejected here, so callers never get back a deleted evaluation
            // from a non-null wrapper.
            if (innerSubject.IsDeleted)
                throw Argument.ObjectIsNotDeletedViolation(argName);
            return innerSubject;
        }

        internal static ICollection<IEvaluation> Unwrap(string argName, ICollection<IDocObject> wrappers)
        {
            // argName is captured so that a deleted element reports the caller's argument name.
            return OblaLio.Collections.CollectionHelper.ToArray<IDocObject,IEvaluation>(wrappers, delegate(IDocObject wrapper) { return Unwrap(argName, wrapper); });
        }
        
        internal static IList<IEvaluation> Unwrap(string argName, IList<IDocObject> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<IDocObject,IEvaluation>(wrappers, delegate(IDocObject wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <summary>
        /// Registered as the creator for IOccurrence subjects, so the helper builds a
        /// DocObjectGeneral for any occurrence it is given.
        /// </summary>
        [Extension(typeof(IOccurrence))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // The cast is safe only while this creator is registered solely for IOccurrence.
                return new DocObjectGeneral((IOccurrence)subject);
            }
        }

        #region IDocObject Members

        public DocObject Root
        {
            get
            {
                // Read access on any thread; the lookup runs inside Result so it sees a consistent
                // model.
                return Result<DocObject>(Access.Read, UseThread.Any, delegate { return DocObjectHelper.GetRoot(this); });
            }
        }

        public IDocObject Parent
        {
            get
            {
                return Result<IDocObject>(Access.Read, UseThread.Any, delegate {
                    IOccurrence occurrence = this.Subject;
                    // An internal parent is preferred; the immediate instance is the parent only
                    // when there is none, as for an occurrence directly under an instance.
                    IEvaluation internalParent = DocObjectHelper.GetInternalParent(occurrence);
                    if (internalParent == null)
                        internalParent = occurrence.ImmediateInstance;
                    return Wrap(internalParent);
                });
            }
        }

        public TDocObject GetAncestor<TDocObject>()
            where TDocObject : class, IDocObject
        {
            return Result<TDocObject>(Access.Read, UseThread.Any, delegate { return DocObjectHelper.GetAncestor<TDocObject>(this); });
        }

        public ICollection<TDocObject> GetChildren<TDocObject>()
            where TDocObject : class, IDocObject
        {
            // The cast holds because the filter builds an array of the requested element type.
            return Result<TDocObject[]>(Access.Read, UseThread.Any, delegate { return (TDocObject[])GetChildren(typeof(TDocObject)); });
        }

        IDocObject[] IDocObjectWrapper.GetChildren(Type childType)
        {
            return this.GetChildren(childType);
        }

        /// <summary>
        /// Subclasses can narrow or replace the child set; the default filters every child by type.
        /// </summary>
        protected virtual IDocObject[] GetChildren(Type childType)
        {
            return DocObjectHelper.Filter<IDocObject>(this.Children, childType);
        }

        protected virtual List<IDocObject> Children
        {
            get
            {
                // A new list is built on every read, so the caller owns it and edits do not touch
                // the model.
                return DocObjectHelper.GetChildren(this, new List<IDocObject>());
            }
        }

        public ICollection<TDocObject> GetDescendants<TDocObject>()
            where TDocObject : class, IDocObject
        {
            return Result<ICollection<TDocObject>>(Access.Read, UseThread.Any, delegate { return DocObjectHelper.GetDescendants<TDocObject>(this); });
        }

        public Moniker<IDocObject> Moniker
        {
            // Not wrapped in Result and reads Subject, so it throws for a deleted object.
            get { return OblaLio.Api.V23.Moniker<IDocObject>.GetMoniker(this.Subject); }
        }

        public IDocObject Original
        {
            get
            {
                // Uses RawSubject, so Original can still be read after deletion.
                return Result<IDocObject>(Access.Read, UseThread.Any, delegate { return Wrap(this.RawSubject.Original); });
            }
        }

        public DocObject Master
        {
            get
            {
                return Result<DocObject>(Access.Read, UseThread.Any, delegate { return DocObject.Wrap(this.RawSubject.Master); });
            }
        }

        public Geometry.Matrix TransformToMaster
        {
            get
            {
                // The stored transform runs from master to this occurrence; the inverse gives the
                // direction this property names.
                return Result<Geometry.Matrix>(Access.Read, UseThread.Any, delegate { return Geometry.Matrix.Wrap(TransformOcc.GetTransformFromMaster(Subject).Inverse); });
            }
        }

        public IList<Instance> PathToMaster
        {
            get
            {
                // Each path entry is downcast to ITransformInstance before wrapping; the list is
                // ordered by the occurrence path.
                return Result<IList<Instance>>(Access.Read, UseThread.Any, delegate { return Instance.Wrap(OblaLio.Collections.ListHelper.DownCast<OblaLio.IInstance,ITransformInstance>(Occurrence.GetPathToMaster(Subject))); });
            }
        }

        public Instance Instance
        {
            get
            {
                // The cast assumes the root instance of an occurrence is always a transform
                // instance.
                return Result<Instance>(Access.Read, UseThread.Any, delegate { return Instance.Wrap((ITransformInstance)Occurrence.GetRootInstance(Subject)); });
            }
        }

        public IDocObject GetOccurrence(Instance instance)
        {
            return Result<IDocObject>(Access.Read, UseThread.Any, delegate { return DocObjectHelper.GetOccurrence(this, instance); });
        }

        public IDocObject GetOccurrence(IList<Instance> instancePath)
        {
            return Result<IDocObject>(Access.Read, UseThread.Any, delegate { return DocObjectHelper.GetOccurrence(this, instancePath); });
        }

        public IDocObject GetOccurrence(IDocObject companionOcc)
        {
            return Result<IDocObject>(Access.Read, UseThread.Any, delegate { return DocObjectHelper.GetOccurrence(this, companionOcc); });
        }

        public Document Document { get { return Result<Document>(Access.Read, UseThread.Any, delegate { return DocObjectHelper.GetDocument(this.RawSubject); }); } }

        public void Delete()
        {
            // Write access on the main thread only; the single subject is wrapped in a one-item
            // walk so the common delete path handles it.
            Execute(Access.Write, UseThread.Main, delegate { OblaLio.Commands.DeleteHelper.DeleteObjects(OblaLio.Collections.Walk.Over<IEvaluation>(this.Subject)); });
        }

        public bool IsDeleted
        {
            // Reads the raw subject, so it never throws for a deleted object, unlike members that
            // go through Subject.
            get { return Result<bool>(Access.Read, UseThread.Any, delegate { return this.RawSubject.IsDeleted; }); }
        }
        #endregion
    }
}
