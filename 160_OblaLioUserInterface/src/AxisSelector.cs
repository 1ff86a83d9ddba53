/*
 * Picks datum axes, in 3D only; 2D always returns empty. Each visible axis that has a datum
 * display in the view contributes its displayed trimmed curve. When the transform from the axis's
 * master is not identity, that curve is first moved by the transform and then tested against the
 * pick box.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public class AxisSelector : AbstractPickBoxSelector
	{
		public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
		{
			return EmptyCollection<IEvaluation>.Default;
		}

		public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
		{
			if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Axis))
			{
				return SelectAxes(pickBoxInfo);
			}

			return EmptyCollection<IEvaluation>.Default;
		}

		private ICollection<IEvaluation> SelectAxes(PickBoxInfo pickBoxInfo)
		{
			var ret = new LazyList<IEvaluation>();

			if (pickBoxInfo.Part != null)
			{
				foreach (IDatumLine axis in pickBoxInfo.Part.WalkChildren<IDatumLine>(pickBoxInfo.Part))
				{
					if (!AppearanceHelper.IsVisible(axis, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
					{
						continue;
					}

					// An axis without a display in this view has no curve to test, so it is
					// skipped.
					DatumLineDisplay display = pickBoxInfo.View.DemandDatumDisplay(axis);
					if (display == null)
					{
						continue;
					}

					Matrix trans = TransformOcc.GetTransformFromMaster(axis);
					ITrimmedCurve trimmedCurve = display.TrimmedCurve;
					// The display curve is moved by the transform from the master so that the test
					// matches where this occurrence sits; an identity transform leaves the curve
					// as it is.
					if (trans.IsIdentity == false)
					{
						trimmedCurve = TrimmedCurve.Create(trimmedCurve, trans);
					}

					if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve))
					{
						ret.Add(axis);
					}
				}
			}

			return SelectionHelper.CompressSelection(ret.List);
		}
	}
}
