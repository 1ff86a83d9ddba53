using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Generic wrapper for any occurrence that has no more specific creator. Reads may run on any
    /// thread, while changes run on the main thread.
    /// </summary>
    internal class DocObjectGeneral : RemoteObject, IDocObjectWrapper, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        private readonly OblaLio.IOccurrence rawSubject;
        
        internal static IDocObject CreateWrapper(OblaLio.IEvaluation subject)
        {
            if(subject == null)
            {
                return null;
            }
            return DocObjectHelper.CreateWrapper(subject);
        }
        
        internal DocObjectGeneral(OblaLio.IOccurrence subject)
        {
            rawSubject = subject;
        }
        
        internal OblaLio.IOccurrence RawSubject
        {
            get{ return this.rawSubject; }
        }
        
        OblaLio.IEvaluation IDocObjectWrapper.RawSubject
        {
            get{ return RawSubject; }
        }
        
        /// <summary>
        /// Goes through Unwrap, so any member that uses Subject throws once the object is deleted.
        /// </summary>
        private OblaLio.IOccurrence Subject
        {
            get{ return (OblaLio.IOccurrence)DocObjectGeneral.Unwrap("this", this); }
        }
        
        OblaLio.IEvaluation IDocObjectWrapper.Subject
        {
            get{ return Subject; }
        }
        
        internal static IDocObject Wrap(OblaLio.IEvaluation subject)
        {
            return DocObjectGeneral.CreateWrapper(subject);
        }
        
        internal static ICollection<IDocObject> Wrap(ICollection<OblaLio.IEvaluation> subjects)
        {
            return subjects.ToArray(delegate(OblaLio.IEvaluation subject)
            {
                return DocObjectGeneral.Wrap(subject);
            });
        }
        
        internal static IList<IDocObject> Wrap(IList<OblaLio.IEvaluation> subjects)
        {
            return subjects.ToArray(delegate(OblaLio.IEvaluation subject)
            {
                return DocObjectGeneral.Wrap(subject);
            });
        }
        
        /// <summary>
        /// A null wrapper gives null. A wrapper whose raw subject is deleted throws, with the error
        /// naming the argument.
        /// </summary>
        internal static OblaLio.IEvaluation Unwrap(string argName, IDocObject wrapper)
        {
            if(wrapper == null)
            {
                return null;
            }
            IDocObjectWrapper expecting = (IDocObjectWrapper)wrapper;
            OblaLio.IEvaluation rawSubject = expecting.RawSubject;
            if(rawSubject.IsDeleted)
            {
                throw Argument.ObjectIsNotDeletedViolation(argName);
            }
            
            return rawSubject;
        }
        
        internal static ICollection<OblaLio.IEvaluation> Unwrap(string argName, ICollection<IDocObject> wrappers)
        {
            return wrappers.ToArray(delegate(IDocObject wrapper)
            {
                return DocObjectGeneral.Unwrap(argName, wrapper);
            });
        }
        
        internal static IList<OblaLio.IEvaluation> Unwrap(string argName, IList<IDocObject> wrappers)
        {
            return wrappers.ToArray(delegate(IDocObject wrapper)
            {
                return DocObjectGeneral.Unwrap(argName, wrapper);
            });
        }

        public DocObject Root {
            get {
                return RemoteObject.Result<OblaLio.Api.V13.DocObject>(Access.Read, UseThread.Any, delegate
                {
                    return DocObjectHelper.GetRoot(this);
                });
            }
        }
        
        public IDocObject Parent {
            get {
                return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
                {
                    OblaLio.IOccurrence occ = this.Subject;
                    
                    OblaLio.IEvaluation p = DocObjectHelper.GetInternalParent(occ);
                    // An object that is top level within its instance content reports the instance
                    // as its parent, which keeps walking upwards inside an assembly.
                    if (p == null) p = occ.ImmediateInstance;
                    
                    return DocObjectGeneral.Wrap(p);
                });
            }
        }
        
        public TDocObject GetAncestor<TDocObject>() where TDocObject : class, IDocObject
        {
            return RemoteObject.Result<TDocObject>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetAncestor<TDocObject>(this);
            });
        }
        
        public ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject
        {
            return RemoteObject.Result<TDocObject[]>(Access.Read, UseThread.Any, delegate
            {
                // Filter builds the array with this exact element type, so this cast succeeds.
                return (TDocObject[])this.GetChildren(typeof(TDocObject));
            });
        }
        
        IDocObject[] IDocObjectWrapper.GetChildren(Type childType)
        {
            return this.GetChildren(childType);
        }
        
        protected virtual IDocObject[] GetChildren(Type childType)
        {
            return this.Children.Filter(childType);
        }
        
        protected virtual List<IDocObject> Children
        {
            get
            {
                return DocObjectHelper.GetChildren(this, new List<IDocObject>());
            }
        }
        
        public ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject
        {
            return RemoteObject.Result<ICollection<TDocObject>>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetDescendants<TDocObject>(this);
            });
        }
        
        public Moniker<IDocObject> Moniker
        {
            get
            {
                return OblaLio.Api.V13.Moniker<IDocObject>.GetMoniker(Subject);
            }
        }
        
        /// <summary>
        /// Reads the raw subject directly, so this works even after deletion.
        /// </summary>
        public IDocObject Original
        {
            get
            {
                return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
                {
                    return DocObjectGeneral.Wrap(this.rawSubject.Original);
                });
            }
        }
        
        public DocObject Master
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V13.DocObject>(Access.Read, UseThread.Any, delegate
                {
                    return DocObject.Wrap(this.rawSubject.Master);
                });
            }
        }
        
        public OblaLio.Api.V13.Geometry.Matrix TransformToMaster
        {
            get
            {
                return RemoteObject.Result<Geometry.Matrix>(Access.Read, UseThread.Any, delegate
                {                
                    return Geometry.Matrix.Wrap(TransformOcc.GetTransformFromMaster((OblaLio.IEvaluation)this.Subject).Inverse);
                });
            }
        }
        
        public IList<Instance> PathToMaster
        {
            get
            {
                return RemoteObject.Result<IList<Instance>>(Access.Read, UseThread.Any, delegate
                {                
                    return Instance.Wrap(ListHelper.DownCast<OblaLio.IInstance, ITransformInstance>(Occurrence.GetPathToMaster((OblaLio.IEvaluation)Subject)));
                });
            }
        }
        
        public Instance Instance
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V13.Instance>(Access.Read, UseThread.Any, delegate
                {                
                    return Instance.Wrap((OblaLio.ITransformInstance)Occurrence.GetRootInstance((OblaLio.IEvaluation)Subject));
                });
            }
        }
        
        public IDocObject GetOccurrence(Instance instance)
        {
            return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetOccurrence(this, instance);
            });
        }
        
        public IDocObject GetOccurrence(IList<Instance> instancePath)
        {
            return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetOccurrence(this, instancePath);
            });
        }
        
        public IDocObject GetOccurrence(IDocObject companionOcc)
        {
            return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetOccurrence(this, companionOcc);
            });
        }
        
        public Document Document
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V13.Document>(Access.Read, UseThread.Any, delegate
                {
                    return DocObjectHelper.GetDocument(this.RawSubject);
                });
            }
        }
        
        /// <summary>
        /// Deletion changes the model, so it takes write access and runs on the main thread.
        /// </summary>
        public void Delete()
        {
            Execute(Access.Write, UseThread.Main, delegate
            {
                OblaLio.Commands.DeleteHelper.DeleteObjects(Walk.Over<OblaLio.IEvaluation>(Subject));
            });
        }
        
        /// <summary>
        /// Must read the raw subject, since Subject would throw for a deleted object.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return RemoteObject.Result<bool>(Access.Read, UseThread.Any, delegate
                {
                    return this.rawSubject.IsDeleted;
                });
            }
        }

        /// <summary>
        /// Registered for IOccurrence as a whole, so it covers any occurrence that has no more
        /// specific creator.
        /// </summary>
        [Extension(typeof(OblaLio.IOccurrence))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject) {
                return new DocObjectGeneral((OblaLio.IOccurrence)subject);
            }
        }
    }
}
