using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// The base class for all objects found in a <see cref="Document"/>.
    /// </summary>
    public class DocObject : RemoteObject, IDocObjectWrapper, IDocObject
    {
        /// <summary>
        /// Kept after the subject is deleted. Only Unwrap applies the deletion check, so RawSubject
        /// users still work on deleted objects.
        /// </summary>
        readonly OblaLio.IEvaluation rawSubject;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocObject"/> class.
        /// </summary>
        /// <param name="subject">The subject of the wrapper.</param>
        internal DocObject(OblaLio.IEvaluation subject)
        {
            rawSubject = subject;
        }

        internal static DocObject CreateWrapper(OblaLio.IEvaluation subject)
        {
            // A null subject yields a null wrapper rather than an exception.
            if (subject == null) return null;
            return (DocObject)DocObjectHelper.CreateWrapper(subject);
        }

        internal OblaLio.IEvaluation RawSubject
        {
            get { return rawSubject; }
        }

        OblaLio.IEvaluation IDocObjectWrapper.RawSubject
        {
            get { return RawSubject; }
        }

        OblaLio.IEvaluation Subject
        {
            get { return Unwrap("this", this); }
        }

        OblaLio.IEvaluation IDocObjectWrapper.Subject
        {
            get { return Subject; }
        }

        /// <summary>
        /// Returns the wrapper for a subject, or <see langword="null"/> if the subject is null.
        /// </summary>
        internal static DocObject Wrap(OblaLio.IEvaluation subject)
        {
            return CreateWrapper(subject);
        }

        internal static ICollection<DocObject> Wrap(ICollection<OblaLio.IEvaluation> subjects)
        {
            return subjects.ToArray(delegate (OblaLio.IEvaluation subject) { return Wrap(subject); });
        }

        internal static IList<DocObject> Wrap(IList<OblaLio.IEvaluation> subjects)
        {
            return subjects.ToArray(delegate (OblaLio.IEvaluation subject) { return Wrap(subject); });
        }

        /// <summary>
        /// A null wrapper gives null. A wrapper whose subject is deleted throws, naming the
        /// argument ("this" when an object unwraps itself).
        /// </summary>
        internal static OblaLio.IEvaluation Unwrap(string argName, DocObject wrapper)
        {
            if (wrapper == null) return null;

            OblaLio.IEvaluation raw = wrapper.RawSubject;
            if (raw.IsDeleted)
                throw Argument.ObjectIsNotDeletedViolation(argName);
            return raw;
        }

        internal static ICollection<OblaLio.IEvaluation> Unwrap(string argName, ICollection<DocObject> wrappers)
        {
            return wrappers.ToArray(delegate (DocObject wrapper) { return Unwrap(argName, wrapper); });
        }

        internal static IList<OblaLio.IEvaluation> Unwrap(string argName, IList<DocObject> wrappers)
        {
            return wrappers.ToArray(delegate (DocObject wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <summary>
        /// Returns the root of the object.
        /// </summary>
        public DocObject Root
        {
            get
            {
                return RemoteObject.Result(Access.Read, UseThread.Any,
                    delegate { return DocObjectHelper.GetRoot(this); });
            }
        }

        /// <summary>
        /// Gets the update state of this object: that of the definition of the object or of its
        /// nearest ancestor with one; Empty for section sketches and section curves, and when no
        /// ancestor has a definition.
        /// </summary>
        public UpdateState UpdateState
        {
            get
            {
                return RemoteObject.Result(Access.Read, UseThread.Any,
                    delegate
                    {
                        OblaLio.IEvaluation e = Subject;
                        if (e is OblaLio.Sketch.ISectionSketch || e is OblaLio.Sketch.ISectionCurve)
                            return UpdateState.Empty;
                        for (; e != null; e = e.Parent)
                        {
                            OblaLio.IDefinition definition = e.Definition;
                            if (definition != null)
                            {
                                OblaLio.ObjectId objectId = definition.UpdateState;
                                return new UpdateState(objectId.VersionIndex, objectId.Value);
                            }
                        }
                        return UpdateState.Empty;
                    });
            }
        }

        /// <summary>
        /// Returns the parent of the object, if any.
        /// </summary>
        public DocObject Parent
        {
            get
            {
                return RemoteObject.Result(Access.Read, UseThread.Any,
                    delegate { return DocObject.Wrap(DocObjectHelper.GetInternalParent(Subject)); });
            }
        }

        IDocObject IDocObject.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Returns the ancestor of the object that is of the specified type.
        /// </summary>
        public TDocObject GetAncestor<TDocObject>() where TDocObject : class, IDocObject
        {
            return RemoteObject.Result(Access.Read, UseThread.Any,
                delegate { return DocObjectHelper.GetAncestor<TDocObject>(this); });
        }

        /// <summary>
        /// Returns all of the immediate children of the object that are of the specified type.
        /// </summary>
        public ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject
        {
            // Filter builds the array with this exact element type, so the cast succeeds.
            return RemoteObject.Result(Access.Read, UseThread.Any,
                delegate { return (ICollection<TDocObject>)(TDocObject[])GetChildren(typeof(TDocObject)); });
        }

        IDocObject[] IDocObjectWrapper.GetChildren(Type childType)
        {
            return GetChildren(childType);
        }

        /// <summary>
        /// Returns all of the immediate children of the object that are of the specified type.
        /// </summary>
        protected virtual IDocObject[] GetChildren(Type childType)
        {
            return DocObjectHelper.Filter<IDocObject>(Children, childType);
        }

        /// <summary>
        /// All of the immediate children of this object; a fresh list on every call.
        /// </summary>
        protected virtual List<IDocObject> Children
        {
            get { return DocObjectHelper.GetChildren(this, new List<IDocObject>()); }
        }

        /// <summary>
        /// Returns all descendants of the object that are of the specified type.
        /// </summary>
        public ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject
        {
            return RemoteObject.Result(Access.Read, UseThread.Any,
                delegate { return DocObjectHelper.GetDescendants<TDocObject>(this); });
        }

        /// <summary>
        /// Gets the moniker that identifies this object.
        /// </summary>
        public Moniker<DocObject> Moniker
        {
            get { return Moniker<DocObject>.GetMoniker(Subject); }
        }

        Moniker<IDocObject> IDocObject.Moniker
        {
            get { return Moniker<IDocObject>.GetMoniker(Subject); }
        }

        /// <summary>
        /// This base type is never an occurrence: Original is null, Master is this, the transform
        /// is identity, the path is empty and Instance is null.
        /// </summary>
        IDocObject IDocObject.Original
        {
            get { return null; }
        }

        DocObject IDocObject.Master
        {
            get { return this; }
        }

        Geometry.Matrix IDocObject.TransformToMaster
        {
            get { return Geometry.Matrix.Identity; }
        }

        IList<Instance> IDocObject.PathToMaster
        {
            get { return EmptyList<Instance>.Default; }
        }

        Instance IDocObject.Instance
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the occurrence of this object as found in a particular path (assembly instance) through an assembly tree.
        /// </summary>
        public IDocObject GetOccurrence(IList<Instance> instancePath)
        {
            return RemoteObject.Result(Access.Read, UseThread.Any,
                delegate { return DocObjectHelper.GetOccurrence(this, instancePath); });
        }

        /// <summary>
        /// Gets the occurrence of this object within a particular assembly instance.
        /// </summary>
        public IDocObject GetOccurrence(Instance instance)
        {
            return RemoteObject.Result(Access.Read, UseThread.Any,
                delegate { return DocObjectHelper.GetOccurrence(this, instance); });
        }

        /// <summary>
        /// Gets the occurrence of this object within the instance to which a particular object is an occurrence.
        /// </summary>
        public IDocObject GetOccurrence(IDocObject companionOcc)
        {
            return RemoteObject.Result(Access.Read, UseThread.Any,
                delegate { return DocObjectHelper.GetOccurrence(this, companionOcc); });
        }

        /// <summary>
        /// Returns the document containing this object.
        /// </summary>
        public Document Document
        {
            get
            {
                return RemoteObject.Result(Access.Read, UseThread.Any,
                    delegate { return DocObjectHelper.GetDocument(RawSubject); });
            }
        }

        /// <summary>
        /// Deletes the object from its <see cref="Document"/>. Deletion changes the model, so it
        /// takes write access and runs on the main thread.
        /// </summary>
        public virtual void Delete()
        {
            RemoteObject.Execute(Access.Write, UseThread.Main,
                delegate { OblaLio.Commands.DeleteHelper.DeleteObjects(Walk.Over<OblaLio.IEvaluation>(Subject)); });
        }

        /// <summary>
        /// Reads the raw subject, so asking a deleted object returns true instead of throwing.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return RemoteObject.Result(Access.Read, UseThread.Any,
                    delegate { return RawSubject.IsDeleted; });
            }
        }

        #region Wrapper Creator
        /// <summary>
        /// Builds a plain DocObject for an evaluation subject that no more specific creator takes.
        /// </summary>
        [Extension(typeof(OblaLio.IEvaluation))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new DocObject(subject);
            }
        }
        #endregion
    }
}
