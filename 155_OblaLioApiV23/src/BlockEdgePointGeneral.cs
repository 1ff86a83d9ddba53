using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wrapper for an edge point occurrence, registered for IBlockEdgePointOcc; BlockEdgePoint
	/// wraps master points.
	/// </summary>
	internal class BlockEdgePointGeneral : DocObjectGeneral, IBlockEdgePoint, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		[Extension(typeof(IBlockEdgePointOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new BlockEdgePointGeneral((IBlockEdgePointOcc)subject);
			}
		}

		new internal IBlockEdgePointOcc RawSubject
		{
			get
			{
				return (IBlockEdgePointOcc)base.RawSubject;
			}
		}

		private IBlockEdgePointOcc Subject
		{
			get
			{
				// Going through Unwrap reports a deleted or invalid subject under the argument
				// name "this".
				return (IBlockEdgePointOcc)Unwrap("this", this);
			}
		}

		new internal static IBlockEdgePoint Wrap(global::OblaLio.IBlockEdgePoint subject)
		{
			return (IBlockEdgePoint)DocObjectGeneral.Wrap(subject);
		}

		new internal static ICollection<IBlockEdgePoint> Wrap(ICollection<global::OblaLio.IBlockEdgePoint> subjects)
		{
			// Maps each element through the single-item Wrap into a new array, keeping the order.
			return CollectionHelper.ToArray<global::OblaLio.IBlockEdgePoint, IBlockEdgePoint>(subjects, new Converter<global::OblaLio.IBlockEdgePoint, IBlockEdgePoint>(BlockEdgePointGeneral.Wrap));
		}

		new internal static IList<IBlockEdgePoint> Wrap(IList<global::OblaLio.IBlockEdgePoint> subjects)
		{
			return CollectionHelper.ToArray<global::OblaLio.IBlockEdgePoint, IBlockEdgePoint>(subjects, new Converter<global::OblaLio.IBlockEdgePoint, IBlockEdgePoint>(BlockEdgePointGeneral.Wrap));
		}

		new internal static global::OblaLio.IBlockEdgePoint Unwrap(string argName, IBlockEdgePoint wrapper)
		{
			return (global::OblaLio.IBlockEdgePoint)DocObjectGeneral.Unwrap(argName, wrapper);
		}



		public Moniker<IBlockEdgePoint> Moniker
		{
			get
			{
				return Moniker<IBlockEdgePoint>.GetMoniker(this.Subject);
			}
		}

		new public IBlockEdgePoint Original
		{
			get
			{
				return (IBlockEdgePoint)base.Original;
			}
		}

		new public BlockEdgePoint Master
		{
			get
			{
				// The master of a point occurrence is always the concrete BlockEdgePoint.
				return (BlockEdgePoint)base.Master;
			}
		}

		new public IBlockEdgePoint GetOccurrence(IList<Instance> instancePath)
		{
			return (IBlockEdgePoint)((IDocObject)this).GetOccurrence(instancePath);
		}

		new public IBlockEdgePoint GetOccurrence(Instance instance)
		{
			return (IBlockEdgePoint)((IDocObject)this).GetOccurrence(instance);
		}

		new public IBlockEdgePoint GetOccurrence(IDocObject companionOcc)
		{
			return (IBlockEdgePoint)((IDocObject)this).GetOccurrence(companionOcc);
		}

		new public IBlockEdge Parent
		{
			get
			{
				// A point's parent is the edge that holds it, not the blocking.
				return (IBlockEdge)((IDocObject)this).Parent;
			}
		}

		internal BlockEdgePointGeneral(IBlockEdgePointOcc subject) : base(subject)
		{
		}
	}
}
