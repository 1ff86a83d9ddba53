/*
 * Presents a curve held in a script smart variable as a sketch item: the curve is cast to a design
 * curve, which gives the parent, and the constraints come from a sketch item built on each read.
 */
using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Selection
{
	public class SketchCurveVariableWrapper : CurveSmartVariableWrapper, ISketchItem
	{
		internal SketchCurveVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable)
		{
		}

		public IDesignCurve SketchCurve
		{
			// Null when the wrapped curve is not a design curve.
			get { return Curve as IDesignCurve; }
		}

		public ICollection<IConstraintItem> Constraints
		{
			get { return new SketchItem(SketchCurve, Curve).Constraints; }
		}

		public IDocObject Parent
		{
			get { return SketchCurve.Parent; }
		}
	}
}
