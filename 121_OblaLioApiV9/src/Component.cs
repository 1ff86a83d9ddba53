using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using Matrix = OblaLio.Api.V9.Geometry.Matrix;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A component: an instance of a part placed in another part.
    /// </summary>
    public class Component : Instance, IComponent
    {
        internal Component(OblaLio.IComponent subject) : base(subject) { }

        OblaLio.IComponent Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static Component Wrap(OblaLio.IComponent subject)
        {
            return (Component)Instance.Wrap((OblaLio.ITransformInstance)subject);
        }

        internal static ICollection<Component> Wrap(ICollection<OblaLio.IComponent> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.IComponent Unwrap(string argName, Component wrapper)
        {
            return (OblaLio.IComponent)Instance.Unwrap(argName, (Instance)wrapper);
        }

        #endregion

        #region IComponent Members

        public new Moniker<Component> Moniker { get { return Moniker<Component>.GetMoniker(Subject); } }

        Moniker<IComponent> IComponent.Moniker { get { return Moniker<IComponent>.GetMoniker(Subject); } }

        Component IComponent.Master { get { return this; } }

        IComponent IComponent.Original { get { return null; } }

        public new IComponent GetOccurrence(IList<Instance> instancePath) { return (IComponent)base.GetOccurrence(instancePath); }

        public new IComponent GetOccurrence(Instance instance) { return (IComponent)base.GetOccurrence(instance); }

        public new IComponent GetOccurrence(IDocObject companionOcc) { return (IComponent)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The part children of a component are its content part.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IPart>(childType))
                return DocObjectHelper.Filter(CollectionHelper.Collection<IPart>(Content), childType);
            return base.GetChildren(childType);
        }

        /// <summary>
        /// The part in which the component is placed.
        /// </summary>
        public new Part Parent { get { return (Part)base.Parent; } }

        IPart IComponent.Parent { get { return Parent; } }

        /// <summary>
        /// The occurrence of the component's template part that the component places.
        /// </summary>
        public new IPart Content { get { return (IPart)base.Content; } }

        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ComponentHelper.Transform(Subject, Matrix.Unwrap("trans", trans)); });
        }

        #endregion

        [Extension(typeof(OblaLio.IComponent))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Component((OblaLio.IComponent)subject);
            }
        }
    }
}
