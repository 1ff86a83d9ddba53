/*
 * Picks beams in 3D under the Curve filter; 2D always returns empty. A visible beam is picked when
 * none of its path determinants is a sketch curve, it yields a path, and that path curve hits the
 * pick box. The checks short-circuit in that order.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	internal class BeamSelector : AbstractPickBoxSelector
	{
		public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
		{
			return EmptyCollection<IEvaluation>.Default;
		}

		public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
		{
			if (!IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Curve))
			{
				return EmptyCollection<IEvaluation>.Default;
			}

			var ret = new LazyList<IEvaluation>();

			if (pickBoxInfo.Part != null)
			{
				foreach (IBeam beam in pickBoxInfo.Part.WalkChildren<IBeam>(pickBoxInfo.Part))
				{
					if (AppearanceHelper.IsVisible(beam, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)) &&
						!IsSketchCurveBeam(beam) && beam.TryGetPath(out var trimmedCurve) &&
						PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve))
					{
						ret.Add(beam);
					}
				}
			}

			return ret.List;
		}

		/// <summary>
		/// Returns true as soon as any determinant of the beam's path source, evaluated in the
		/// beam's context, is a sketch curve; such beams are left out of this selector. The path
		/// source must implement IHasDeterminants, or the cast throws.
		/// </summary>
		private static bool IsSketchCurveBeam(IBeam beam)
		{
			foreach (IEvaluation determinant in ((IHasDeterminants)beam.PathSource).Determinants(beam.Context))
			{
				if (determinant is ISketchCurve)
				{
					return true;
				}
			}

			return false;
		}
	}
}
