/*
 * Creates and edits an angle dimension between two sketch curves. Create checks and orders the two
 * selections, then finds the datum that owns the first selection's curve container. It builds a
 * definition on that datum's master, evaluates it in the master's context and, when the datum is a
 * transform occurrence, maps the result to the matching occurrence. The two inversion setters
 * update the reversal flags, recompute chirality and notify the parent dimension. The value handed
 * to the solver is shifted by π when exactly one direction is reversed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.SuperSketcher;
using OblaLio.SuperSketcher.Constraints;
using OblaLio.SuperSketcher.Dimensions;

namespace OblaLio.Sketch
{
	public class AngleDimensionProxy : SketchDimensionProxy, IAngleDimensionProxy, IInvertableSketchDimensionProxy, ISketchDimensionProxy, IHasMoniker<ISketchDimensionProxy>, ISketchConstraintProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericConstraintProxy, IGenericSCProxy, ISCSketchDimensionProxy, ISCSketchConstraintProxy
	{
		protected internal AngleDimensionProxy(IEvalContext context, AngleDimensionProxyDef def)
			: base(context, def)
		{
		}

		public static IAngleDimensionProxy Create(AngleDimensionCreationData dimensionCreationData, IEvaluation dimension, IEvaluation dimensionPresentation)
		{
			IList<SketchSelection> dimensionSelections = dimensionCreationData.DimensionSelections;
			Direction? startDirection = dimensionCreationData.StartDirection;
			Direction? endDirection = dimensionCreationData.EndDirection;
			// ValidateInputData works through ref, so it can fill in both directions and reverse
			// the selection order; everything after this uses its outputs.
			if (!ValidateInputData(ref dimensionSelections, ref startDirection, ref endDirection))
			{
				return null;
			}
			IDatum parentDatum = ((IEvaluation)dimensionSelections.GetFirstMember().CurveContainer).GetParent<IDatum>();
			if (parentDatum == null)
			{
				return null;
			}
			ITransformOcc val = parentDatum as ITransformOcc;
			Definition definition = new AngleDimensionProxyDef(Occurrence.GetMaster<IDatum>(parentDatum).Definition, dimensionSelections, dimension, dimensionPresentation, dimensionCreationData.DimensionValue, dimensionCreationData.FirstFlipped, dimensionCreationData.SecondFlipped, dimensionCreationData.ChiralityCase);
			// The proxy is evaluated in the master datum's context, so an occurrence datum must
			// map the result to its own equivalent below.
			IAngleDimensionProxy val2 = definition.GetEvaluation(((IEvaluation)Occurrence.GetMaster<IDatum>(parentDatum)).Context) as IAngleDimensionProxy;
			if (val != null)
			{
				val2 = ((IOccurrence)val).GetEquivalentOccurrence<IAngleDimensionProxy>(val2);
			}
			return val2;
		}

		public IAngleDimensionProxyDef Definition => (IAngleDimensionProxyDef)(object)base.Definition;

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new AngleDimensionProxyOcc((ITransformInstance)instance, this);
		}

		public bool StartDirInverted
		{
			get
			{
				return Definition.StartDirReversed;
			}
			set
			{
				Definition.StartDirReversed = value;
				((ISketchDimensionProxyDef)Definition).ChiralityCase = (Definition.StartDirReversed ^ Definition.EndDirReversed) ? ChiralityFlag.FlipSecond : ChiralityFlag.NoFlip;
				// The parent dimension is told about the inversion only if it implements
				// IHandleDCMInvertReferences; otherwise only the definition changes.
				IHandleDCMInvertReferences val = ParentDimension as IHandleDCMInvertReferences;
				if (val != null)
				{
					val.InvertStartReference();
				}
			}
		}

		public bool EndDirInverted
		{
			get
			{
				return Definition.EndDirReversed;
			}
			set
			{
				Definition.EndDirReversed = value;
				((ISketchDimensionProxyDef)Definition).ChiralityCase = (Definition.StartDirReversed ^ Definition.EndDirReversed) ? ChiralityFlag.FlipSecond : ChiralityFlag.NoFlip;
				IHandleDCMInvertReferences val = ParentDimension as IHandleDCMInvertReferences;
				if (val != null)
				{
					val.InvertEndReference();
				}
			}
		}

		double ISCSketchDimensionProxy.DimensionValue
		{
			get
			{
				double dimensionValue = ((ISketchDimensionProxyDef)Definition).DimensionValue;
				// With one reversed direction, the angle is measured from the opposite ray, so π
				// is added and the result is wrapped. For example, 3π/2 becomes 5π/2 and then π/2,
				// while 0.5 becomes about 3.64 and stays. A sum of exactly 2π is kept as is.
				if (Definition.StartDirReversed ^ Definition.EndDirReversed)
				{
					dimensionValue = System.Math.PI + dimensionValue;
					if (dimensionValue > System.Math.PI * 2.0)
					{
						dimensionValue -= System.Math.PI * 2.0;
					}
				}
				return dimensionValue;
			}
		}

		/// <summary>
		/// Accepts only two selections, at least one of them in a DCM curve container. Each curve's
		/// direction runs from its trimmed start point to its end point. If either given direction
		/// is missing, both are replaced by the curve directions. If both curves are parallel to
		/// startDirection, the input is kept. Otherwise the curve parallel to startDirection must
		/// come first: if only the second is parallel, the selections are swapped; if neither is,
		/// the input is rejected.
		/// </summary>
		private static bool ValidateInputData(ref IList<SketchSelection> inputSelections, ref Direction? startDirection, ref Direction? endDirection)
		{
			if (inputSelections.Count != 2)
			{
				return false;
			}
			IHasCurveProxy val = inputSelections.GetFirstMember().CurveEval as IHasCurveProxy;
			IHasCurveProxy val2 = inputSelections.GetLastMember().CurveEval as IHasCurveProxy;
			if ((inputSelections.GetFirstMember().CurveContainer as IDCMSketchCurveContainer) == null && (inputSelections.GetLastMember().CurveContainer as IDCMSketchCurveContainer) == null)
			{
				return false;
			}
			Direction val3 = new Direction(val.ProxyTrimmedCurve.StartPoint, val.ProxyTrimmedCurve.EndPoint);
			Direction val4 = new Direction(val2.ProxyTrimmedCurve.StartPoint, val2.ProxyTrimmedCurve.EndPoint);
			if (!startDirection.HasValue || !endDirection.HasValue)
			{
				startDirection = val3;
				endDirection = val4;
				return true;
			}
			if (val3.IsParallelTo(startDirection.Value) && val4.IsParallelTo(startDirection.Value))
			{
				return true;
			}
			if (!val3.IsParallelTo(startDirection.Value))
			{
				if (!val4.IsParallelTo(startDirection.Value))
				{
					return false;
				}
				// Reverse yields a new list, so the caller's variable ends up pointing at a
				// reordered copy.
				inputSelections = inputSelections.Reverse().ToList();
			}
			return true;
		}
	}
}
