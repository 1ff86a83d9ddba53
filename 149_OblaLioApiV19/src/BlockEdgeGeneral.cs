/*
 * Exposes an occurrence subject, IBlockEdgeOcc, as an IBlockEdge, alongside BlockEdge, which wraps
 * the master type. Creator builds the wrapper, and the static Wrap and Unwrap overloads go through
 * DocObjectGeneral, converting collections element by element. Instance members fetch the subject
 * again through Unwrap on each call. Original and Master come from the base class and are narrowed
 * by cast, with Master narrowed to the concrete BlockEdge.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
	internal class BlockEdgeGeneral : DocObjectGeneral, IBlockEdge, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		[Extension(typeof(IBlockEdgeOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new BlockEdgeGeneral((IBlockEdgeOcc)subject);
			}
		}

		/// <summary>
		/// Hides the base RawSubject with the narrower occurrence type; the cast throws if the base
		/// holds another type.
		/// </summary>
		new internal IBlockEdgeOcc RawSubject
		{
			get
			{
				return (IBlockEdgeOcc)base.RawSubject;
			}
		}

		private IBlockEdgeOcc Subject
		{
			get
			{
				// This call resolves to this class's Unwrap(string, IBlockEdge), which returns the
				// master interface type, so the result is cast again down to IBlockEdgeOcc.
				return (IBlockEdgeOcc)Unwrap("this", this);
			}
		}

		new internal static IBlockEdge Wrap(global::OblaLio.IBlockEdge subject)
		{
			// Single items are narrowed to the IBlockEdge interface, not to a concrete class.
			return (IBlockEdge)DocObjectGeneral.Wrap(subject);
		}

		new internal static ICollection<IBlockEdge> Wrap(ICollection<global::OblaLio.IBlockEdge> subjects)
		{
			return CollectionHelper.ToArray<global::OblaLio.IBlockEdge, IBlockEdge>(subjects, new Converter<global::OblaLio.IBlockEdge, IBlockEdge>(BlockEdgeGeneral.Wrap));
		}

		new internal static IList<IBlockEdge> Wrap(IList<global::OblaLio.IBlockEdge> subjects)
		{
			return CollectionHelper.ToArray<global::OblaLio.IBlockEdge, IBlockEdge>(subjects, new Converter<global::OblaLio.IBlockEdge, IBlockEdge>(BlockEdgeGeneral.Wrap));
		}

		new internal static global::OblaLio.IBlockEdge Unwrap(string argName, IBlockEdge wrapper)
		{
			return (global::OblaLio.IBlockEdge)DocObjectGeneral.Unwrap(argName, wrapper);
		}

		new internal static ICollection<global::OblaLio.IBlockEdge> Unwrap(string argName, ICollection<IBlockEdge> wrappers)
		{
			// argName is captured, so every element is unwrapped under the same argument name.
			return CollectionHelper.ToArray<IBlockEdge, global::OblaLio.IBlockEdge>(wrappers, (IBlockEdge wrapper) => BlockEdgeGeneral.Unwrap(argName, wrapper));
		}

		new internal static IList<global::OblaLio.IBlockEdge> Unwrap(string argName, IList<IBlockEdge> wrappers)
		{
			return CollectionHelper.ToArray<IBlockEdge, global::OblaLio.IBlockEdge>(wrappers, (IBlockEdge wrapper) => BlockEdgeGeneral.Unwrap(argName, wrapper));
		}

		public Moniker<IBlockEdge> Moniker
		{
			get
			{
				return Moniker<IBlockEdge>.GetMoniker(this.Subject);
			}
		}

		new public IBlockEdge Original
		{
			get
			{
				// A null Original from the base passes through the cast unchanged.
				return (IBlockEdge)base.Original;
			}
		}

		new public BlockEdge Master
		{
			get
			{
				// Master is cast to the concrete BlockEdge, so a master of any other type throws
				// InvalidCastException.
				return (BlockEdge)base.Master;
			}
		}

		/// <summary>
		/// Calling through the IDocObject cast reaches the base implementation rather than this
		/// hiding overload, and the result is then narrowed.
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

		new public IBlocking Parent
		{
			get
			{
				return (IBlocking)((IDocObject)this).Parent;
			}
		}

		public ICollection<IBlockEdgePoint> EdgeSplitPoints
		{
			get
			{
				// The occurrence subject is cast up to the master interface to reach
				// EdgeSplitPoints. Each point is then wrapped through BlockEdgePointGeneral inside
				// a read-access RemoteObject.Result on any thread.
				return RemoteObject.Result<ICollection<IBlockEdgePoint>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BlockEdgePointGeneral.Wrap(((global::OblaLio.IBlockEdge)this.Subject).EdgeSplitPoints));
			}
		}

		internal BlockEdgeGeneral(IBlockEdgeOcc subject) : base(subject)
		{
		}
	}
}
