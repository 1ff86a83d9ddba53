using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;
using OblaLio.Collections;
using ITrimmedSurface = OblaLio.Api.V13.Geometry.ITrimmedSurface;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// A face of a design body.
	/// </summary>
	public class DesignFace : DocObject, IDesignFace, IHasTrimmedSurface, IHasArea
	{
		internal DesignFace(INominalFace subject) : base(subject)
		{
		}

		/// <summary>
		/// Goes through DocObject.Unwrap, so any member using Subject throws once the face has
		/// been deleted.
		/// </summary>
		new INominalFace Subject
		{
			get { return (INominalFace)Unwrap("this", this); }
		}

		internal new static DesignFace Wrap(INominalFace subject)
		{
			return (DesignFace)DocObject.Wrap((IEvaluation)subject);
		}

		internal static ICollection<DesignFace> Wrap(ICollection<INominalFace> subjects)
		{
			return CollectionHelper.ToArray<INominalFace, DesignFace>(subjects, Wrap);
		}

		internal static IList<DesignFace> Wrap(IList<INominalFace> subjects)
		{
			return CollectionHelper.ToArray<INominalFace, DesignFace>((ICollection<INominalFace>)subjects, Wrap);
		}

		internal new static INominalFace Unwrap(string argName, DesignFace wrapper)
		{
			return (INominalFace)DocObject.Unwrap(argName, (DocObject)wrapper);
		}

		internal static ICollection<INominalFace> Unwrap(string argName, ICollection<DesignFace> wrappers)
		{
			return CollectionHelper.ToArray<DesignFace, INominalFace>(wrappers, wrapper => Unwrap(argName, wrapper));
		}

		internal static IList<INominalFace> Unwrap(string argName, IList<DesignFace> wrappers)
		{
			return CollectionHelper.ToArray<DesignFace, INominalFace>((ICollection<DesignFace>)wrappers, wrapper => Unwrap(argName, wrapper));
		}

		public new Moniker<DesignFace> Moniker
		{
			get { return Moniker<DesignFace>.GetMoniker(Subject); }
		}

		Moniker<IDesignFace> IDesignFace.Moniker
		{
			get { return Moniker<IDesignFace>.GetMoniker(Subject); }
		}

		/// <summary>
		/// A face wrapper is never an occurrence: it is its own master and has no original.
		/// </summary>
		DesignFace IDesignFace.Master
		{
			get { return this; }
		}

		IDesignFace IDesignFace.Original
		{
			get { return null; }
		}

		public new IDesignFace GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignFace)base.GetOccurrence(instancePath);
		}

		public new IDesignFace GetOccurrence(Instance instance)
		{
			return (IDesignFace)base.GetOccurrence(instance);
		}

		public new IDesignFace GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignFace)base.GetOccurrence(companionOcc);
		}

		public new DesignBody Parent
		{
			get { return (DesignBody)base.Parent; }
		}

		IDesignBody IDesignFace.Parent
		{
			get { return Parent; }
		}

		public ICollection<DesignEdge> Edges
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignEdge.Wrap(Subject.Edges); }); }
		}

		ICollection<IDesignEdge> IDesignFace.Edges
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignEdgeGeneral.Wrap(Subject.Edges); }); }
		}

		public ICollection<DesignFace> AdjacentFaces
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Wrap(Subject.AdjacentFaces); }); }
		}

		ICollection<IDesignFace> IDesignFace.AdjacentFaces
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return DesignFaceGeneral.Wrap(Subject.AdjacentFaces); }); }
		}

		/// <summary>
		/// The modeler face of the design face; every shape interface gives the same wrapper.
		/// </summary>
		public Modeler.Face Shape
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return Modeler.Face.Wrap(((OblaLio.IDesignFace)Subject).ModelerFace); }); }
		}

		ITrimmedSurface IHasTrimmedSurface.Shape
		{
			get { return Shape; }
		}

		ITrimmedGeometry IHasTrimmedGeometry.Shape
		{
			get { return Shape; }
		}

		IShape IHasShape.Shape
		{
			get { return Shape; }
		}

		ISurfaceShape IHasSurfaceShape.Shape
		{
			get { return Shape; }
		}

		public double Area
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return NominalMassProperties.GetArea(Subject); }); }
		}

		public double Perimeter
		{
			get { return RemoteObject.Result(Access.Read, UseThread.Any, delegate { return NominalMassProperties.GetPerimeter(Subject); }); }
		}

		#region Wrapper Creator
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
