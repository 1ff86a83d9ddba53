/*
 * Presents a mesh point occurrence as an IDesignMeshLoop. The nested Creator is registered for
 * IMeshPointOcc subjects by its Extension attribute and builds this class. The static Wrap
 * overloads cast the base wrapper's result, and the Unwrap overloads go back to the raw mesh
 * point. Members such as Edges and Moniker work on the unwrapped Subject, and Edges is read inside
 * a read-access remote call.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19
{
	// Design-level wrapper
	internal class DesignMeshLoopGeneral : DesignMeshItemGeneral, IDesignMeshLoop
	{
		internal DesignMeshLoopGeneral(IMeshPointOcc subject) : base(subject)
		{
		}

		internal new IMeshPointOcc RawSubject => base.RawSubject;

		// Overloaded Wrapper Helpers
		//-------------------------------------------------------------------------------------------------------------

		private IMeshPointOcc Subject => (IMeshPointOcc) Unwrap("this", (IDesignMeshLoop) this);

		/// <summary>
		/// Casts the wrapper returned by the base class to IDesignMeshLoop. The cast throws
		/// InvalidCastException if that wrapper does not implement the interface.
		/// </summary>
		internal new static IDesignMeshLoop Wrap(IMeshPoint subject)
		{
			return (IDesignMeshLoop) DesignMeshItemGeneral.Wrap(subject);
		}

		/// <summary>
		/// Each element is wrapped one at a time into a new array, so the result keeps the input's
		/// order and count.
		/// </summary>
		internal new static ICollection<IDesignMeshLoop> Wrap(ICollection<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}

		internal new static IList<IDesignMeshLoop> Wrap(IList<IMeshPoint> subjects)
		{
			return subjects.ToArray(Wrap);
		}

		internal static IMeshPoint Unwrap(string argName, IDesignMeshLoop wrapper)
		{
			return DesignMeshItemGeneral.Unwrap(argName, wrapper);
		}

		/// <summary>
		/// The same argName is passed for every element.
		/// </summary>
		internal static ICollection<IMeshPoint> Unwrap(string argName, ICollection<IDesignMeshLoop> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		internal static IList<IMeshPoint> Unwrap(string argName, IList<IDesignMeshLoop> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		// Properties
		//-------------------------------------------------------------------------------------------------------------

		// The Moniker for this design object.
		public Moniker<IDesignMeshLoop> Moniker => Moniker<IDesignMeshLoop>.GetMoniker(Subject);

		// The original object, if this one is a drag/move occurrence; otherwise, this object.
		public IDesignMeshLoop Original => (IDesignMeshLoop) base.Original;

		// The master object for this object in the current design context.
		public DesignMeshLoop Master => (DesignMeshLoop) base.Master;

		// Returns the matching occurrence in this context
		public new IDesignMeshLoop GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignMeshLoop) base.GetOccurrence(instancePath);
		}

		public new IDesignMeshLoop GetOccurrence(Instance instance)
		{
			return (IDesignMeshLoop) base.GetOccurrence(instance);
		}

		public new IDesignMeshLoop GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignMeshLoop) base.GetOccurrence(companionOcc);
		}

		// Loop
		#region ILoop members

		// The mesh edges of this loop.
		public ICollection<MeshEdge> Edges
		{
			get
			{
				// Edges are computed from the unwrapped subject inside a read-access remote call,
				// which may run on any thread.
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
					() => MeshPointHelper.GetEdges(Subject));
			}
		}

		#endregion

		/// <summary>
		/// The Extension attribute ties this creator to IMeshPointOcc subjects; it is the only
		/// place in this class that constructs DesignMeshLoopGeneral.
		/// </summary>
		[Extension(typeof (IMeshPointOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignMeshLoopGeneral((IMeshPointOcc) subject);
			}
		}
	}
}
