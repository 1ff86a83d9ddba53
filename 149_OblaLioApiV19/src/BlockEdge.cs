/*
 * Exposes an internal OblaLio.IBlockEdge as the public BlockEdge by wrapping it and converting it
 * back on the way in. The nested Creator builds a wrapper for a subject. The static Wrap and
 * Unwrap overloads hand single items to DocObject and convert collections element by element
 * through CollectionHelper.ToArray. Moniker and EdgeSplitPoints do not keep a field; they read the
 * subject back through Unwrap("this", this) on each call.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
	public class BlockEdge : DocObject, IBlockEdge, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		/// <summary>
		/// The Extension attribute ties this Creator to the internal IBlockEdge type, so subjects
		/// of that type get a BlockEdge wrapper.
		/// </summary>
		[Extension(typeof(global::OblaLio.IBlockEdge))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new BlockEdge((global::OblaLio.IBlockEdge)subject);
			}
		}

		private global::OblaLio.IBlockEdge Subject
		{
			get
			{
				// "this" is passed as the argument name to DocObject.Unwrap, where a caller's
				// parameter name would otherwise go.
				return BlockEdge.Unwrap("this", this);
			}
		}

		new internal static BlockEdge Wrap(global::OblaLio.IBlockEdge subject)
		{
			return (BlockEdge)DocObject.Wrap(subject);
		}

		new internal static ICollection<BlockEdge> Wrap(ICollection<global::OblaLio.IBlockEdge> subjects)
		{
			// Each element goes through the single-item Wrap above, which casts the DocObject
			// result to BlockEdge, so a subject wrapped as another type throws
			// InvalidCastException.
			return CollectionHelper.ToArray<global::OblaLio.IBlockEdge, BlockEdge>(subjects, new Converter<global::OblaLio.IBlockEdge, BlockEdge>(BlockEdge.Wrap));
		}

		new internal static IList<BlockEdge> Wrap(IList<global::OblaLio.IBlockEdge> subjects)
		{
			return CollectionHelper.ToArray<global::OblaLio.IBlockEdge, BlockEdge>(subjects, new Converter<global::OblaLio.IBlockEdge, BlockEdge>(BlockEdge.Wrap));
		}

		new internal static global::OblaLio.IBlockEdge Unwrap(string argName, BlockEdge wrapper)
		{
			return (global::OblaLio.IBlockEdge)DocObject.Unwrap(argName, wrapper);
		}

		new internal static ICollection<global::OblaLio.IBlockEdge> Unwrap(string argName, ICollection<BlockEdge> wrappers)
		{
			// The lambda captures argName so every element is unwrapped under the same argument
			// name.
			return CollectionHelper.ToArray<BlockEdge, global::OblaLio.IBlockEdge>(wrappers, (BlockEdge wrapper) => BlockEdge.Unwrap(argName, wrapper));
		}

		new internal static IList<global::OblaLio.IBlockEdge> Unwrap(string argName, IList<BlockEdge> wrappers)
		{
			return CollectionHelper.ToArray<BlockEdge, global::OblaLio.IBlockEdge>(wrappers, (BlockEdge wrapper) => BlockEdge.Unwrap(argName, wrapper));
		}

		public Moniker<BlockEdge> Moniker
		{
			get
			{
				return Moniker<BlockEdge>.GetMoniker(this.Subject);
			}
		}

		/// <summary>
		/// The explicit IBlockEdge members return interface-typed values, while the public members
		/// above return the concrete BlockEdge type.
		/// </summary>
		Moniker<IBlockEdge> IBlockEdge.Moniker
		{
			get
			{
				return Moniker<IBlockEdge>.GetMoniker(this.Subject);
			}
		}

		/// <summary>
		/// A BlockEdge reports itself as its master and null as its original.
		/// </summary>
		BlockEdge IBlockEdge.Master
		{
			get
			{
				return this;
			}
		}

		IBlockEdge IBlockEdge.Original
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Each GetOccurrence overload calls the IDocObject implementation through a cast, which
		/// keeps the call from resolving back to this hiding method, and then narrows the result to
		/// IBlockEdge.
		/// </summary>
		new public IBlockEdge GetOccurrence(IList<Instance> instancePath)
		{
			return (IBlockEdge)((IDocObject)this).GetOccurrence(instancePath);
		}

		new public IBlockEdge GetOccurrence(Instance instance)
		{
			return (IBlockEdge)((IDocObject)this).GetOccurrence(instance);
		}

		new public IBlockEdge GetOccurrence(IDocObject companionOcc)
		{
			return (IBlockEdge)((IDocObject)this).GetOccurrence(companionOcc);
		}

		new public Blocking Parent
		{
			get
			{
				// The cast requires the parent to be a Blocking; any other type throws
				// InvalidCastException, and null passes through.
				return (Blocking)((IDocObject)this).Parent;
			}
		}

		IBlocking IBlockEdge.Parent
		{
			get
			{
				return this.Parent;
			}
		}

		public ICollection<BlockEdgePoint> EdgeSplitPoints
		{
			get
			{
				// The read runs inside RemoteObject.Result with read access on any thread. This
				// property wraps points as BlockEdgePoint, while the interface version below wraps
				// them through BlockEdgePointGeneral.
				return RemoteObject.Result<ICollection<BlockEdgePoint>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BlockEdgePoint.Wrap(this.Subject.EdgeSplitPoints));
			}
		}

		ICollection<IBlockEdgePoint> IBlockEdge.EdgeSplitPoints
		{
			get
			{
				return RemoteObject.Result<ICollection<IBlockEdgePoint>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BlockEdgePointGeneral.Wrap(this.Subject.EdgeSplitPoints));
			}
		}

		internal BlockEdge(global::OblaLio.IBlockEdge subject) : base(subject)
		{
		}
	}
}
