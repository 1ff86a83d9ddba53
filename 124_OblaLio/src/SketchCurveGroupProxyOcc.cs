/*
 * Wraps a sketch curve group proxy as an occurrence seen through a transform instance. The typed
 * Original, Master and Parent properties only cast the base class's values. Items maps the
 * original's segments into occurrences, group settings are read from Master, and deletion state
 * follows the parent segment.
 */
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	public class SketchCurveGroupProxyOcc : TransformOcc, ISketchCurveGroupProxyOcc
	{
		public SketchCurveGroupProxyOcc(ITransformInstance instance, ISketchCurveGroupProxy eval) : base(instance, eval)
		{
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Passes this occurrence, not the master, as the wrapped evaluation, so a further
			// instance builds on this occurrence.
			return new SketchCurveGroupProxyOcc((ITransformInstance)instance, this);
		}

		public new ISketchCurveGroupProxy Original
		{
			get
			{
				return (ISketchCurveGroupProxy)base.Original;
			}
		}

		public new ISketchCurveGroupProxy Master
		{
			get
			{
				return (ISketchCurveGroupProxy)base.Master;
			}
		}

		public new ISegment Parent
		{
			get
			{
				return (ISegment)base.Parent;
			}
		}

		public ICollection<ISegment> Items
		{
			get
			{
				// Segments come from Original and are turned into occurrences by GetOccurrences,
				// not read from Master.
				return GetOccurrences<ISegment>(Original.Items);
			}
		}

		public bool ExpandOnSelection
		{
			get
			{
				return Master.ExpandOnSelection;
			}
		}

		public int Side
		{
			get
			{
				return Master.Side;
			}
		}

		public void Delete()
		{
		}

		public bool IsDeleted
		{
			get
			{
				// The group counts as deleted exactly when its parent segment does.
				return Parent.IsDeleted;
			}
		}

		public IMoniker<ISketchCurveGroupProxy> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISketchCurveGroupProxy>(sourceContext);
		}

		#region ISelectionGroupProxy Members

		ICollection<IEvaluation> ISelectionGroupProxy.Items
		{
			get
			{
				// Builds a new list on each call, so changes to the returned collection do not
				// reach Items.
				return this.Items.Cast<IEvaluation>().ToList();
			}
		}

		#endregion
	}
}
