#pragma warning disable 0809
using System;
using OblaLio.Api.V9;
using OblaLio.Api.V9.Geometry;
using System.Collections.Generic;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Occurrence wrapper: members such as Original, Master and GetOccurrence cast the base class
	/// results, so those casts throw if the base returns an object of another wrapper type.
	/// </summary>
	internal class DatumPlaneGeneral : DocObjectGeneral, IDatumPlane
	{
		internal DatumPlaneGeneral(IDatumOcc subject) : base(subject)
		{
		}
		/// <summary>
		/// Casts the stored subject directly; Subject below goes through Unwrap instead, passing
		/// "this" as the argument name that Unwrap receives.
		/// </summary>
		internal new IDatumOcc RawSubject
		{
			get
			{
				return (IDatumOcc)base.RawSubject;
			}
		}
		/// <summary>
		/// Unwrap yields an IDatum, and the cast to IDatumOcc holds because the constructor only
		/// accepts IDatumOcc subjects.
		/// </summary>
		IDatumOcc Subject
		{
			get
			{
				return (IDatumOcc)Unwrap("this", (IDatumPlane)this);
			}
		}
		/// <summary>
		/// Wrapping is delegated to DocObjectGeneral.Wrap; the cast fails if the wrapper built for
		/// the subject is not an IDatumPlane.
		/// </summary>
		internal static new IDatumPlane Wrap(IDatum subject)
		{
			return (IDatumPlane)DocObjectGeneral.Wrap((IEvaluation)subject);
		}
		/// <summary>
		/// Maps each element through the single-subject Wrap into a new array, so the result has
		/// the same count and order as the input.
		/// </summary>
		internal static new System.Collections.Generic.ICollection<IDatumPlane> Wrap(System.Collections.Generic.ICollection<IDatum> subjects)
		{
			return Collections.CollectionHelper.ToArray(subjects, 
			delegate(IDatum subject)
			{
				return Wrap(subject);
			});
		}
		internal static new System.Collections.Generic.IList<IDatumPlane> Wrap(System.Collections.Generic.IList<IDatum> subjects)
		{
			return Collections.CollectionHelper.ToArray(subjects, 
			delegate(IDatum subject)
			{
				return Wrap(subject);
			});
		}
		/// <summary>
		/// The argName is passed on so that the base Unwrap receives the caller's argument name.
		/// </summary>
		internal static new IDatum Unwrap(string argName, IDatumPlane wrapper)
		{
			return (IDatum)DocObjectGeneral.Unwrap(argName, (IDocObject)wrapper);
		}
		internal static new System.Collections.Generic.ICollection<IDatum> Unwrap(string argName, System.Collections.Generic.ICollection<IDatumPlane> wrappers)
		{
			return Collections.CollectionHelper.ToArray(wrappers, 
			delegate(IDatumPlane wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}
		internal static new System.Collections.Generic.IList<IDatum> Unwrap(string argName, System.Collections.Generic.IList<IDatumPlane> wrappers)
		{
			return Collections.CollectionHelper.ToArray(wrappers, 
			delegate(IDatumPlane wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}
		#region IDatumPlane Members
		/// <summary>
		/// The moniker is built from the occurrence subject, not the master.
		/// </summary>
		public OblaLio.Api.V9.Moniker<IDatumPlane> Moniker
		{
			get
			{
				return OblaLio.Api.V9.Moniker<IDatumPlane>.GetMoniker(Subject);
			}
		}
		public new IDatumPlane Original
		{
			get
			{
				return (IDatumPlane)base.Original;
			}
		}
		/// <summary>
		/// The master of a datum-plane occurrence is cast to the concrete DatumPlane class.
		/// </summary>
		public new DatumPlane Master
		{
			get
			{
				return (DatumPlane)base.Master;
			}
		}
		/// <summary>
		/// All three overloads only narrow the base result to IDatumPlane.
		/// </summary>
		public new IDatumPlane GetOccurrence(IList<Instance> instancePath)
		{
			return (IDatumPlane)base.GetOccurrence(instancePath);
		}
		public new IDatumPlane GetOccurrence(Instance instance)
		{
			return (IDatumPlane)base.GetOccurrence(instance);
		}
		public new IDatumPlane GetOccurrence(IDocObject companionOcc)
		{
			return (IDatumPlane)base.GetOccurrence(companionOcc);
		}
		#endregion
		/// <summary>
		/// The base child list is passed through DesignCurveHelper together with this wrapper.
		/// </summary>
		protected override System.Collections.Generic.List<IDocObject> Children
		{
			get
			{
				return DesignCurveHelper.GetChildren(this, base.Children);
			}
		}
		/// <summary>
		/// Curves, notes and symbol inserts are tested in that order before the base is asked; a
		/// request for INote, for example, returns Notes filtered to the requested type.
		/// </summary>
		protected override IDocObject[] GetChildren(System.Type childType)
		{
			if (TypeHelper.IsType<IDesignCurve>(childType))
				return DocObjectHelper.Filter(Curves, childType);
			if (TypeHelper.IsType<INote>(childType))
				return DocObjectHelper.Filter(Notes, childType);
			if (TypeHelper.IsType<ISymbolInsert>(childType))
				return DocObjectHelper.Filter(SymbolInserts, childType);
			return base.GetChildren(childType);
		}
		#region IAnnotationParent Members
		/// <summary>
		/// A datum plane's parent is cast to IPart, so the base Parent must be a part.
		/// </summary>
		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
		}
		/// <summary>
		/// Explicit interface member that hands back the DatumPlane master as the annotation
		/// master.
		/// </summary>
		IAnnotationParentMaster IAnnotationParent.Master
		{
			get
			{
				return Master;
			}
		}
		/// <summary>
		/// Each read builds a fresh wrapped collection from the subject's INote children.
		/// </summary>
		public System.Collections.Generic.ICollection<INote> Notes
		{
			get
			{
				return RemoteObject.Result<ICollection<INote>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return NoteGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Annotations.INote>());
				});
			}
		}
		/// <summary>
		/// Symbol inserts are found as the subject's IBlockInstance children and wrapped as
		/// ISymbolInsert.
		/// </summary>
		public System.Collections.Generic.ICollection<ISymbolInsert> SymbolInserts
		{
			get
			{
				return RemoteObject.Result<ICollection<ISymbolInsert>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return SymbolInsertGeneral.Wrap(((IEvaluation)Subject).GetChildren<IBlockInstance>());
				});
			}
		}
		/// <summary>
		/// Requires the subject to be an IPlanarEvaluation; this is the same plane that Shape
		/// wraps.
		/// </summary>
		public OblaLio.Api.V9.Geometry.Plane AnnotationPlane
		{
			get
			{
				return RemoteObject.Result<Plane>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return OblaLio.Api.V9.Geometry.Plane.Wrap(((IPlanarEvaluation)Subject).Plane);
				});
			}
		}
		#endregion
		#region IDesignCurveParent Members
		IDesignCurveParentMaster IDesignCurveParent.Master
		{
			get
			{
				return Master;
			}
		}
		/// <summary>
		/// Sketch curves are gathered by DesignCurveHelper from the occurrence subject and wrapped
		/// as IDesignCurve.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignCurve> Curves
		{
			get
			{
				return RemoteObject.Result<ICollection<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(Subject));
				});
			}
		}
		#endregion
		#region ITransformable Members
		/// <summary>
		/// The matrix is unwrapped inside the write delegate, with "trans" as the argument name
		/// passed to Unwrap.
		/// </summary>
		public void Transform(OblaLio.Api.V9.Geometry.Matrix trans)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, 
			delegate()
			{
				((OblaLio.Geometry.ITransformable)Subject).Transform(OblaLio.Api.V9.Geometry.Matrix.Unwrap("trans", trans));
			});
		}
		#endregion
		#region IHasVisibility Members
		IHasLayer IHasVisibility.Master
		{
			get
			{
				return Master;
			}
		}
		/// <summary>
		/// Returns the nullable result of VisibilityHelper.GetVisible for the given context
		/// unchanged.
		/// </summary>
		public bool? GetVisibility(IAppearanceContext context)
		{
			return RemoteObject.Result<Nullable<bool>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
			delegate()
			{
				return VisibilityHelper.GetVisible(Subject, context);
			});
		}
		/// <summary>
		/// Runs under Write access, unlike GetVisibility and IsVisible, which only read.
		/// </summary>
		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, 
			delegate()
			{
				VisibilityHelper.SetVisible(Subject, context, visible);
			});
		}
		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
			delegate()
			{
				return VisibilityHelper.IsVisible(Subject, context);
			});
		}
		#endregion
		#region IHasShape Members
		/// <summary>
		/// Each read creates a new SurfaceShape around the wrapped plane, so two reads give two
		/// different shape objects.
		/// </summary>
		public ISurfaceShape<Plane> Shape
		{
			get
			{
				return RemoteObject.Result<OblaLio.Api.V9.Geometry.SurfaceShape<Plane>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return new OblaLio.Api.V9.Geometry.SurfaceShape<Plane>(OblaLio.Api.V9.Geometry.Plane.Wrap(((IPlanarEvaluation)Subject).Plane), false);
				});
			}
		}
		/// <summary>
		/// Both explicit shape members return the same typed Shape property.
		/// </summary>
		ISurfaceShape OblaLio.Api.V9.Geometry.IHasSurfaceShape.Shape
		{
			get
			{
				return Shape;
			}
		}
		IShape OblaLio.Api.V9.IHasShape.Shape
		{
			get
			{
				return Shape;
			}
		}
		#endregion
		/// <summary>
		/// Builds an occurrence wrapper; the subject is cast to IDatumOcc and the cast throws for
		/// any other evaluation.
		/// </summary>
		[Extension(typeof(IDatumOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DatumPlaneGeneral((IDatumOcc)subject);
			}
		}
	}
	/// <summary>
	/// Master wrapper: it acts as its own master, has no original, and adds Layer, Name and
	/// creation on top of the occurrence members.
	/// </summary>
	public class DatumPlane : DocObject, IDatumPlane, IAnnotationParentMaster, IDesignCurveParentMaster, IHasLayer, IHasName
	{
		/// <summary>
		/// Cached creator instance, filled on the first use of Static and reused afterwards.
		/// </summary>
		static DatumPlaneStatic factory;
		internal DatumPlane(IDatum subject) : base(subject)
		{
		}
		/// <summary>
		/// Unwraps with "this" as the argument name, like the occurrence wrapper.
		/// </summary>
		IDatum Subject
		{
			get
			{
				return Unwrap("this", this);
			}
		}
		internal static new DatumPlane Wrap(IDatum subject)
		{
			return (DatumPlane)DocObject.Wrap((IEvaluation)subject);
		}
		internal static new System.Collections.Generic.ICollection<DatumPlane> Wrap(System.Collections.Generic.ICollection<IDatum> subjects)
		{
			return Collections.CollectionHelper.ToArray(subjects, 
			delegate(IDatum subject)
			{
				return Wrap(subject);
			});
		}
		internal static new System.Collections.Generic.IList<DatumPlane> Wrap(System.Collections.Generic.IList<IDatum> subjects)
		{
			return Collections.CollectionHelper.ToArray(subjects, 
			delegate(IDatum subject)
			{
				return Wrap(subject);
			});
		}
		internal static new IDatum Unwrap(string argName, DatumPlane wrapper)
		{
			return (IDatum)DocObject.Unwrap(argName, (DocObject)wrapper);
		}
		internal static new System.Collections.Generic.ICollection<IDatum> Unwrap(string argName, System.Collections.Generic.ICollection<DatumPlane> wrappers)
		{
			return Collections.CollectionHelper.ToArray(wrappers, 
			delegate(DatumPlane wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}
		internal static new System.Collections.Generic.IList<IDatum> Unwrap(string argName, System.Collections.Generic.IList<DatumPlane> wrappers)
		{
			return Collections.CollectionHelper.ToArray(wrappers, 
			delegate(DatumPlane wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}
		#region IDatumPlane Members
		/// <summary>
		/// The public moniker is typed to DatumPlane; the explicit IDatumPlane member builds a
		/// Moniker&lt;IDatumPlane&gt; from the same subject.
		/// </summary>
		public OblaLio.Api.V9.Moniker<DatumPlane> Moniker
		{
			get
			{
				return OblaLio.Api.V9.Moniker<DatumPlane>.GetMoniker(Subject);
			}
		}
		OblaLio.Api.V9.Moniker<IDatumPlane> IDatumPlane.Moniker
		{
			get
			{
				return OblaLio.Api.V9.Moniker<IDatumPlane>.GetMoniker(Subject);
			}
		}
		/// <summary>
		/// A master is its own master.
		/// </summary>
		DatumPlane IDatumPlane.Master
		{
			get
			{
				return this;
			}
		}
		/// <summary>
		/// A master has no original, so this is always null.
		/// </summary>
		IDatumPlane IDatumPlane.Original
		{
			get
			{
				return null;
			}
		}
		public new IDatumPlane GetOccurrence(IList<Instance> instancePath)
		{
			return (IDatumPlane)base.GetOccurrence(instancePath);
		}
		public new IDatumPlane GetOccurrence(Instance instance)
		{
			return (IDatumPlane)base.GetOccurrence(instance);
		}
		public new IDatumPlane GetOccurrence(IDocObject companionOcc)
		{
			return (IDatumPlane)base.GetOccurrence(companionOcc);
		}
		#endregion
		/// <summary>
		/// Made on the first access with SingleCall.Create and then taken from the field.
		/// </summary>
		static DatumPlaneStatic Static
		{
			get
			{
				return factory ?? (factory = SingleCall.Create<DatumPlaneStatic>());
			}
		}
		protected override System.Collections.Generic.List<IDocObject> Children
		{
			get
			{
				return DesignCurveHelper.GetChildren(this, base.Children);
			}
		}
		protected override IDocObject[] GetChildren(System.Type childType)
		{
			if (TypeHelper.IsType<IDesignCurve>(childType))
				return DocObjectHelper.Filter(Curves, childType);
			if (TypeHelper.IsType<INote>(childType))
				return DocObjectHelper.Filter(Notes, childType);
			if (TypeHelper.IsType<ISymbolInsert>(childType))
				return DocObjectHelper.Filter(SymbolInserts, childType);
			return base.GetChildren(childType);
		}
		/// <summary>
		/// Forwards to the static helper, which validates arguments and creates the datum in the
		/// part.
		/// </summary>
		public static DatumPlane Create(Part parent, string name, Plane plane)
		{
			return Static.Create(parent, name, plane);
		}
		/// <summary>
		/// Forwards to the overload that maps the plane into the master, creates there, and returns
		/// the occurrence.
		/// </summary>
		public static IDatumPlane Create(IPart parent, string name, Plane plane)
		{
			return Static.Create(parent, name, plane);
		}
		#region IAnnotationParent Members
		/// <summary>
		/// Narrows the base parent to the concrete Part type; the explicit IDatumPlane.Parent
		/// returns this same object.
		/// </summary>
		public new Part Parent
		{
			get
			{
				return (Part)base.Parent;
			}
		}
		IPart IDatumPlane.Parent
		{
			get
			{
				return Parent;
			}
		}
		/// <summary>
		/// Concrete Note wrappers; the explicit IAnnotationParent.Notes below reads the same
		/// children but wraps them as INote.
		/// </summary>
		public ICollection<Note> Notes
		{
			get
			{
				return RemoteObject.Result<ICollection<Note>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return Note.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Annotations.INote>());
				});
			}
		}
		public ICollection<SymbolInsert> SymbolInserts
		{
			get
			{
				return RemoteObject.Result<ICollection<SymbolInsert>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return SymbolInsert.Wrap(((IEvaluation)Subject).GetChildren<IBlockInstance>());
				});
			}
		}
		IAnnotationParentMaster IAnnotationParent.Master
		{
			get
			{
				return this;
			}
		}
		/// <summary>
		/// Uses the general NoteGeneral wrappers to satisfy the interface type instead of the
		/// concrete Note class.
		/// </summary>
		System.Collections.Generic.ICollection<INote> IAnnotationParent.Notes
		{
			get
			{
				return RemoteObject.Result<ICollection<INote>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return NoteGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Annotations.INote>());
				});
			}
		}
		System.Collections.Generic.ICollection<ISymbolInsert> IAnnotationParent.SymbolInserts
		{
			get
			{
				return RemoteObject.Result<ICollection<ISymbolInsert>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return SymbolInsertGeneral.Wrap(((IEvaluation)Subject).GetChildren<IBlockInstance>());
				});
			}
		}
		public Plane AnnotationPlane
		{
			get
			{
				return RemoteObject.Result<Plane>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return OblaLio.Api.V9.Geometry.Plane.Wrap(((IPlanarEvaluation)Subject).Plane);
				});
			}
		}
		#endregion
		#region IDesignCurveParent Members
		/// <summary>
		/// Sketch curves are gathered from the master subject and wrapped as concrete DesignCurve
		/// objects.
		/// </summary>
		public ICollection<DesignCurve> Curves
		{
			get
			{
				return RemoteObject.Result<ICollection<DesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return DesignCurve.Wrap(DesignCurveHelper.GetSketchCurves(Subject));
				});
			}
		}
		IDesignCurveParentMaster IDesignCurveParent.Master
		{
			get
			{
				return this;
			}
		}
		/// <summary>
		/// Same curves as Curves, wrapped through DesignCurveGeneral for the interface type.
		/// </summary>
		System.Collections.Generic.ICollection<IDesignCurve> IDesignCurveParent.Curves
		{
			get
			{
				return RemoteObject.Result<ICollection<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(Subject));
				});
			}
		}
		#endregion
		#region ITransformable Members
		public void Transform(OblaLio.Api.V9.Geometry.Matrix trans)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, 
			delegate()
			{
				((OblaLio.Geometry.ITransformable)Subject).Transform(OblaLio.Api.V9.Geometry.Matrix.Unwrap("trans", trans));
			});
		}
		#endregion
		#region IHasLayer Members
		/// <summary>
		/// The layer is read and written through LayerHelper; the setter takes Write access.
		/// </summary>
		public Layer Layer
		{
			get
			{
				return RemoteObject.Result<Layer>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return LayerHelper.GetLayer(Subject);
				});
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, 
				delegate()
				{
					LayerHelper.SetLayer(Subject, value);
				});
			}
		}
		#endregion
		#region IHasVisibility Members
		/// <summary>
		/// Always null for datum planes.
		/// </summary>
		public bool? DefaultVisibility
		{
			get
			{
				return null;
			}
		}
		IHasLayer IHasVisibility.Master
		{
			get
			{
				return this;
			}
		}
		public bool? GetVisibility(IAppearanceContext context)
		{
			return RemoteObject.Result<Nullable<bool>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
			delegate()
			{
				return VisibilityHelper.GetVisible(Subject, context);
			});
		}
		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, 
			delegate()
			{
				VisibilityHelper.SetVisible(Subject, context, visible);
			});
		}
		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
			delegate()
			{
				return VisibilityHelper.IsVisible(Subject, context);
			});
		}
		#endregion
		#region IHasName Members
		/// <summary>
		/// The name is read and set through NameHelper inside Read and Write access respectively.
		/// </summary>
		public string Name
		{
			get
			{
				return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return NameHelper.GetName(Subject);
				});
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, 
				delegate()
				{
					NameHelper.SetName(Subject, value);
				});
			}
		}
		#endregion
		#region IHasShape Members
		/// <summary>
		/// Built the same way as the occurrence Shape, but from the master subject's plane.
		/// </summary>
		public ISurfaceShape<Plane> Shape
		{
			get
			{
				return RemoteObject.Result<OblaLio.Api.V9.Geometry.SurfaceShape<Plane>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, 
				delegate()
				{
					return new OblaLio.Api.V9.Geometry.SurfaceShape<Plane>(OblaLio.Api.V9.Geometry.Plane.Wrap(((IPlanarEvaluation)Subject).Plane), false);
				});
			}
		}
		ISurfaceShape OblaLio.Api.V9.Geometry.IHasSurfaceShape.Shape
		{
			get
			{
				return Shape;
			}
		}
		IShape OblaLio.Api.V9.IHasShape.Shape
		{
			get
			{
				return Shape;
			}
		}
		#endregion
		/// <summary>
		/// Builds a master wrapper; the subject is cast to IDatum and the cast throws for any other
		/// evaluation.
		/// </summary>
		[Extension(typeof(IDatum))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DatumPlane((IDatum)subject);
			}
		}
	}
	/// <summary>
	/// Holds the creation logic that the static DatumPlane.Create methods reach through the cached
	/// Static instance.
	/// </summary>
	class DatumPlaneStatic : RemoteStatic
	{
		/// <summary>
		/// Arguments are checked before write access is taken, so a null parent or plane, or a name
		/// failing either string check, throws without entering the remote call.
		/// </summary>
		public DatumPlane Create(Part parent, string name, Plane plane)
		{
			Argument.ObjectIsNotNull("parent", parent);
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result<DatumPlane>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, 
			delegate()
			{
				OblaLio.IPart iParent = Part.Unwrap("parent", parent);
				// The new datum is placed on the default layer of the presentation for the
				// parent's context.
				OblaLio.ILayer iDefaultLayer = Presentation.GetPresentation(((IEvaluation)iParent).Context).DefaultLayer;
				// The plane is unwrapped, created as a DatumType.Plane with the given name, and
				// the new IDatum is wrapped as a master DatumPlane.
				return DatumPlane.Wrap(Datum.CreateComplete(iParent, OblaLio.Api.V9.Geometry.Plane.Unwrap("plane", plane), DatumType.Plane, iDefaultLayer, name));
			});
		}
		public IDatumPlane Create(IPart parent, string name, Plane plane)
		{
			// This null check must come first because parent.Master and parent.TransformToMaster
			// are read on the next line.
			Argument.ObjectIsNotNull("parent", parent);
			// TransformToMaster carries the plane into the master part's space; for example, if it
			// is a translation by -10 along X, a plane through x = 10 is created in the master
			// through x = 0. The new master datum is then mapped back to an occurrence, with
			// parent as the companion occurrence.
			return Create(parent.Master, name, parent.TransformToMaster * plane).GetOccurrence((IDocObject)parent);
		}
	}
}
