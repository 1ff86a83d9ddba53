/*
 * Selects with a rectangle pickbox set by two clicks instead of a drag. The nested plugin's
 * clickCount is 0 before the first corner and 1 after it. The second click applies the pickbox,
 * and both that path and Select reset the count to 0. Clicked points are snapped to the grid
 * before they are used.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A tool that selects by click click creation of a rectangle pickbox.
	/// </summary>
	class RectangleClickClickPickboxTool : BasePickboxTool, ICustomCursor
	{
		#region Implementation

		public RectangleClickClickPickboxTool(IInteractionWindow window)
			: base(window)
		{
			RegisterPlugin(new ClickClickPickboxPlugin(this, GetFilterFromActiveTool(window), delegate { return true; }));
		}

        public override string Hint
        {
            get { return HintResources.RectanglePickboxClickDrag; }
        }

        Cursor ICustomCursor.Cursor
        {
            get { return PickboxPlugin.RectangleCursor; }
        }

		#endregion

		#region Classes

		public class ClickClickPickboxPlugin : PickboxPlugin
		{
			#region Interface

			public ClickClickPickboxPlugin(BasePickboxTool tool, PickBoxFilter filter, ShowPickboxDelegate showDelegate)
                : base(tool, filter, showDelegate, true)
			{
			}

			#endregion

			#region Overrides

			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				base.Select(pickBox, originalSelection, pickboxSelection);

				// This way of implementing the Tool is interesting because it does not directly subclass InteractionTool.
				// That being the case, we do our own view cleanup further.
				Tool.CancelInteraction();
				// Resetting here too means the tool always waits for a new first corner after a
				// selection is applied.
				clickCount = 0;
			}



			protected override bool HandleClick(ICursorRay cursorRay)
			{
				Point3D worldPoint;
				// A click that cannot be converted to a world point is reported as handled and
				// changes nothing.
				if (!TryConvertCursorRay(cursorRay, out worldPoint)) return true;
				worldPoint = SnapPointToGrid(worldPoint);

				if (clickCount == 0)
				{
					if (TryCreatePickBox(cursorRay, worldPoint))
					{
						Window.RootContext.Preselection = null;
						Window.ActiveView.UpdateScene(UpdateSceneType.Pickbox, false, false);
					}
					// Unlike the polygon tool, the count advances whether or not a pickbox was
					// created, so the next click calls ApplyPickbox either way.
					clickCount++;
				}
				else if (clickCount == 1)
				{
					ApplyPickbox(PickBox);
					clickCount = 0;
				}

				return true;
			}

			public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
			{
				if (clickCount == 1)
				{
					// interrupt finished selection.
					// should be handled in OnMouseUp.
					return;
				}

				base.OnMouseDown(eventArgs, cursorRay);
			}

			protected override bool IsValidMouseMove(MouseHandlerEventArgs eventArgs)
			{
				// Moves defer to the base before the first corner and are always valid once it is
				// set; any other count rejects them.
				if (clickCount == 0)
				{
					return base.IsValidMouseMove(eventArgs);
				}
				if (clickCount == 1)
				{
					return true;
				}
				return false;
			}

            protected override bool TryGetSelectionMethod(Point3D cursorPoint, out PickboxSelectionMode newSelectionMethod, out PickBox.MatchMethod newMatchMethod)
			{
                // Every cursor point gets the same method, a disjoint rectangle with inclusive
                // matching, so where the cursor is never changes the mode.
                newSelectionMethod = PickboxSelectionMode.DisjointRectangle;
				newMatchMethod = global::OblaLio.UserInterface.PickBox.MatchMethod.Inclusive;
				return true;
			}

			#endregion

			#region Data

			/// <summary>
			/// Only 0 or 1; see HandleClick.
			/// </summary>
			private int clickCount;

			#endregion
		}

		#endregion
	}
}
