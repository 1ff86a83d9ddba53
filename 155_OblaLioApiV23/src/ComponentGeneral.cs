using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wrapper for a component occurrence. Its parts and sub-components come from the Content part.
    /// </summary>
    internal class ComponentGeneral : InstanceGeneral, IComponent
    {
        #region WrapperCreator

        [Extension(typeof(IComponentOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ComponentGeneral((IComponentOcc)subject);
            }
        }

        #endregion

        internal ComponentGeneral(IComponentOcc subject) : base(subject)
        {
        }

        internal new IComponentOcc RawSubject
        {
            get { return (IComponentOcc)base.RawSubject; }
        }

        private IComponentOcc Subject
        {
            get { return (IComponentOcc)Unwrap("this", (IComponent)this); }
        }

        /// <summary>
        /// Goes through InstanceGeneral, so a component is wrapped the same way as any other
        /// transform instance.
        /// </summary>
        internal static new IComponent Wrap(OblaLio.IComponent subject)
        {
            return (IComponent)InstanceGeneral.Wrap((ITransformInstance)subject);
        }

        internal static new ICollection<IComponent> Wrap(ICollection<OblaLio.IComponent> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<IComponent> Wrap(IList<OblaLio.IComponent> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new OblaLio.IComponent Unwrap(string argName, IComponent wrapper)
        {
            return (OblaLio.IComponent)InstanceGeneral.Unwrap(argName, (IInstance)wrapper);
        }

        internal new static ICollection<OblaLio.IComponent> Unwrap(string argName, ICollection<IComponent> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IComponent wrapper) { return Unwrap(argName, wrapper); });
        }

        internal new static IList<OblaLio.IComponent> Unwrap(string argName, IList<IComponent> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IComponent wrapper) { return Unwrap(argName, wrapper); });
        }

        public new Moniker<IComponent> Moniker
        {
            get { return Moniker<IComponent>.GetMoniker(Subject); }
        }

        public new IComponent Original
        {
            get { return (IComponent)base.Original; }
        }

        public new Component Master
        {
            get { return (Component)base.Master; }
        }

        public new IComponent GetOccurrence(IList<Instance> instancePath)
        {
            return (IComponent)base.GetOccurrence(instancePath);
        }

        public new IComponent GetOccurrence(Instance instance)
        {
            return (IComponent)base.GetOccurrence(instance);
        }

        public new IComponent GetOccurrence(IDocObject companionOcc)
        {
            return (IComponent)base.GetOccurrence(companionOcc);
        }

        protected override IDocObject[] GetChildren(System.Type childType)
        {
            // Part requests are answered from the single Content part, filtered to the requested
            // type. All other types are left to the base class.
            if (TypeHelper.IsType<IPart>(childType))
                return DocObjectHelper.Filter(CollectionHelper.Collection<IPart>(Content), childType);
            return base.GetChildren(childType);
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        public new IPart Content
        {
            get { return (IPart)base.Content; }
        }

        public ICollection<IComponent> Components
        {
            // Sub-components are the component children of Content, not of the occurrence itself.
            get { return ((IDocObject)Content).GetChildren<IComponent>(); }
        }

        public string Name
        {
            // The name comes from the master, so every occurrence of one master reports the same
            // name.
            get { return Master.Name; }
        }

        public void Transform(Matrix trans)
        {
            // A null matrix gives a null unwrap result with the argument named "trans". Other
            // errors come from ComponentHelper.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(delegate { ComponentHelper.Transform(Subject, Matrix.Unwrap("trans", trans)); }));
        }
    }
}
