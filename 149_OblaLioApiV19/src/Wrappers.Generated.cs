/*
 * Wraps internal mesh-point and sheet-metal-junction objects in public API types, and exposes
 * remote data as read-only list, collection and enumerator views. Each mesh concept comes in a
 * pair of classes: a master class that wraps IMeshPoint, and a General class that wraps the
 * occurrence IMeshPointOcc and narrows the base class's Master, Original and GetOccurrence results
 * by casting. The static Wrap and Unwrap overloads convert single items by delegating to the base
 * class and casting, and they map collections element by element through the single-item form.
 * Each nested Creator builds a wrapper by casting an IEvaluation subject to the interface named in
 * its Extension attribute. Property reads run through RemoteObject.Result with read access on any
 * thread, and the Remote views throw Error.ReadOnly from every mutator.
 */
#pragma warning disable 0108
using OblaLio;
using OblaLio.Api;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace OblaLio.Api.V19
{
	/// <summary>
	/// Occurrence-side wrapper for a mesh region: its only constructor takes an IMeshPointOcc, and
	/// each property casts the shared DesignMeshItemGeneral result to the region-specific type.
	/// </summary>
	class DesignMeshRegionGeneral : DesignMeshItemGeneral, IDesignMeshRegion, IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		internal DesignMeshRegionGeneral(IMeshPointOcc subject) : base(subject)
		{
		}
		
		/// <summary>
		/// The cast holds because the only constructor of this class accepts an IMeshPointOcc.
		/// </summary>
		internal new IMeshPointOcc RawSubject
		{
			get
			{
				return (IMeshPointOcc) base.RawSubject;
			}
		}
		
		/// <summary>
		/// Unlike RawSubject, this goes through Unwrap, so any checks the base Unwrap makes apply.
		/// The result is then cast back to the occurrence interface.
		/// </summary>
		new IMeshPointOcc Subject
		{
			get
			{
				return (IMeshPointOcc) Unwrap("this", (IDesignMeshRegion) this);
			}
		}
		
		/// <summary>
		/// A null result passes the cast unchanged. A wrapper that does not implement
		/// IDesignMeshRegion throws InvalidCastException.
		/// </summary>
		internal static new IDesignMeshRegion Wrap(IMeshPoint subject)
		{
			return (IDesignMeshRegion) DesignMeshItemGeneral.Wrap(subject);
		}
		
		/// <summary>
		/// Maps each subject through the single-item Wrap into a new array.
		/// </summary>
		internal static new ICollection<IDesignMeshRegion> Wrap(ICollection<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		internal static new IList<IDesignMeshRegion> Wrap(IList<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		/// <summary>
		/// Casting to IDesignMeshItem selects the base single-item overload, so the region wrapper
		/// is unwrapped by the shared item logic.
		/// </summary>
		internal static new IMeshPoint Unwrap(string argName, IDesignMeshRegion wrapper)
		{
			return DesignMeshItemGeneral.Unwrap(argName, (IDesignMeshItem) wrapper);
		}
		
		/// <summary>
		/// The lambda captures argName, so every element is unwrapped under the same argument name.
		/// </summary>
		internal static new ICollection<IMeshPoint> Unwrap(string argName, ICollection<IDesignMeshRegion> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		internal static new IList<IMeshPoint> Unwrap(string argName, IList<IDesignMeshRegion> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		/// <summary>
		/// Built from the unwrapped Subject and typed to the interface, so the moniker resolves to
		/// an IDesignMeshRegion.
		/// </summary>
		public new Moniker<IDesignMeshRegion> Moniker
		{
			get
			{
				return OblaLio.Api.V19.Moniker<IDesignMeshRegion>.GetMoniker(Subject);
			}
		}
		
		public new IDesignMeshRegion Original
		{
			get
			{
				return (IDesignMeshRegion) base.Original;
			}
		}
		
		/// <summary>
		/// Narrows the base master to the concrete DesignMeshRegion master wrapper.
		/// </summary>
		new public DesignMeshRegion Master
		{
			get
			{
				return (DesignMeshRegion) base.Master;
			}
		}
		
		/// <summary>
		/// All three GetOccurrence overloads resolve through the base class and only narrow the
		/// returned type.
		/// </summary>
		public new IDesignMeshRegion GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignMeshRegion) base.GetOccurrence(instancePath);
		}
		
		public new IDesignMeshRegion GetOccurrence(Instance instance)
		{
			return (IDesignMeshRegion) base.GetOccurrence(instance);
		}
		
		public new IDesignMeshRegion GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignMeshRegion) base.GetOccurrence(companionOcc);
		}
		
		/// <summary>
		/// Subject is read inside the lambda, so the unwrap and the face lookup both run within the
		/// RemoteObject.Result call.
		/// </summary>
		public ICollection<MeshFace> Faces
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MeshPointHelper.GetFaces(Subject));
			}
		}

		/// <summary>
		/// Registered for IMeshPointOcc subjects and creates the occurrence-side region wrapper.
		/// </summary>
		[Extension(typeof(IMeshPointOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshRegionGeneral((IMeshPointOcc) subject);
			}
		}
	}

	
	/// <summary>
	/// Represents a region in a design mesh.
	/// </summary>
	public class DesignMeshRegion : DesignMeshItem, IDesignMeshRegion, IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		/// <summary>
		/// Master-side wrapper for a mesh region around an IMeshPoint. It is its own Master and has
		/// no Original.
		/// </summary>
		internal DesignMeshRegion(IMeshPoint subject) : base(subject)
		{
		}
		
		/// <summary>
		/// No cast is needed here because the base Unwrap already yields IMeshPoint.
		/// </summary>
		new IMeshPoint Subject
		{
			get
			{
				return Unwrap("this", this);
			}
		}
		
		internal static new DesignMeshRegion Wrap(IMeshPoint subject)
		{
			return (DesignMeshRegion) DesignMeshItem.Wrap(subject);
		}
		
		internal static new ICollection<DesignMeshRegion> Wrap(ICollection<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		internal static new IList<DesignMeshRegion> Wrap(IList<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		/// <summary>
		/// Casting to DesignMeshItem selects the base single-item overload.
		/// </summary>
		internal static new IMeshPoint Unwrap(string argName, DesignMeshRegion wrapper)
		{
			return DesignMeshItem.Unwrap(argName, (DesignMeshItem) wrapper);
		}
		
		internal static new ICollection<IMeshPoint> Unwrap(string argName, ICollection<DesignMeshRegion> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		internal static new IList<IMeshPoint> Unwrap(string argName, IList<DesignMeshRegion> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		/// <summary>
		/// Returns a moniker that may be used to reference this object at a later time.
		/// </summary>
		public new Moniker<DesignMeshRegion> Moniker
		{
			get
			{
				return OblaLio.Api.V19.Moniker<DesignMeshRegion>.GetMoniker(Subject);
			}
		}
		
		/// <summary>
		/// Shares the same Subject as the public Moniker, but types the moniker to the interface
		/// for callers that hold an IDesignMeshRegion.
		/// </summary>
		Moniker<IDesignMeshRegion> IDesignMeshRegion.Moniker
		{
			get
			{
				return OblaLio.Api.V19.Moniker<IDesignMeshRegion>.GetMoniker(Subject);
			}
		}
		
		/// <summary>
		/// A master is its own master, so no lookup is made.
		/// </summary>
		DesignMeshRegion IDesignMeshRegion.Master
		{
			get
			{
				return this;
			}
		}
		
		/// <summary>
		/// Always null for a master, so callers going through IDesignMeshRegion.Original must
		/// handle null.
		/// </summary>
		IDesignMeshRegion IDesignMeshRegion.Original
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Returns the occurrence of this mesh region in the
		/// specified context.
		/// </summary>
		public new IDesignMeshRegion GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignMeshRegion) base.GetOccurrence(instancePath);
		}
		
		/// <summary>
		/// Returns the occurrence of this mesh region in the
		/// specified context.
		/// </summary>
		public new IDesignMeshRegion GetOccurrence(Instance instance)
		{
			return (IDesignMeshRegion) base.GetOccurrence(instance);
		}
		
		/// <summary>
		/// Returns the occurrence of this mesh region in the
		/// specified context.
		/// </summary>
		public new IDesignMeshRegion GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignMeshRegion) base.GetOccurrence(companionOcc);
		}
		
		/// <summary>
		/// Returns the faces that the measurement region tracks
		/// </summary>
		public ICollection<MeshFace> Faces
		{
			get
			{
				// Reads the faces through the same read-access, any-thread path as the occurrence
				// wrapper.
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MeshPointHelper.GetFaces(Subject));
			}
		}
		
		/// <summary>
		/// Registered for IMeshPoint subjects and creates the master region wrapper.
		/// </summary>
		[Extension(typeof(IMeshPoint))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshRegion((IMeshPoint) subject);
			}
		}
	}

	/// <summary>
	/// Occurrence-side wrapper for a mesh topology over IMeshPointOcc. It mirrors
	/// DesignMeshRegionGeneral, but exposes Topology instead of Faces.
	/// </summary>
	class DesignMeshTopologyGeneral : DesignMeshItemGeneral, IDesignMeshTopology, IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		internal DesignMeshTopologyGeneral(IMeshPointOcc subject) : base(subject)
		{
		}
		
		internal new IMeshPointOcc RawSubject
		{
			get
			{
				return (IMeshPointOcc) base.RawSubject;
			}
		}
		
		new IMeshPointOcc Subject
		{
			get
			{
				// Goes through Unwrap, so any checks the base Unwrap makes apply before the cast
				// to IMeshPointOcc.
				return (IMeshPointOcc) Unwrap("this", (IDesignMeshTopology) this);
			}
		}
		
		internal static new IDesignMeshTopology Wrap(IMeshPoint subject)
		{
			return (IDesignMeshTopology) DesignMeshItemGeneral.Wrap(subject);
		}
		
		internal static new ICollection<IDesignMeshTopology> Wrap(ICollection<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		internal static new IList<IDesignMeshTopology> Wrap(IList<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		internal static new IMeshPoint Unwrap(string argName, IDesignMeshTopology wrapper)
		{
			// Casting to IDesignMeshItem selects the shared base single-item overload.
			return DesignMeshItemGeneral.Unwrap(argName, (IDesignMeshItem) wrapper);
		}
		
		internal static new ICollection<IMeshPoint> Unwrap(string argName, ICollection<IDesignMeshTopology> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		internal static new IList<IMeshPoint> Unwrap(string argName, IList<IDesignMeshTopology> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		public new Moniker<IDesignMeshTopology> Moniker
		{
			get
			{
				return OblaLio.Api.V19.Moniker<IDesignMeshTopology>.GetMoniker(Subject);
			}
		}
		
		public new IDesignMeshTopology Original
		{
			get
			{
				return (IDesignMeshTopology) base.Original;
			}
		}
		
		/// <summary>
		/// Narrows the base master to the concrete DesignMeshTopology wrapper.
		/// </summary>
		new public DesignMeshTopology Master
		{
			get
			{
				return (DesignMeshTopology) base.Master;
			}
		}
		
		public new IDesignMeshTopology GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignMeshTopology) base.GetOccurrence(instancePath);
		}
		
		public new IDesignMeshTopology GetOccurrence(Instance instance)
		{
			return (IDesignMeshTopology) base.GetOccurrence(instance);
		}
		
		public new IDesignMeshTopology GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignMeshTopology) base.GetOccurrence(companionOcc);
		}
		
		public MeshTopology Topology
		{
			get
			{
				// Subject is unwrapped inside the lambda, so it runs within the remote read call.
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MeshPointHelper.GetTopology(Subject));
			}
		}

		/// <summary>
		/// Registered for IMeshPointOcc subjects and creates the occurrence-side topology wrapper.
		/// </summary>
		[Extension(typeof(IMeshPointOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshTopologyGeneral((IMeshPointOcc) subject);
			}
		}
	}

	
	/// <summary>
	/// Represents a topology in a design mesh.
	/// </summary>
	public class DesignMeshTopology : DesignMeshItem, IDesignMeshTopology, IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		/// <summary>
		/// Master-side wrapper for a mesh topology around an IMeshPoint. Its interface Master is
		/// itself and its Original is null.
		/// </summary>
		internal DesignMeshTopology(IMeshPoint subject) : base(subject)
		{
		}
		
		new IMeshPoint Subject
		{
			get
			{
				return Unwrap("this", this);
			}
		}
		
		internal static new DesignMeshTopology Wrap(IMeshPoint subject)
		{
			return (DesignMeshTopology) DesignMeshItem.Wrap(subject);
		}
		
		internal static new ICollection<DesignMeshTopology> Wrap(ICollection<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		internal static new IList<DesignMeshTopology> Wrap(IList<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		internal static new IMeshPoint Unwrap(string argName, DesignMeshTopology wrapper)
		{
			// Casting to DesignMeshItem selects the base single-item overload.
			return DesignMeshItem.Unwrap(argName, (DesignMeshItem) wrapper);
		}
		
		internal static new ICollection<IMeshPoint> Unwrap(string argName, ICollection<DesignMeshTopology> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		internal static new IList<IMeshPoint> Unwrap(string argName, IList<DesignMeshTopology> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		/// <summary>
		/// Returns a moniker that may be used to reference this object at a later time.
		/// </summary>
		public new Moniker<DesignMeshTopology> Moniker
		{
			get
			{
				return OblaLio.Api.V19.Moniker<DesignMeshTopology>.GetMoniker(Subject);
			}
		}
		
		/// <summary>
		/// The interface-typed moniker is built from the same Subject as the public concrete-typed
		/// one.
		/// </summary>
		Moniker<IDesignMeshTopology> IDesignMeshTopology.Moniker
		{
			get
			{
				return OblaLio.Api.V19.Moniker<IDesignMeshTopology>.GetMoniker(Subject);
			}
		}
		
		DesignMeshTopology IDesignMeshTopology.Master
		{
			get
			{
				return this;
			}
		}
		
		/// <summary>
		/// Always null for a master wrapper.
		/// </summary>
		IDesignMeshTopology IDesignMeshTopology.Original
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Returns the occurrence of this mesh topology in the
		/// specified context.
		/// </summary>
		public new IDesignMeshTopology GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignMeshTopology) base.GetOccurrence(instancePath);
		}
		
		/// <summary>
		/// Returns the occurrence of this mesh topology in the
		/// specified context.
		/// </summary>
		public new IDesignMeshTopology GetOccurrence(Instance instance)
		{
			return (IDesignMeshTopology) base.GetOccurrence(instance);
		}
		
		/// <summary>
		/// Returns the occurrence of this mesh topology in the
		/// specified context.
		/// </summary>
		public new IDesignMeshTopology GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignMeshTopology) base.GetOccurrence(companionOcc);
		}
		
		/// <summary>
		/// Returns the tracked topology.
		/// </summary>
		public MeshTopology Topology
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MeshPointHelper.GetTopology(Subject));
			}
		}
		
		/// <summary>
		/// Registered for IMeshPoint subjects and creates the master topology wrapper.
		/// </summary>
		[Extension(typeof(IMeshPoint))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshTopology((IMeshPoint) subject);
			}
		}
	}

	/// <summary>
	/// Read-only list whose size is fixed at construction. Subclasses supply GetItem, IndexOf and
	/// Contains, while every mutator throws Error.ReadOnly.
	/// </summary>
	abstract class RemoteList<T> : RemoteObject, IList<T>
	{
		
		/// <summary>
		/// Captured once, so Count and the bounds checks never reflect later changes to the
		/// underlying data.
		/// </summary>
		readonly int count;
		
		protected RemoteList(int count)
		{
			this.count = count;
		}
		
		public abstract int IndexOf(T item);
		
		protected abstract T GetItem(int index);
		
		public void Insert(int index, T item)
		{
			throw Error.ReadOnly;
		}
		
		public void RemoveAt(int index)
		{
			throw Error.ReadOnly;
		}
		
		public T this[int index]
		{
			get
			{
				// With a count of 3, indexes 0 to 2 reach GetItem, while -1 or 3 throw
				// IndexOutOfRangeException before any remote access.
				if ((0 <= index) && (index < count))
				{
					return GetItem(index);
				}
				else
				{
					throw new IndexOutOfRangeException();
				}
			}
			set
			{
				throw Error.ReadOnly;
			}
		}
		
		public int Count
		{
			get
			{
				return count;
			}
		}
		
		public void Add(T item)
		{
			throw Error.ReadOnly;
		}
		
		public void Clear()
		{
			throw Error.ReadOnly;
		}
		
		public abstract bool Contains(T item);
		
		public void CopyTo(T[] array, int arrayIndex)
		{
			// Fetches each item afresh through GetItem. With a count of 3 and an arrayIndex of 2,
			// it fills array[2], array[3] and array[4].
			for (int index = 0; index < count; index ++)
			{
				array[arrayIndex ++] = GetItem(index);
			}
		}
		
		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		
		public bool Remove(T item)
		{
			throw Error.ReadOnly;
		}
		
		public IEnumerator<T> GetEnumerator()
		{
			// The sequence is lazy, so GetItem runs once per MoveNext rather than up front.
			return new RemoteEnumerator<T>(Enumerable.Range(0, count).Select(GetItem));
		}
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Forwards every IEnumerator member to an enumerator obtained once, in the constructor.
	/// </summary>
	class RemoteEnumerator<T> : RemoteObject, IEnumerator<T>, IDisposable, System.Collections.IEnumerator
	{
		
		readonly IEnumerator<T> source;
		
		public RemoteEnumerator(IEnumerable<T> source)
		{
			this.source = source.GetEnumerator();
		}
		
		public T Current
		{
			get
			{
				return source.Current;
			}
		}
		
		object System.Collections.IEnumerator.Current
		{
			get
			{
				return this.Current;
			}
		}
		
		public bool MoveNext()
		{
			return source.MoveNext();
		}
		
		/// <summary>
		/// The Select iterators that RemoteList and RemoteCollection pass in throw
		/// NotSupportedException from Reset.
		/// </summary>
		public void Reset()
		{
			source.Reset();
		}
		
		public void Dispose()
		{
			source.Dispose();
		}
	}

	/// <summary>
	/// Read-only projection of a source collection. getResult maps source items outward for
	/// enumeration and CopyTo, and getSource maps a result back for Contains.
	/// </summary>
	class RemoteCollection<TSource, TResult> : RemoteObject, ICollection<TResult>
	{
		
		readonly ICollection<TSource> source;
		
		readonly Func<TSource, TResult> getResult;
		
		readonly Func<TResult, TSource> getSource;
		
		public RemoteCollection(ICollection<TSource> source, Func<TSource, TResult> getResult, Func<TResult, TSource> getSource)
		{
			this.source = source;
			this.getResult = getResult;
			this.getSource = getSource;
		}
		
		public void Add(TResult item)
		{
			throw Error.ReadOnly;
		}
		
		public void Clear()
		{
			throw Error.ReadOnly;
		}
		
		public bool Contains(TResult item)
		{
			// Contains is correct only if getSource maps a result to the same source item that
			// getResult produced it from.
			return source.Contains(getSource(item));
		}
		
		public void CopyTo(TResult[] array, int arrayIndex)
		{
			// Converts each source item in the source's enumeration order, writing consecutive
			// slots from arrayIndex.
			foreach (TSource item in source)
			{
				array[arrayIndex ++] = getResult(item);
			}
		}
		
		public int Count
		{
			get
			{
				// Read live from the source, unlike RemoteList, whose count is fixed.
				return source.Count;
			}
		}
		
		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		
		public bool Remove(TResult item)
		{
			throw Error.ReadOnly;
		}
		
		public IEnumerator<TResult> GetEnumerator()
		{
			// The cast selects the LINQ Select overload, so getResult runs lazily per element as
			// the enumerator advances.
			return new RemoteEnumerator<TResult>(((IEnumerable<TSource>) source).Select((item) => getResult(item)));
		}
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
    #pragma warning restore 1591
}

namespace OblaLio.Api.V19
{
	/// <summary>
	/// Occurrence-side wrapper for an axial bend over ISheetMetalJunctionOcc. The axis is mapped
	/// into occurrence space, and other bend data is read from or written to Master.
	/// </summary>
	class AxialBendGeneral : BendGeneral, IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle
	{
		internal AxialBendGeneral(ISheetMetalJunctionOcc subject) : base(subject)
		{
		}
		
		internal new ISheetMetalJunctionOcc RawSubject
		{
			get
			{
				return (ISheetMetalJunctionOcc) base.RawSubject;
			}
		}
		
		new ISheetMetalJunctionOcc Subject
		{
			get
			{
				return (ISheetMetalJunctionOcc) Unwrap("this", (IAxialBend) this);
			}
		}
		
		internal static new IAxialBend Wrap(ISheetMetalJunction subject)
		{
			// The subject is passed as ISheetMetalBase to reach the shared bend Wrap, and the
			// result is narrowed to IAxialBend.
			return (IAxialBend) BendGeneral.Wrap((ISheetMetalBase) subject);
		}
		
		internal static new ICollection<IAxialBend> Wrap(ICollection<ISheetMetalJunction> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		internal static new IList<IAxialBend> Wrap(IList<ISheetMetalJunction> subjects)
		{
			return subjects.ToArray(Wrap);
		}
		
		internal static new ISheetMetalJunction Unwrap(string argName, IAxialBend wrapper)
		{
			// The shared bend Unwrap yields a base subject, which is cast to ISheetMetalJunction.
			return (ISheetMetalJunction) BendGeneral.Unwrap(argName, (IBend) wrapper);
		}
		
		internal static new ICollection<ISheetMetalJunction> Unwrap(string argName, ICollection<IAxialBend> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		internal static new IList<ISheetMetalJunction> Unwrap(string argName, IList<IAxialBend> wrappers)
		{
			return wrappers.ToArray((wrapper) => Unwrap(argName, wrapper));
		}
		
		public new Moniker<IAxialBend> Moniker
		{
			get
			{
				return OblaLio.Api.V19.Moniker<IAxialBend>.GetMoniker(Subject);
			}
		}
		
		public new IAxialBend Original
		{
			get
			{
				return (IAxialBend) base.Original;
			}
		}
		
		new public AxialBend Master
		{
			get
			{
				return (AxialBend) base.Master;
			}
		}
		
		public new IAxialBend GetOccurrence(IList<Instance> instancePath)
		{
			return (IAxialBend) base.GetOccurrence(instancePath);
		}
		
		public new IAxialBend GetOccurrence(Instance instance)
		{
			return (IAxialBend) base.GetOccurrence(instance);
		}
		
		public new IAxialBend GetOccurrence(IDocObject companionOcc)
		{
			return (IAxialBend) base.GetOccurrence(companionOcc);
		}
		
		/// <summary>
		/// Returns the axis of the bend.
		/// </summary>
		public Line Axis
		{
			get
			{
				// Maps the master's axis into this occurrence's space. If TransformToMaster
				// translates by +10 along X, a master axis through the origin becomes an axis
				// through x = -10.
				return TransformToMaster.Inverse * Master.Axis;
			}
		}
		
		/// <summary>
		/// Gets or sets the steps that define the bend
		/// </summary>
		public IList<BendStep> BendSteps
		{
			get
			{
				// Both get and set pass straight to the master with no transform, so setting steps
				// through an occurrence changes the master's steps.
				return Master.BendSteps;
			}
			set
			{
				Master.BendSteps = value;
			}
		}
		
		/// <summary>
		/// Returns the corners referenced by this feature.
		/// </summary>
		public ICollection<ISheetMetalCorner> Corners
		{
			get
			{
				// Each master corner is mapped to its occurrence alongside this bend. The
				// IDocObject cast selects the companion overload, and ToArray takes a snapshot.
				return Master.Corners.Select((corner) => corner.GetOccurrence((IDocObject) this)).ToArray();
			}
		}
		
		/// <summary>
		/// Returns the angle of the bend.
		/// </summary>
		public double Angle
		{
			get
			{
				// Read from the master with no transform.
				return Master.Angle;
			}
		}
		
		/// <summary>
		/// Sets the angle of the bend at a particular face.
		/// </summary>
		/// <param name="angle">The angle.</param>
		/// <param name="referenceFace">
		/// The face along which the angle will be measured, or <see langword="null"/>.
		/// </param>
		public void SetAngle(double angle, IDesignFace referenceFace)
		{
			// A reference face is swapped for its master so the master receives a face in its own
			// space. A null reference face passes through as null.
			Master.SetAngle(angle, (referenceFace != null) ? referenceFace.Master : null);
		}

		/// <summary>
		/// Registered for ISheetMetalJunctionOcc subjects and creates the occurrence-side axial
		/// bend wrapper.
		/// </summary>
		[Extension(typeof(ISheetMetalJunctionOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new AxialBendGeneral((ISheetMetalJunctionOcc) subject);
			}
		}
	}
}
