using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// A face of a <see cref="DesignBody"/>.
	/// </summary>
	public class DesignFace : DocObject, IDesignFace, IHasTrimmedSurface, IHasArea
	{
		/// <summary>
		/// Not public: wrappers are built by the nested Creator, which DocObject.Wrap reaches for
		/// INominalFace subjects.
		/// </summary>
		internal DesignFace(INominalFace subject) : base(subject)
		{
		}

		INominalFace Subject
		{
			get
			{
				// Goes through DocObject.Unwrap, so any member using Subject throws once the face
				// has been deleted.
				return (INominalFace)Unwrap("this", this);
			}
		}

		internal new static DesignFace Wrap(INominalFace subject)
		{
			// Routes through DocObject.Wrap so the registered Creator builds the wrapper. The cast
			// assumes that creator returns a DesignFace for an INominalFace. A null subject gives
			// null.
			return (DesignFace)DocObject.Wrap((IEvaluation)subject);
		}

		internal static ICollection<DesignFace> Wrap(ICollection<INominalFace> subjects)
		{
			return CollectionHelper.ToArray<INominalFace, DesignFace>(subjects, Wrap);
		}

		internal static IList<DesignFace> Wrap(IList<INominalFace> subjects)
		{
			return CollectionHelper.ToArray<INominalFace, DesignFace>(subjects, Wrap);
		}

		internal new static INominalFace Unwrap(string argName, DesignFace wrapper)
		{
			return (INominalFace)DocObject.Unwrap(argName, (DocObject)wrapper);
		}

		internal static ICollection<INominalFace> Unwrap(string argName, ICollection<DesignFace> wrappers)
		{
			// Each element is unwrapped separately, so one deleted face makes the whole call
			// throw, reported under argName.
			return CollectionHelper.ToArray<DesignFace, INominalFace>(wrappers, (DesignFace wrapper) => Unwrap(argName, wrapper));
		}

		internal static IList<INominalFace> Unwrap(string argName, IList<DesignFace> wrappers)
		{
			return CollectionHelper.ToArray<DesignFace, INominalFace>(wrappers, (DesignFace wrapper) => Unwrap(argName, wrapper));
		}

		/// <summary>
		/// Gets the <see href="dpi:\Miscellaneous_DesApi.chm::/44_introduction.html#Moniker">moniker</see> that identifies this object.
		/// </summary>
		public new Moniker<DesignFace> Moniker
		{
			get
			{
				return OblaLio.Api.V23.Moniker<DesignFace>.GetMoniker(Subject);
			}
		}

		/// <summary>
		/// Gets the <see href="dpi:\Miscellaneous_DesApi.chm::/44_introduction.html#Moniker">moniker</see> that identifies this object.
		/// </summary>
		Moniker<IDesignFace> IDesignFace.Moniker
		{
			get
			{
				return OblaLio.Api.V23.Moniker<IDesignFace>.GetMoniker(Subject);
			}
		}

		/// <summary>
		/// Gets a value that must not be null if, and only if <see cref="IDocObject.Original"/> is null.
		/// </summary>
		DesignFace IDesignFace.Master
		{
			get
			{
				// A face wrapper is never an occurrence, so it is its own master and Original is
				// null, as the Master rule requires.
				return this;
			}
		}

		/// <summary>
		/// Gets the object of which this object is an occurrence, or <see langword="null"/> if this object is not an occurrence.
		/// </summary>
		IDesignFace IDesignFace.Original
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the occurrence of this face as found in a particular path (assembly instance) through an assembly tree.
		/// </summary>
		public new IDesignFace GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignFace)base.GetOccurrence(instancePath);
		}

		/// <summary>
		/// Gets the occurrence of this face within a particular assembly instance.
		/// </summary>
		public new IDesignFace GetOccurrence(Instance instance)
		{
			return (IDesignFace)base.GetOccurrence(instance);
		}

		/// <summary>
		/// Gets the occurrence of this face within the instance to which a particular object is an occurrence.
		/// </summary>
		public new IDesignFace GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignFace)base.GetOccurrence(companionOcc);
		}

		/// <summary>
		/// Returns the parent of the object, if any.
		/// </summary>
		public new DesignBody Parent
		{
			get
			{
				return (DesignBody)base.Parent;
			}
		}

		/// <summary>
		/// Returns the parent of the object, if any.
		/// </summary>
		IDesignBody IDesignFace.Parent
		{
			get
			{
				return Parent;
			}
		}

		/// <summary>
		/// Returns a collection containing all the edges of the face.
		/// </summary>
		public ICollection<DesignEdge> Edges
		{
		get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignEdge.Wrap(Subject.Edges); }); }
		}

		/// <summary>
		/// Returns a collection containing all the edges of the face.
		/// </summary>
		ICollection<IDesignEdge> IDesignFace.Edges
		{
		get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignEdgeGeneral.Wrap(Subject.Edges); }); }
		}

		/// <summary>
		/// Returns a collection containing all the faces adjacent to the face's edges.
		/// </summary>
		public ICollection<DesignFace> AdjacentFaces
		{
		get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap(Subject.AdjacentFaces); }); }
		}

		/// <summary>
		/// Returns a collection containing all the faces adjacent to the face's edges.
		/// </summary>
		ICollection<IDesignFace> IDesignFace.AdjacentFaces
		{
		get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignFaceGeneral.Wrap(Subject.AdjacentFaces); }); }
		}

		/// <summary>
		/// Gets the color associated to this object in the provided context.
		/// </summary>
		/// <param name="context">The context to look in, or <see langword="null" /> to match any override context.</param>
		public Color? GetColor(IAppearanceContext context)
		{
			return RemoteObject.Result(Access.Read, UseThread.Any, delegate
			{
				// A null context unwraps to null, which is how "match any override context"
				// reaches GetOverrideColor.
				IHasVisualOverride a = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
				return ((IHasParentColorOverride)Subject).GetOverrideColor(a);
			});
		}

		/// <summary>
		/// Sets the color that is associated to this object in a particular context.
		/// </summary>
		/// <param name="context">The context in which to set the color.</param>
		/// <param name="color">The color to set, or <see langword="null" /> to clear any existing color in that context.</param>
		public void SetColor(IAppearanceContext context, Color? color)
		{
			RemoteObject.Execute(Access.Write, UseThread.Any, delegate
			{
				INominalFace e = Subject;
				IHasVisualOverride a = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
				// This is the colour the face gets from its parent body in the same context, and
				// it is passed as the base colour.
				Color b = AppearanceHelper.GetColor((OblaLio.IHasColor)e.Parent, a);
				IHasParentColorOverride obj = (IHasParentColorOverride)e;
				// A null color is replaced by the parent's colour, so the stored override equals
				// what the face would show from its parent.
				Color color3 = color ?? b;
				obj.UpdateOverrideColor(color3, b, a);
			});
		}

		/// <summary>
		/// Returns the collection of geometric shape properties applicable for this face.
		/// </summary>
		public Modeler.Face Shape
		{
			get
			{
				// Casts to the internal OblaLio.IDesignFace, not the API interface, to reach
				// ModelerFace.
				return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return OblaLio.Api.V23.Modeler.Face.Wrap(((OblaLio.IDesignFace)Subject).ModelerFace); });
			}
		}

		/// <summary>
		/// Returns the collection of geometric shape properties applicable for the owner.
		/// </summary>
		Geometry.ITrimmedSurface IHasTrimmedSurface.Shape
		{
			get
			{
				// Every shape interface returns the same Face wrapper as the public Shape
				// property.
				return Shape;
			}
		}

		/// <summary>
		/// Returns the collection of geometric shape properties applicable for the owner.
		/// </summary>
		ITrimmedGeometry IHasTrimmedGeometry.Shape
		{
			get
			{
				return Shape;
			}
		}

		/// <summary>
		/// Gets the key that uniquely identifies an exported item when exporting to neutral formats such as IGES or STEP.
		/// </summary>
		public string ExportIdentifier
		{
			get
			{
				return ExportIdentifierHelper.GetIdentifier(Subject);
			}
		}

		/// <summary>
		/// Returns the collection of geometric shape properties applicable for the owner.
		/// </summary>
		IShape IHasShape.Shape
		{
			get
			{
				return Shape;
			}
		}

		/// <summary>
		/// Returns the collection of geometric shape properties applicable for the owner.
		/// </summary>
		ISurfaceShape IHasSurfaceShape.Shape
		{
			get
			{
				return Shape;
			}
		}

		/// <summary>
		/// Returns the area of the face.
		/// </summary>
		public double Area
		{
		get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return NominalMassProperties.GetArea(Subject); }); }
		}

		/// <summary>
		/// Returns the perimeter of the face.
		/// </summary>
		public double Perimeter
		{
		get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return NominalMassProperties.GetPerimeter(Subject); }); }
		}

		/// <summary>
		/// Returns the surface material of the face, or <see langword="null"/> if it has none.
		/// </summary>
		public SurfaceMaterial SurfaceMaterial
		{
			get
			{
				return RemoteObject.Result(Access.Read, UseThread.Any,
				delegate
				{
					IColorMaterial a;
					// Null when the face has no surface colour material, not an empty material.
					return SurfaceColor.TryGetSurfaceColorMaterial(Subject, out a) ? GraphicsMaterialHelper.ToExternal(a) : null;
				});
			}
		}

		#region Wrapper Creator
		/// <summary>
		/// The Extension attribute ties this creator to INominalFace subjects, so faces wrap as
		/// DesignFace rather than as a plain DocObject.
		/// </summary>
		[Extension(typeof(INominalFace))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignFace((INominalFace)subject);
			}
		}
		#endregion Wrapper Creator
	}
}
