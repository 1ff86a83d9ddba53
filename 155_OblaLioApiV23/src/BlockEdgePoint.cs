using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wrapper for a master edge point, registered for the raw IBlockEdgePoint type.
	/// </summary>
	public class BlockEdgePoint : DocObject, IBlockEdgePoint, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
	{
		[Extension(typeof(global::OblaLio.IBlockEdgePoint))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new BlockEdgePoint((global::OblaLio.IBlockEdgePoint)subject);
			}
		}

		private global::OblaLio.IBlockEdgePoint Subject
		{
			get
			{
				return BlockEdgePoint.Unwrap("this", this);
			}
		}

		new internal static BlockEdgePoint Wrap(global::OblaLio.IBlockEdgePoint subject)
		{
			return (BlockEdgePoint)DocObject.Wrap(subject);
		}

		new internal static ICollection<BlockEdgePoint> Wrap(ICollection<global::OblaLio.IBlockEdgePoint> subjects)
		{
			return CollectionHelper.ToArray<global::OblaLio.IBlockEdgePoint, BlockEdgePoint>(subjects, new Converter<global::OblaLio.IBlockEdgePoint, BlockEdgePoint>(BlockEdgePoint.Wrap));
		}

		new internal static IList<BlockEdgePoint> Wrap(IList<global::OblaLio.IBlockEdgePoint> subjects)
		{
			return CollectionHelper.ToArray<global::OblaLio.IBlockEdgePoint, BlockEdgePoint>(subjects, new Converter<global::OblaLio.IBlockEdgePoint, BlockEdgePoint>(BlockEdgePoint.Wrap));
		}

		new internal static global::OblaLio.IBlockEdgePoint Unwrap(string argName, BlockEdgePoint wrapper)
		{
			return (global::OblaLio.IBlockEdgePoint)DocObject.Unwrap(argName, wrapper);
		}



		public Moniker<BlockEdgePoint> Moniker
		{
			get
			{
				return Moniker<BlockEdgePoint>.GetMoniker(this.Subject);
			}
		}

		Moniker<IBlockEdgePoint> IBlockEdgePoint.Moniker
		{
			get
			{
				return Moniker<IBlockEdgePoint>.GetMoniker(this.Subject);
			}
		}

		BlockEdgePoint IBlockEdgePoint.Master
		{
			get
			{
				// A master point is its own master and, through the interface, has a null
				// Original.
				return this;
			}
		}

		IBlockEdgePoint IBlockEdgePoint.Original
		{
			get
			{
				return null;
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
				// The parent is cast to the concrete BlockEdge and then returned as IBlockEdge;
				// the cast fails if the parent is of another type.
				return (BlockEdge)((IDocObject)this).Parent;
			}
		}

		IBlockEdge IBlockEdgePoint.Parent
		{
			get
			{
				// The interface member goes through the public Parent so both return the same
				// object.
				return this.Parent;
			}
		}

		internal BlockEdgePoint(global::OblaLio.IBlockEdgePoint subject) : base(subject)
		{
		}
	}
}
