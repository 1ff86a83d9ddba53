/*
 * Wraps a component occurrence for API clients on top of the shared instance wrapper. A registered
 * creator builds the wrapper from an occurrence, and the Wrap and Unwrap overloads defer to
 * InstanceGeneral and cast to the component types, converting collections element by element.
 * Members redeclared with new narrow base results to component and part types. GetChildren adds
 * lookup of parts, and Transform applies a matrix under write access.
 */
#pragma warning disable 0108

using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

using OblaLio.Collections;
using OblaLio.Api.V9;
using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Modeler;

namespace OblaLio.Api.V9
{
    internal class ComponentGeneral : InstanceGeneral, IComponent
    {
        #region ExtensionAttribute

        /// <summary>
        /// Tied by the attribute to IComponentOcc; CreateWrapper casts its subject to that type.
        /// </summary>
        [Extension(typeof(IComponentOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ComponentGeneral((IComponentOcc)subject);
            }
        }

        #endregion

        internal ComponentGeneral(IComponentOcc subject)
          : base(subject)
        {
        }

        internal new IComponentOcc RawSubject
        {
            get { return (IComponentOcc)base.RawSubject; }
        }

        /// <summary>
        /// Unlike RawSubject, this goes through Unwrap with the argument name this before casting.
        /// </summary>
        private new IComponentOcc Subject
        {
            get { return (IComponentOcc)Unwrap("this", this); }
        }

        internal static new IComponent Wrap(global::OblaLio.IComponent subject)
        {
            return (IComponent)InstanceGeneral.Wrap(subject);
        }
        /// <summary>
        /// Each element goes through the single-item Wrap; the Unwrap overloads below do the same
        /// with the argument name passed along.
        /// </summary>
        internal static new ICollection<IComponent> Wrap(ICollection<global::OblaLio.IComponent> subjects)
        {
            return subjects.ToArray<global::OblaLio.IComponent, IComponent>(subject => Wrap(subject));
        }
        internal static new IList<IComponent> Wrap(IList<global::OblaLio.IComponent> subjects)
        {
            return subjects.ToArray<global::OblaLio.IComponent, IComponent>(subject => Wrap(subject));
        }

        internal static new global::OblaLio.IComponent Unwrap(string argName, IComponent wrapper)
        {
            return (global::OblaLio.IComponent)InstanceGeneral.Unwrap(argName, wrapper);
        }
        internal static new ICollection<global::OblaLio.IComponent> Unwrap(string argName, ICollection<IComponent> wrappers)
        {
            return wrappers.ToArray<IComponent, global::OblaLio.IComponent>(wrapper => Unwrap(argName, wrapper));
        }
        internal static new IList<global::OblaLio.IComponent> Unwrap(string argName, IList<IComponent> wrappers)
        {
            return wrappers.ToArray<IComponent, global::OblaLio.IComponent>(wrapper => Unwrap(argName, wrapper));
        }

        public new Moniker<IComponent> Moniker
        {
            get { return OblaLio.Api.V9.Moniker<IComponent>.GetMoniker(Subject); }
        }

        #region Instance

        /// <summary>
        /// The members down to Content only cast the base results to the component and part types.
        /// </summary>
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

        protected override IDocObject[] GetChildren(Type childType)
        {
            // Part child types are answered from the content part's collection, filtered to the
            // requested type; every other child type falls to the base.
            if (TypeHelper.IsType<IPart>(childType))
                return DocObjectHelper.Filter<IPart>(Content.Collection<IPart>(), childType);
            else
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

        #endregion

        public void Transform(Matrix trans)
        {
            // Both the component and the matrix are unwrapped inside the task, when it runs, and
            // handed to ComponentHelper.Transform on any thread.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() => ComponentHelper.Transform(Subject, Matrix.Unwrap("trans", trans))));
        }

    }
}
