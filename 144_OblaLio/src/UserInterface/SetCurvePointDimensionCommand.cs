/*
 * Moves one sketch curve point until a set of UI dimensions reach their target values. Apply
 * checks the targets and, while any enabled dimension is off, calls SetTargetValues. That method
 * intersects each dimension's solution curves, keeps the points that meet every target, and drags
 * the curve point to the candidate nearest the cursor. After at most 10 tries a still-unmet target
 * throws. A failed command makes the vertex dimensions reread the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	internal class SetCurvePointDimensionCommand : WindowCommand, ICommand
	{
		private readonly IInteractionContext currentContext;
		private readonly ICurvePoint curvePoint;
		private readonly IDictionary<UIDimension, double> targetValues;
		private readonly SketchDragContext dragContext;

		public SetCurvePointDimensionCommand(IInteractionWindow window,
			IInteractionContext currentContext,
			SketchDragContext dragContext,
			ICurvePoint curvePoint, IDictionary<UIDimension, double> targetValues)
			: base(window)
		{
			this.currentContext = currentContext;
			this.curvePoint = curvePoint;
			this.targetValues = targetValues;
			this.dragContext = dragContext;
		}

		/// <summary>
		/// Disabled dimensions are skipped, so an empty dictionary or one with only disabled keys
		/// passes.
		/// </summary>
		private static bool CheckTargetValues(IDictionary<UIDimension, double> targetValues)
		{
			foreach (var kvp in targetValues)
			{
				if (kvp.Key.IsEnabled && !kvp.Key.Geometry.EqualValues(kvp.Key.Value, kvp.Value))
					return false;
			}
			return true;
		}

		private void SetTargetValues()
		{
			var curves = new List<IHasCurve>();
			var others = new List<IHasCurve>();
			// Solution curves go into curves until that list holds something; every later
			// dimension's curves go into others, and only curves-against-others intersections are
			// candidates.
			foreach (var dimension in targetValues.Keys)
			{
				(curves.Count == 0 ? curves : others).AddRange(
					dimension.Geometry.GetSolutionSet(
						dimension.GetPlane(((IHostWindow) Window).ActiveView), targetValues[dimension]).OfType<IHasCurve>());
			}
			// Each intersection is kept only if every dimension evaluated at that point equals its
			// target.
			var points = new List<Point3D>(Walk.Filter(UIDimensionHelper.GetSolutionIntersections(curves, others),
				p => targetValues.All(kvp => kvp.Key.Geometry.EqualValues(kvp.Key.Geometry.Evaluate(p).Value, kvp.Value))));

			if (points.Count == 0)
				return;

			var cursorLine = currentContext.ActiveGraphics.CursorLine;
			var plane = currentContext.SketchingPlane;
			Point3D cursorPoint;

			// Fallbacks: no sketching plane gives the world origin; no cursor line, or a line that
			// misses the plane, gives the plane origin.
			if (plane == null)
				cursorPoint = Point3D.Origin;
			else if ((cursorLine == null) || !plane.TryGetPointInPlane(cursorLine, out cursorPoint))
				cursorPoint = plane.Origin;

			// Ascending distance to the cursor, so points[0] is the nearest candidate.
			points.Sort((a, b) =>
			{
				var distA = (cursorPoint - a).Magnitude;
				var distB = (cursorPoint - b).Magnitude;
				return distA.CompareTo(distB);
			});
			
			var unused = EmptyCollection<ISketchCurve>.Default;
			var used = CollectionHelper.Create<ICurvePoint>(new[] { curvePoint });
			// Drags only this curve point by the offset from its current position to the chosen
			// candidate.
			DragCurvesCommand.Execute(Window.RootContext, currentContext, false, dragContext, unused, used, curvePoint, null,
									  points[0] - curvePoint.Point, false, true);
		}

		public string Name
		{
			get { return Properties.Resources.SetSketchDimension; }
		}

		public void Prepare()
		{
		}

		public void Apply()
		{
			// The condition tests before incrementing, so the body runs at most 10 times (itry 0
			// through 9).
			for(int itry=0;itry++<10;)
			{
				if (CheckTargetValues(targetValues))
					break;
				SetTargetValues();
			}
			if (!CheckTargetValues(targetValues))
				throw CommandException.Create(Properties.Resources.SetSketchDimensionFailure);
		}

		public void Complete()
		{
		}

		public void Finally(bool succeeded)
		{
			if (!succeeded)
			{
				// Only SketchVertexDimension keys are refreshed; other dimension types are left as
				// they are.
				foreach (SketchVertexDimension dimension in Walk.Filter<SketchVertexDimension>(targetValues.Keys))
				{
					dimension.OnSessionUpdated(null, new EventArgs());
				}
			}
		}
	}
}
