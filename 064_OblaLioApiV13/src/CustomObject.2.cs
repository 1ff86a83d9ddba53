using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// A custom object of an add-in in a part or drawing sheet (ICustomObject.Master). The
	/// add-in's own data and behaviour go through the CustomWrapper classes beside it.
	/// </summary>
	public class CustomObject : DocObject, ICustomObject, IHasLayer
	{
		internal CustomObject(OblaLio.ICustomObject subject) : base(subject)
		{
		}

		/// <summary>
		/// Goes through DocObject.Unwrap, so any member using Subject throws once the object has
		/// been deleted.
		/// </summary>
		new OblaLio.ICustomObject Subject
		{
			get { return Unwrap("this", this); }
		}

		/// <summary>
		/// The custom object as the program's object with visibility and a layer.
		/// </summary>
		OblaLio.IHasVisibility VisibilitySubject
		{
			get { return (OblaLio.IHasVisibility)(IEvaluation)Subject; }
		}

		#region Static Members

		internal new static CustomObject Wrap(OblaLio.ICustomObject subject)
		{
			return (CustomObject)DocObject.Wrap((IEvaluation)subject);
		}

		internal static ICollection<CustomObject> Wrap(ICollection<OblaLio.ICustomObject> subjects)
		{
			return CollectionHelper.ToArray<OblaLio.ICustomObject, CustomObject>(subjects, Wrap);
		}

		internal new static OblaLio.ICustomObject Unwrap(string argName, CustomObject wrapper)
		{
			return (OblaLio.ICustomObject)DocObject.Unwrap(argName, (DocObject)wrapper);
		}

		#endregion

		#region ICustomObject Members

		public new Moniker<CustomObject> Moniker
		{
			get { return Moniker<CustomObject>.GetMoniker(Subject); }
		}

		Moniker<ICustomObject> ICustomObject.Moniker
		{
			get { return Moniker<ICustomObject>.GetMoniker(Subject); }
		}

		/// <summary>
		/// A custom object wrapper is never an occurrence: it is its own master and has no
		/// original.
		/// </summary>
		CustomObject ICustomObject.Master
		{
			get { return this; }
		}

		ICustomObject ICustomObject.Original
		{
			get { return null; }
		}

		public new ICustomObject GetOccurrence(IList<Instance> instancePath)
		{
			return (ICustomObject)base.GetOccurrence(instancePath);
		}

		public new ICustomObject GetOccurrence(Instance instance)
		{
			return (ICustomObject)base.GetOccurrence(instance);
		}

		public new ICustomObject GetOccurrence(IDocObject companionOcc)
		{
			return (ICustomObject)base.GetOccurrence(companionOcc);
		}

		/// <summary>
		/// The part or drawing sheet that holds the custom object.
		/// </summary>
		public new ICustomObjectParentMaster Parent
		{
			get { return (ICustomObjectParentMaster)base.Parent; }
		}

		ICustomObjectParent ICustomObject.Parent
		{
			get { return Parent; }
		}

		/// <summary>
		/// The custom type: the full name of the add-in's wrapper class.
		/// </summary>
		public string Type
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Subject.Type; }); }
		}

		#endregion

		#region IHasVisibility Members

		IHasLayer IHasVisibility.Master
		{
			get { return this; }
		}

		public bool? GetVisibility(IAppearanceContext context)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return VisibilityHelper.GetVisible(VisibilitySubject, context); });
		}

		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute(Access.Write, UseThread.Any, delegate { VisibilityHelper.SetVisible(VisibilitySubject, context, visible); });
		}

		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return VisibilityHelper.IsVisible(VisibilitySubject, context); });
		}

		#endregion

		#region IHasLayer Members

		public Layer Layer
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return LayerHelper.GetLayer((OblaLio.IHasLayer)VisibilitySubject); }); }
			set { RemoteObject.Execute(Access.Write, UseThread.Any, delegate { LayerHelper.SetLayer((OblaLio.IHasLayer)VisibilitySubject, value); }); }
		}

		/// <summary>
		/// Custom objects give no default visibility.
		/// </summary>
		public bool? DefaultVisibility
		{
			get { return null; }
		}

		#endregion

		#region Wrapper Creator
		[Extension(typeof(OblaLio.ICustomObject))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new CustomObject((OblaLio.ICustomObject)subject);
			}
		}
		#endregion Wrapper Creator
	}
}
