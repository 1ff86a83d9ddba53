using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;

using Matrix = OblaLio.Api.V23.Geometry.Matrix;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wraps a native component for add-ins; it is its own master, so Master returns this and
	/// Original returns null.
	/// </summary>
	public class Component : Instance, IComponent
	{
		/// <summary>
		/// Created lazily on first use of Static; not guarded by a lock, so two threads may each
		/// create one.
		/// </summary>
		static ComponentStatic factory;

        internal Component(OblaLio.IComponent subject)
			: base(subject)
		{
		}

		/// <summary>
		/// Throws through Unwrap when this wrapper no longer resolves to a native object, so every
		/// member that reads Subject inherits that check.
		/// </summary>
		OblaLio.IComponent Subject
		{
			get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Goes through the Instance-level wrap and casts, so the same cache or creator path serves
        /// components and other instances.
        /// </summary>
        internal static new Component Wrap(OblaLio.IComponent subject)
        {
            return (Component)Wrap((OblaLio.ITransformInstance)subject);
        }

        #region Wrap and Unwrap

        internal static new ICollection<Component> Wrap(
            ICollection<OblaLio.IComponent> subjects)
        {
            // Wraps each element into a new array; the result is a snapshot, not a live view of
            // the source collection.
            return  subjects.ToArray(Wrap);
        }

        internal static new IList<Component> Wrap(
            IList<OblaLio.IComponent> subjects)
        {
            return  subjects.ToArray(Wrap);
        }

        internal static OblaLio.IComponent Unwrap(string argName, Component wrapper)
        {
            return (OblaLio.IComponent)Unwrap(argName, (Instance)wrapper);
        }

        internal static new ICollection<OblaLio.IComponent> Unwrap(
            string argName, ICollection<Component> wrappers)
        {
            // Each element is unwrapped with the same argument name, so an error names the whole
            // argument rather than the index.
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<OblaLio.IComponent> Unwrap(
            string argName, IList<Component> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        #endregion

        /// <summary>
        /// Gets a <see cref="OblaLio.Api.V23.Moniker`1"/> that represents this <see cref="Component"/>.
        /// </summary>
        public new Moniker<Component> Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<Component>.GetMoniker(Subject); }
        }

        Moniker<IComponent> IComponent.Moniker
        { 
            get { return global::OblaLio.Api.V23.Moniker<IComponent>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A component defined directly is its own master.
        /// </summary>
        Component IComponent.Master
        {
            get { return this; }
        }

        /// <summary>
        /// Null marks this as a master rather than an occurrence.
        /// </summary>
        IComponent IComponent.Original
        {
            get { return null; }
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
        
        static ComponentStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<ComponentStatic>()); }
        }

        /// <summary>
        /// Parts are taken from the instanced content rather than from this component, since the
        /// component itself holds no parts.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IPart>(childType))
            {
                return DocObjectHelper.Filter<IPart>(
                    CollectionHelper.Collection<IPart>(Content), childType);
            }

            return base.GetChildren(childType);
        }

        public static Component Create(Part parent, Part template)
        {
            return Static.Create(parent, template);
        }

        public static Component CreateFromFile(Part parent, string path, ImportOptions options)
        {
            return Static.CreateFromFile(parent, path, options);
        }

		/// <summary>
		/// Runs on the main thread, with background loading turned off during the replace so the
		/// file is loaded in place before the call returns.
		/// </summary>
		public void ReplaceFromFile(string path)
		{
			// Validates the path before any remote work, so a bad path fails on the caller's
			// thread.
			Argument.PathIsValid("path", path);
            RemoteObject.Execute(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Main,
                () =>
                {
					using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
					{
						ApplicationManager.Application.ReplaceComponent(Subject, path);
					}
                });
		}

		/// <summary>
        /// Gets the <see cref="Part"/> that contains this <see cref="Component"/>.
        /// </summary>
        public new Part Parent
        {
            get { return (Part)base.Parent; }
        }

        IPart IComponent.Parent
        {
            get { return Parent; }
        }

        /// <summary>
        /// Gets the <see cref="Part"/> that is instanced by this <see cref="Component"/>.
        /// </summary>
        public new IPart Content
        {
            get { return (IPart)base.Content; }
        }

        /// <summary>
        /// Gets a collection of <see cref="IComponent" /> that are contained by this <see cref="IComponent" />.
        /// </summary>
        public ICollection<IComponent> Components
        {
            // Reads children of the instanced part, so every component sharing the same template
            // reports the same list.
            get { return Content.GetChildren<IComponent>(); }
        }

        /// <summary>
		/// Gets or sets the <see cref="Part"/> that this <see cref="Component"/> instances.
        /// </summary>
        public new Part Template
        {
            get { return (Part)base.Template; }
            set
            {
                // A null template is rejected here because the replace runs inside the remote
                // call.
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () =>
                    {
                        ApplicationManager.Application.ReplaceComponent(
                            Subject, Part.Unwrap("value", value));
                    });
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Matrix"/> for the placement of this <see cref="Component"/>.
        /// </summary>
        public new Matrix Placement
        {
            get { return base.Placement; }
            set
            {
                // Placements must be rigid; a scaled matrix is rejected before reaching the native
                // transform.
                Argument.MatrixHasNoScale("value", value);
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => Subject.Transform = Matrix.Unwrap("value", value));
            }
        }

        /// <summary>
        /// Applies a relative change, unlike Placement which sets the absolute matrix.
        /// </summary>
        public new void Transform(Matrix trans)
        {
            Argument.MatrixHasNoScale("trans", trans);
            RemoteObject.Execute(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () => ComponentHelper.Transform(Subject, Matrix.Unwrap("trans", trans)));
        }
        
        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        public new string Name
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    () => NameHelper.GetName(Subject));
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    () => NameHelper.SetName(Subject, value));
            }
        }

        #region Creator

        /// <summary>
        /// Registers this creator for native components so generic wrapping yields a Component.
        /// </summary>
        [Extension(typeof(OblaLio.IComponent))]
		internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
			{
				return new Component((OblaLio.IComponent)subject);
			}
        }

        #endregion
    }
}
