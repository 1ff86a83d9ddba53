/*
 * Drag host for 3D views that turns curve points in the selection or preselection into
 * ThreeDCurvePointDragger instances and passes drag, snap and render calls on to them.
 * SetupDraggers fills the dragger list, Drag collects one command per dragger that returns one,
 * and RemoveDragHandles disposes the draggers and empties the list. IsActive, snapping and
 * rendering all read that same list. The window is stored by id and looked up again on each
 * access.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Tools;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
	internal class DragHost3D : IDragHost, ICustomRender, IShiftSnap
	{
		/// <summary>
		/// Only the id is kept; the Window property resolves it through
		/// InteractionWindow.FindWindow on every call.
		/// </summary>
		private readonly int windowId;
		private readonly List<IDragger> dragHandles = new List<IDragger>();

		public DragHost3D(IInteractionWindow window)
		{
			windowId = window.Id;
		}

		public IInteractionWindow Window
		{
			get
			{
				return InteractionWindow.FindWindow(windowId);
			}
		}

		private IInteractionContext CurrentContext
		{
			get
			{
				return Window.RootContext;
			}
		}

		public ICollection<ISnapProvider> SnapProviders
		{
			get
			{
				// Merges the snap providers of every curve point dragger into one list, rebuilt on
				// each read.
				LazyList<ISnapProvider> lazyList;
				lazyList = new LazyList<ISnapProvider>();
				foreach (ThreeDCurvePointDragger curvePointDragger in Walk.Filter<ThreeDCurvePointDragger>(dragHandles))
					lazyList.AddRange(curvePointDragger.SnapProviders);
				return lazyList.List;
			}
		}

		/// <summary>
		/// Gives the single selected curve point, or null when the section is hidden, when the
		/// selection is not exactly one curve point, or when a dragger handling that point is not
		/// valid for shift dimensions.
		/// </summary>
		public ICurvePoint SingleDraggedCurvePoint
		{
			get
			{
				if (!Window.ShowSection)
					return null;
				ICurvePoint currentPoint = null;
				if (CurrentContext.Selection.Count == 1)
					currentPoint = CurrentContext.SingleSelection as ICurvePoint;
				if (currentPoint == null)
					return null;
				foreach (ThreeDCurvePointDragger curvePointDragger in Walk.Filter<ThreeDCurvePointDragger>(dragHandles))
				{
                    if (curvePointDragger.HandledEntities.Contains(currentPoint) && !curvePointDragger.IsValidForShiftDimensions)
                        return null;
                }
                return currentPoint;
			}
		}

		public bool UsesSnapManager
		{
			get
			{
				// With no draggers the snap manager counts as in use; otherwise one dragger that
				// uses it is enough.
				if (dragHandles == null || dragHandles.Count < 1)
					return true;
				foreach (IDragger dragHandle in dragHandles)
				{
					if (dragHandle != null && dragHandle.UsesSnapManager)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns false when there was nothing to remove. The draggers are disposed before the
		/// list is cleared.
		/// </summary>
		public bool RemoveDragHandles()
		{
			if (dragHandles.Count == 0)
				return false;
			Disposable.DisposeIfPossible(dragHandles);
			dragHandles.Clear();
			return true;
		}

		/// <summary>
		/// Draggers are appended to the current list and nothing here clears it first.
		/// </summary>
		public void SetupDraggers(ILine cursorRay)
		{
			Set<IEvaluation> set = new Set<IEvaluation>();
			// Grabbing an item that is already selected drags the whole selection. Otherwise only
			// the preselected item is dragged, and only if DragPointToPointCommand allows moving
			// it in the current section mode.
			if (CurrentContext.Selection.Contains(CurrentContext.Preselection))
			{
				foreach (IDragger dragger in ThreeDCurvePointDragger.GetDraggers(Window, CurrentContext.Selection, cursorRay))
				{
					set.AddRange<IEvaluation>(dragger.HandledEntities);
					dragHandles.Add(dragger);
				}
			}
			else if (DragPointToPointCommand.CanMove(CurrentContext.Preselection, Window.SectionMode))
			{
				foreach (IDragger dragger in ThreeDCurvePointDragger.GetDraggers(Window, CollectionHelper.Create(new IEvaluation[] { CurrentContext.Preselection }), cursorRay))
				{
					set.AddRange<IEvaluation>(dragger.HandledEntities);
					dragHandles.Add(dragger);
				}
			}
		}

		public bool AllViewsLocked
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The dragger that handles the preselected item is dragged first, so its command comes
		/// first in the returned list. The other draggers follow in list order. Null commands are
		/// dropped.
		/// </summary>
		public List<ICommand> Drag(ILine cursorRay)
		{
			List<ICommand> commands = new List<ICommand>();
			IDragger preselectedDragger = null;
			foreach (IDragger dragHandle in dragHandles)
			{
				if (dragHandle.HandledEntities.Contains(Window.RootContext.Preselection))
				{
					preselectedDragger = dragHandle;
					ICommand commandFromDragger = dragHandle.Drag(cursorRay);
					if (commandFromDragger != null)
						commands.Add(commandFromDragger);
				}
			}
			foreach (IDragger otherDragger in dragHandles)
			{
				if (otherDragger != preselectedDragger)
				{
					ICommand commandFromDragger = otherDragger.Drag(cursorRay);
					if (commandFromDragger != null)
						commands.Add(commandFromDragger);
				}
			}
			return commands;
		}

		public bool IsActive
		{
			get
			{
				return dragHandles.Count > 0;
			}
		}

		public void UpdateDimensions()
		{
		}

		public void AddVisitedDimensions()
		{
		}

		public void SetupDimensions(bool cartesian)
		{
		}

		public void ShiftSnap()
		{
			if (dragHandles.Count > 0)
			{
				foreach (IShiftSnap shiftSnap in Walk.Filter<IShiftSnap>(dragHandles))
					shiftSnap.ShiftSnap();
			}
		}

		/// <summary>
		/// Renders each dragger that can draw itself and always reports success.
		/// </summary>
		public bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			if (dragHandles.Count > 0)
			{
				foreach (ICustomRender customRender in Walk.Filter<ICustomRender>(dragHandles))
					customRender.Render(render, pixelSize, highLight);
			}
			return true;
		}
	}
}
