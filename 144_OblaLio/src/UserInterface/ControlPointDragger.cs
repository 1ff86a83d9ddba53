using System.Linq;

namespace OblaLio.UserInterface
{
	using OblaLio.Collections;
	using OblaLio.Commands;
	using OblaLio.Geometry;
	using OblaLio.Sketch;

	using System.Collections.Generic;
	using System.Windows.Forms;

	/// <summary>
	/// Class for dragging control points.
	/// </summary>
	internal partial class ControlPointDragger : IDragger
	{
		#region IDragger Members

		/// <summary>
		/// Gets an object that represent an identifier for what this dragger may be working on. This can be used to
		/// identify similar draggers for continuity while passing from one dragger to another.
		/// </summary>
		public ICollection<IEvaluation> HandledEntities
		{
			get { return CollectionHelper.ConvertAll<ICurveControlPoint, IEvaluation>(controlPoints); }
		}

		/// <summary>
		/// Indicates whether this dragger should prevent OblaLio from multi-dragging it's currently selected objects.
		/// </summary>
		public bool NoMultiDrag
		{
			get { return false; }
		}

		/// <summary>
		/// Indicates whether the snap manager should be used for dragging translations.
		/// </summary>
		public bool UsesSnapManager
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the drag command for the supplied ray.
		/// </summary>
		/// <param name="ray">Current mouse ray.</param>
		/// <returns>Command to execute.</returns>
		public ICommand Drag(ILine ray)
		{
			Point3D startPoint, endPoint;
			// No drag is produced when the preselected point gave no guide plane or either ray
			// misses it; the caller then gets null.
			if (guidePlane == null || !guidePlane.TryGetPointInPlane(startRay, out startPoint) || !guidePlane.TryGetPointInPlane(ray, out endPoint))
				return null;
			Vector translate = endPoint - startPoint;
			// Example: a 5 unit move on the plane plus a stored initial offset of 2 gives 7 units,
			// mapped into the native context and back out.
			var xform = nativeContext.TransformToContext * Matrix.CreateTranslation(translate) * Matrix.CreateTranslation(initialTranslation) * nativeContext.TransformToContext.Inverse;
			// The initial offset is applied only in the first Drag call, so later calls are not
			// shifted by it again.
			initialTranslation = Vector.Zero;
			if (command == null)
				command = new DragControlPointsCommand(window.RootContext, nativeContext, controlPoints);
			// Holding Control while dragging changes how the update is applied.
			command.Update(xform, ModifierKeyHelper.IsPressed(Keys.Control));
			return command;
		}

		/// <summary>
		/// Gets the list of sketch draggers
		/// </summary>
		/// <param name="window">Current window</param>
		/// <param name="evals">Current eval list</param>
		/// <param name="startRay">Starting mouse ray</param>
		public static ICollection<IDragger> GetSketchDraggers(IInteractionWindow window, ICollection<IEvaluation> evals, ILine startRay)
		{
			List<IDragger> result = new List<IDragger>();
			foreach (KeyValuePair<IInteractionContext, List<Collections.Pair<IEvaluation, IEvaluation>>> kvp in NativeContextHelper.GroupEvalsByNativeContext(window.RootContext, evals))
			{
				// One dragger at most per native context; contexts with no usable control points
				// give none.
				IDragger dragger = GetSketchDraggers(window, kvp.Key, kvp.Value, startRay);
				if (dragger != null)
					result.Add(dragger);
			}
			return result;
		}

		private static IDragger GetSketchDraggers(IInteractionWindow window, IInteractionContext context, IEnumerable<Collections.Pair<IEvaluation, IEvaluation>> evals, ILine startRay)
		{
			List<ICurveControlPoint> controlPoints = new List<ICurveControlPoint>();
			ICurveControlPoint preSelectedPoint = null;
			IPlane guidePlane = null;
			foreach (var pair in evals)
			{
				IEvaluation eval = pair.First;
				IEvaluation origEval = pair.Second;
				// Objects that cannot be selected in the current section mode, or with no plane,
				// are skipped.
				if (!ToolHelper.CanSelectSectionSketchObject(eval, window.SectionMode))
					continue;
				IPlane plane = SketchMultiDragger.GetPlane(context, eval, origEval);
				if (plane == null)
					continue;
				ICurveControlPoint controlPoint = origEval as ICurveControlPoint;
				if(controlPoint != null)
				{
					controlPoints.Add(controlPoint);
					// The guide plane comes only from the preselected point, so a drag with no
					// preselected point among these leaves it null and Drag returns null.
					if (origEval == ((IHasSelection)context).Preselection)
					{
						preSelectedPoint = controlPoint;
						guidePlane = plane;
					}
				}
			}
			if (controlPoints.Count == 0)
				return null;
			return new ControlPointDragger(window, controlPoints, preSelectedPoint, startRay, guidePlane);
		}

		#endregion

		private ControlPointDragger(IInteractionWindow window, ICollection<ICurveControlPoint> controlPoints, ICurveControlPoint preSelectedPoint, ILine startRay, IPlane guidePlane)
		{
			this.window = window;
			this.controlPoints = controlPoints;
			this.startRay = startRay;
			this.guidePlane = guidePlane;
			IEvaluation contextEval = preSelectedPoint;
			if (contextEval == null)
				contextEval = controlPoints.First();
			this.nativeContext = NativeContextHelper.GetNativeContext(window.RootContext, contextEval) as INativeSpaceInteractionContext;
		}

		#region Private fields
		readonly ICollection<ICurveControlPoint> controlPoints;
		readonly IInteractionWindow window;
		readonly INativeSpaceInteractionContext nativeContext;
		readonly ILine startRay;
		readonly IPlane guidePlane;
		Vector initialTranslation;
		DragControlPointsCommand command = null;
		#endregion
	}
}
