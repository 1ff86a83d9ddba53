/*
 * Routes mouse, focus and Alt-key input for the graphics scene through a layered chain of
 * handlers. Public On* entry points first offer the event to input watches (FilterInputEvenets can
 * consume it, ReflectInputEvenets only notifies). The *Internal overrides then drop the event
 * during journal replay or device shutdown, and the *Impl methods check BusyOrShut, stamp the
 * mouse time and write a journal record through jaMouse. Finally the Do* methods compute the
 * cursor ray and forward to either the Journal* events (replay) or the Host (live). Shared state
 * includes lastPoint, the saved cursor ray, the triple-click flag and timer, and a delayed-move
 * flag whose timer replays the current cursor position after fast movement is skipped.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface.DxUI;
using OblaLio.Win32;
using Point = System.Drawing.Point;

#endregion

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// Each OnJournal* raiser in this group follows the same pattern: it fires only when there
		/// are subscribers and passes Host, not this scene, as the sender.
		/// </summary>
		private void OnJournalMouseMove(MouseEventArgs e)
		{
			if (JournalMouseMove != null)
			{
				JournalMouseMove(Host, e);
			}
		}

		public event MouseEventHandler JournalMouseClick;
		private void OnJournalMouseClick(MouseEventArgs e)
		{
			if (JournalMouseClick != null)
			{
				JournalMouseClick(Host, e);
			}
		}

		public event MouseEventHandler JournalMouseDoubleClick;
		private void OnJournalMouseDoubleClick(MouseEventArgs e)
		{
			if (JournalMouseDoubleClick != null)
			{
				JournalMouseDoubleClick(Host, e);
			}
		}

		public event MouseEventHandler JournalMouseTripleClick;
		private void OnJournalMouseTripleClick(MouseEventArgs e)
		{
			if (JournalMouseTripleClick != null)
			{
				JournalMouseTripleClick(Host, e);
			}
		}

		public event KeyPressEventHandler JournalKeyPress;
		private void OnJournalKeyPress(KeyPressEventArgs e)
		{
			if (JournalKeyPress != null)
			{
				JournalKeyPress(Host, e);
			}
		}

		public event KeyEventHandler JournalKeyDown;
		private void OnJournalKeyDown(KeyEventArgs e)
		{
			if (JournalKeyDown != null)
			{
				JournalKeyDown(Host, e);
			}
		}

		public event KeyEventHandler JournalKeyUp;
		private void OnJournalKeyUp(KeyEventArgs e)
		{
			if (JournalKeyUp != null)
			{
				JournalKeyUp(Host, e);
			}
		}

		public event EventHandler JournalMouseEnter;
		private void OnJournalMouseEnter(EventArgs e)
		{
			if (JournalMouseEnter != null)
			{
				JournalMouseEnter(Host, e);
			}
		}

		public event EventHandler JournalMouseLeave;
		private void OnJournalMouseLeave(EventArgs e)
		{
			if (JournalMouseLeave != null)
			{
				JournalMouseLeave(Host, e);
			}
		}

		public event MouseEventHandler JournalMouseDown;
		private void OnJournalMouseDown(MouseEventArgs e)
		{
			if (JournalMouseDown != null)
			{
				JournalMouseDown(Host, e);
			}
		}

		public event MouseEventHandler JournalMouseUp;
		private void OnJournalMouseUp(MouseEventArgs e)
		{
			if (JournalMouseUp != null)
			{
				JournalMouseUp(Host, e);
			}
		}

		/// <summary>
		/// Cursor ray.
		/// </summary>
		public ICursorRay CursorRay
		{
			// Returns whatever ray the last mouse down, up or move stored; it can be null before
			// any such input, which CursorLine below allows for.
			get { return SavedCursorRay; }
		}

		/// <summary>
		/// Cursor line.
		/// </summary>
		public ILine CursorLine
		{
			get
			{
				if (SavedCursorRay != null)
					return SavedCursorRay.Ray;

				// With no saved ray it falls back to a ray through the view centre, e.g. an
				// 800x600 scene uses pixel (400, 300); integer division truncates, so width 801
				// also gives 400. The ray is not stored, so each call builds a new one.
				CursorRay cursorRay = new CursorRay(this, Width / 2, Height / 2, true);
				return cursorRay.Ray;
			}
		}

		/// <summary>
		/// Cursor direction.
		/// </summary>
		public Direction CursorDirection
		{
			// Taken from the Z axis of the inverse projection, so it depends only on the view and
			// not on where the cursor is.
			get { return Projection.Inverse.DirZ; }
		}

		/// <summary>
		/// Method to forcefully trigger the mouse up method after a shortcut trigger that had a bypass to disable it
		/// </summary>
		public void FakeMouseUp()
		{

			// Sends a no-button release at (0, 0) through the full OnMouseUp chain, so input
			// watches and journal writing run as they would for a real release.
			MouseEventArgs clientE = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
			OnMouseUp(clientE);
		}

		public void OnLostFocusImpl(EventArgs e)
		{
			// Held fly-through keys would never receive their key-up once focus is gone, so the
			// key stack is emptied and the fly timer stopped to end the motion.
			if (FlyThrough && FlyThroughWithKeyboard)
			{
				if (flyThroughKeyStack.Count > 0)
				{
					flyThroughKeyStack.Clear();
					flyThrougTimer.Stop();
				}
			}

			// A pressed button is released synthetically at lastPoint with the recorded
			// downMouseButtons, so a drag doesn't stay active after focus moves elsewhere.
			if (IsAnyMouseButtonDown)
			{
				MouseEventArgs clientE = new MouseEventArgs(downMouseButtons, 0 , lastPoint.X, lastPoint.Y, 0);
				OnMouseUp(clientE);
			}

			Host.OnLostFocusInternal(e);
		}

        /// <summary>
        /// Handler for MouseDown events.
        /// </summary>
        /// <param name="e"></param>
        public void DoMouseDown(MouseEventArgs e)
        {
            if (!Session.Current.IsJournalRunning)
            {
                // Indicate that the next OUT should be accurate since 
                // we know it won't be changed before then without our knowledge
                // not needed if journaling since lastout shouldn't be set
                JournalManager.Instance.HasMouseActionHappenedRecently = true;
            }

            // After a failed debug assertion the press is ignored, though the recent-mouse-action
            // flag above has already been set.
            if (Debug.AssertFailed)
                return;

            // Clears the previous rubber-band bounds so a new drag starts with no stale box.
            prevRubberBandingBoundBox = Box.Empty;

            // The ray is computed before the event is forwarded, so handlers reading CursorRay see
            // the press point; touch events use the X and Y of TouchEventArgs.
            TouchEventArgs touchE = e as TouchEventArgs;
            if (touchE != null)
            {
                SavedCursorRay = GetCursorRay(touchE.X, touchE.Y);
            }
            else
            {
                SavedCursorRay = GetCursorRay(e.X, e.Y);
            }

            // During journal replay only Journal* subscribers get the event; otherwise it goes to
            // the Host. DoMouseUp and DoMouseMove dispatch the same way.
            if (Session.Current.IsJournalRunning)
            {
                OnJournalMouseDown(e);
            }
            else
            {
                Host.OnMouseDownInternal(e);
            }

            paintSelectClearDepth = true;
        }

        public void OnMouseClick(MouseEventArgs e)
        {
            // When FilterInputEvenets returns true, a watch has consumed the click and internal
            // handling doesn't run; double-click, down, up, move and wheel are gated the same way.
            if (!FilterInputEvenets(e, delegate(InputEventWatch filter, EventArgs args) { return filter.OnMouseClick(this, args); }))
			{
				OnMouseClickInternal(e);
			}
		}

		public virtual void OnMouseClickInternal(MouseEventArgs e)
		{
            // While a connect text box is active, a click only returns focus to that text box, so
            // the scene neither takes focus nor handles the click.
            if (HostWindow.ConnectTexting || HostWindow.ConnectPoiTexting)
            {
                HostWindow.ConnectTextBoxFocus();
                return;
            }

			// Focus is taken even during journal replay, where the Impl step below is skipped.
			Focus();
			
			if (!Session.Current.IsJournalRunning)
			{
				OnMouseClickImpl(e);	
			}
		}

		public void OnMouseClickImpl(MouseEventArgs e)
		{
			if (BusyOrShut())
			{
				return;
			}

			// A click counts as the third of a triple click only while tripleClick is set (armed
			// by a double click, cleared by tripleClickTimer) and it lands within the system
			// double-click rectangle around the double-click point. With a 4x4 size and the double
			// click at (100,100), a click at (103,98) is a triple click, while one at (105,100) is
			// ordinary. A triple click replaces the ordinary click, so Host gets no click for it.
			Size size = SystemInformation.DoubleClickSize;
			if ((tripleClick)&&(System.Math.Abs(e.X - tripleClickLocation.X) <= size.Width) && (System.Math.Abs(e.Y - tripleClickLocation.Y) <= size.Height))
			{
				OnMouseTripleClick(e);
			}
			else
			{
				if (Session.Current.IsJournalRunning)
				{
					OnJournalMouseClick(e);
				}
				else
				{
					Host.OnMouseClickInternal(e);
				}
			}
		}

		private void tripleClickTimer_Tick(object sender, EventArgs eventArgs)
		{
			// Ends the triple-click window; later clicks are ordinary until another double click
			// re-arms it.
			tripleClick = false;
			tripleClickTimer.Stop();
		}

		// Don't like these names, but consistent with the naming conventions for the mouse events.

		public virtual void OnMouseTripleClick(MouseEventArgs e)
		{
            if (!Session.Current.IsJournalRunning)
            {
                OnMouseTripleClickImpl(e);
            }
        }

		public event MouseEventHandler MouseTripleClick;

		internal void OnMouseTripleClickImpl(MouseEventArgs e)
		{
            // The record holds the scene name, size, position, delta, clicks and button; unlike
            // down, up and move, no time stamp is written for a triple click.
            if (jaMouse != null)
            {
                jaMouse.DoJournalOut(OblaLio.Journal.JournalKeyValues.MTC, NameToJournal, Width, Height, e.X, e.Y, e.Delta, e.Clicks, e.Button);
            }

			if (Session.Current.IsJournalRunning)
			{
				OnJournalMouseTripleClick(e);
			}
			else if (MouseTripleClick != null)
			{
				MouseTripleClick(this, e);
			}
			// The flag is set after dispatch whether or not any subscriber exists.
			IsMouseTripleClick = true;
		}

		public void OnMouseDoubleClick(MouseEventArgs e)
		{
            if (!FilterInputEvenets(e, delegate(InputEventWatch filter, EventArgs args) { return filter.OnMouseDoubleClick(this, args); }))
			{
				OnMouseDoubleClickInternal(e);
			}
		}

		protected virtual void OnMouseDoubleClickInternal(MouseEventArgs e)
		{
			if (!Session.Current.IsJournalRunning)
			{
                OnMouseDoubleClickImpl(e);
			}
		}

		/// <summary>
		/// Called when the mouse is double-clicked within this control.
		/// </summary>
		/// <param name="e">A MouseEventArgs containing the event data.</param>
		public void OnMouseDoubleClickImpl(MouseEventArgs e)
		{
            if (!Session.Current.IsJournalRunning)
            {
                // During replay mouseTime isn't updated here, so the time written below is
                // whatever MouseTime already holds.
                mouseTime = DateTime.Now;
            }

            if (jaMouse != null)
            {
                jaMouse.DoJournalOut(OblaLio.Journal.JournalKeyValues.MDC, NameToJournal, Width, Height, e.X, e.Y, e.Delta, e.Clicks, e.Button, MouseTime.ToBinary());
            }

            DoMouseDoubleClick(e);

			// Arms triple-click detection once per window: the first double click records its
			// location and starts the timer, and a later double click before the tick doesn't move
			// that location.
			if (!Session.Current.IsJournalRunning && !tripleClick)
			{
				tripleClick = true;
				tripleClickTimer.Start();
				tripleClickLocation = e.Location;
			}
		}

        /// <summary>
        /// Called when the mouse is double-clicked within this control.
        /// </summary>
        /// <param name="e">A MouseEventArgs containing the event data.</param>
        public void DoMouseDoubleClick(MouseEventArgs e)
        {
			if (Session.Current.IsJournalRunning)
			{
				OnJournalMouseDoubleClick(e);
			}
			else
			{
				Host.OnMouseDoubleClickInternal(e);
			}
			IsMouseDoubleClick = true;
        }

		public void OnMouseDown(MouseEventArgs e)
		{
            if (!FilterInputEvenets(e, delegate(InputEventWatch filter, EventArgs args) { return filter.OnMouseDown(this, args); }))
			{
				OnMouseDownInternal(e);
			}
		}

		protected virtual void OnMouseDownInternal(MouseEventArgs e)
		{
			if (!Session.Current.IsJournalRunning && !graphicsDevice.IsShut)
			{
				// A move deferred by TryDelayMouseMove is flushed first, with the live cursor
				// position and no button, so the move is processed before the press instead of
				// after it.
				if (delayMouseMove)
				{
					delayMouseMoveTimer.Stop();
					delayMouseMove = false;

					Point mousePoint = PointToClient(Cursor.Position);
					MouseEventArgs args = new MouseEventArgs(MouseButtons.None, 0, mousePoint.X, mousePoint.Y, 0);
					OnMouseMoveImpl(args);
				}
			

				OnMouseDownImpl(e);
			}
		}

		public void OnMouseDownImpl(MouseEventArgs e)
		{
			if (BusyOrShut())
			{
				return;
			}

			if (!Session.Current.IsJournalRunning)
			{
                // Both times are stamped together, so the journal time of the press matches
                // mouseDownTime.
                mouseDownTime = DateTime.Now;
                mouseTime = mouseDownTime;
            }

			// The button is written wrapped in double quotes, e.g. Left becomes "Left", whereas
			// the double- and triple-click records pass e.Button directly.
			if (jaMouse != null)
				jaMouse.DoJournalOut(OblaLio.Journal.JournalKeyValues.MD, NameToJournal, Width, Height, e.X, e.Y, e.Delta, e.Clicks, "\"" + e.Button + "\"", MouseDownTime.ToBinary());

			DoMouseDown(e);

		}

        /// <summary>
        /// Handler for MouseUp events.
        /// </summary>
        /// <param name="e"></param>
        public void DoMouseUp(MouseEventArgs e)
        {
            if (Debug.AssertFailed)
                return;

            TouchEventArgs touchE = e as TouchEventArgs;
            if (touchE != null)
            {
                SavedCursorRay = GetCursorRay(touchE.X, touchE.Y);
            }
            else
            {
                SavedCursorRay = GetCursorRay(e.X, e.Y);
            }

            if (Session.Current.IsJournalRunning)
            {
                OnJournalMouseUp(e);
            }
            else
            {
                Host.OnMouseUpInternal(e);
            }
        }

		public void OnMouseUp(MouseEventArgs e)
		{
            if (!FilterInputEvenets(e, delegate(InputEventWatch filter, EventArgs args) { return filter.OnMouseUp(this, args); }))
			{
				OnMouseUpInternal(e);
			}
        }

		public bool StartClick(IEvaluation preselection)
		{
			ISketchConstraintTip sketchConstraintTip = null;
			// The tip handler runs when there is no preselection (with a null tip) or when the
			// preselection is a tip; the cast happens only for a non-null preselection, and any
			// other preselection returns false without calling the handler.
			if (preselection == null || (sketchConstraintTip = preselection as ISketchConstraintTip) != null)
			{
				return OnSketchConstraintTipClick(sketchConstraintTip);
			}
			return false;
		}

		protected virtual void OnMouseUpInternal(MouseEventArgs e)
		{
			if (!Session.Current.IsJournalRunning && !graphicsDevice.IsShut)
			{
				OnMouseUpImpl(e);
			}
        }

        public void OnMouseUpImpl(MouseEventArgs e)
        {
            if (BusyOrShut())
            {
                return;
            }

            if (!Session.Current.IsJournalRunning)
            {
                mouseTime = DateTime.Now;
            }

            // Like mouse down, the record is written before dispatch, so the journal order matches
            // the order handlers see.
            WriteMouseUpToJournal(e);
            DoMouseUp(e);
        }

		public void FakeoutMouseUpForRadialMenu(MouseEventArgs e)
        {
            // Marks the left button released and journals the up, but never calls DoMouseUp, so
            // Host receives no mouse-up for it.
            SetMouseButtonUp(MouseButtons.Left);
            WriteMouseUpToJournal(e);
        }

        private void WriteMouseUpToJournal(MouseEventArgs e)
        {
            if (jaMouse != null)
            {
                jaMouse.DoJournalOut(OblaLio.Journal.JournalKeyValues.MU, NameToJournal, Width, Height, e.X, e.Y, e.Delta, e.Clicks, "\"" + e.Button + "\"", MouseTime.ToBinary());
            }
        }

        /// <summary>
        /// Handler for MouseMove events.
        /// </summary>
        /// <param name="e"></param>
        public void DoMouseMove(MouseEventArgs e)
        {
            if (!Session.Current.IsJournalRunning)
            {
                // Indicate that the next OUT should be accurate since 
                // we know it won't be changed before then without our knowledge
                // not needed if journaling since lastout shouldn't be set
                JournalManager.Instance.HasMouseActionHappenedRecently = true;
            }

            TouchEventArgs touchE = e as TouchEventArgs;
            if (touchE != null)
            {
                // The ray is stored first so the fly-through step below can widen it.
                savedCursorRay = GetCursorRay(touchE.X, touchE.Y);
            }
            else
            {
                savedCursorRay = GetCursorRay(e.X, e.Y);
            }

            Point3D closePoint;
            // In perspective fly-through with the close-point option, when a point near the ray is
            // found, the ray is rebuilt with a hit radius equal to the pixel size at that point
            // times Session.HitRadius; a pixel size of 0.5 with HitRadius 4 gives a radius of 2.
            if (FlyThrough && IsPerspectiveView && hostWindow.ViewManipulation == ViewManipulation.Fly
                && CommandLine.Instance.FlyHitTestUseClosePoint && TryFindClosePoint(savedCursorRay, false, out closePoint))
            {
                double pixelSize = this.GetPixelSize(closePoint);
                double rad = pixelSize * Session.HitRadius;

                savedCursorRay = new CursorRay(savedCursorRay, rad);
            }

            // Graphics stay suspended while handlers run, and a read traversal lock is held only
            // while background loading is in progress; a using over null does nothing in C#.
            using (Session.Current.SuspendGraphics())
            {
                using (BackgroundLoading.IsInProgress ? new OblaLio.Document.TraversalLock(LockType.Read) : null)
                {
                    if (Session.Current.IsJournalRunning)
                    {
                        OnJournalMouseMove(e);
                    }
                    else
                    {
                        Host.OnMouseMoveInternal(e);
                    }
                }
            }
        }


		public void OnMouseHover(EventArgs e)
		{
            // Hover isn't filterable: watches are notified but can't stop it.
            ReflectInputEvenets(e, delegate(InputEventWatch filter, EventArgs args) { filter.OnMouseHover(this, args); });
			OnMouseHoverInternal(e);
		}

		protected virtual void OnMouseHoverInternal(EventArgs e)
		{
			if (BusyOrShut())
			{
				return;
			}
			Host.OnMouseHoverInternal(e);
			DialogResourceManager.Instance.OnMouseHover(this);
		}


        public Point CurrentCursorPosition
        {
            get
            {
                // During replay the live cursor is unrelated to the replayed input, so the last
                // replayed position is returned instead.
                if (Session.Current.IsJournalRunning)
                {
                    return LastPoint;
                }
                else
                {
                    return PointToClient(Cursor.Position);
                }
            }
        }

        public bool CurrentCursorLeftWindow
        {
            get
            {
                // Both coordinates equal int.MaxValue only after OnMouseLeaveImpl stores that
                // sentinel in lastPoint; outside replay the value comes from the real cursor
                // position.
                return CurrentCursorPosition.X == int.MaxValue
                    && CurrentCursorPosition.Y == int.MaxValue;
            }
        }

        private void StartMouseMoveTimer(MouseEventArgs e)
        {
            // The timer is created on first use with a 10 ms interval and reused afterwards.
            if (mouseMoveTimer == null)
            {
                mouseMoveTimer = new Timer();
                mouseMoveTimer.Interval = 10;
                mouseMoveTimer.Tick += MouseMoveTimer_Tick;
            }

            // Each start resets the count and keeps a copy of the arguments, so restarting before
            // the move fires just replaces the pending move.
            mouseMoveTimerCount = 0;

            this.mouseEventArgs = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);

            if (!mouseMoveTimer.Enabled)
            {
                mouseMoveTimer.Start();
            }
        }

        private void StopMouseMoveTimer()
        {
            // A count of -1 means nothing is pending; the timer may keep ticking, but ticks then
            // do nothing.
            mouseMoveTimerCount = -1;
            mouseEventArgs = null;
        }

        private void MouseMoveTimer_Tick(object sender, EventArgs e)
        {
            if (mouseMoveTimerCount >= 0)
            {
                // The move fires on the second tick after the last start: start sets 0, the first
                // tick makes 1, and the second makes 2, which passes the check. That is roughly 20
                // ms at a 10 ms interval. The count returns to -1 before the call, so a nested
                // tick can't fire it again.
                if (++mouseMoveTimerCount > 1)
                {
                    mouseMoveTimerCount = -1;
                    OnMouseMoveImpl(mouseEventArgs);
                    mouseEventArgs = null;
                }
            }
        }

        /// <summary>
        /// Called when the mouse changes position in this control.
        /// </summary>
        /// <param name="e">A MouseEventArgs containing the event data.</param>
		public void OnMouseMove(MouseEventArgs e)
		{
            if (!FilterInputEvenets(e, delegate(InputEventWatch filter, EventArgs args) { return filter.OnMouseMove(this, args); }))
			{
				OnMouseMoveInternal(e);
			}
		}

		protected virtual void OnMouseMoveInternal(MouseEventArgs e)
		{
			// With touch or pen active, only moves carrying touch arguments are handled and plain
			// mouse moves are dropped; otherwise live moves go through the fast-move check.
			if (IsTouchActive || IsPenActive)
			{
				if (e is TouchEventArgs || e is TouchHandlerEventArgs)
				{
					OnMouseMoveImpl(e);
				}
			}
			else if (!Session.Current.IsJournalRunning && !graphicsDevice.IsShut)
			{
				TryDelayMouseMove(e);
			}

			// The redraw flag is set on every move in these modes, whichever path above was taken.
			if (facetOverlapTest != null || ApplicationHelper.Instance.IsDisco)
			{
				redrawMsc = true;
			}
		}


		private void TryDelayMouseMove(MouseEventArgs e)
		{
            if (!GraphicsSceneContext.NoHitTestOnMouseMove)
			{
				// This move supersedes any deferred one, so the pending replay is cancelled.
				if (delayMouseMove)
				{
					delayMouseMoveTimer.Stop();
                    delayMouseMove = false;
				}

				// Fast-move skipping applies only to hover moves with no button, with the option
				// on, no spotlight, no mouse operation, a tool that allows skipping (or none), and
				// none of the cursor-following overlays shown.
				if (e.Button == MouseButtons.None
					&& IncubatorOptions.MouseSpeedVsHighlight
					&& !HostWindow.IsShowFaceSpotlightEnabled
					&& HostWindow.MouseOperation == MouseOperation.None)
				{
					if (HostWindow.ActiveTool == null || HostWindow.ActiveTool.SkipMouseFastMove)
					{
						if (!GraphicsSceneContext.ConnectShowCursor
							&& !GraphicsSceneContext.SpecialResultsActive
							&& !HostWindow.ShowPeriscope
                            && !HostWindow.ShowZoomLegend
                            && !zoomLegendShowCircle)
						{
							// Fetches up to 25 recent cursor points from GetMouseMovePointsEx,
							// ending at the current screen position, whose coordinates are masked
							// to 16 bits; resolution 1 asks for display points. If the call
							// returns -1 or 1, the loop runs no iterations, turnLength stays 0 and
							// the move is handled normally.
							UnsafeNativeMethods.MOUSEMOVEPOINT[] cursorPathPoints = new UnsafeNativeMethods.MOUSEMOVEPOINT[64];
							Point clientCoordinatesPoint = PointToScreen(e.Location);
							UnsafeNativeMethods.MOUSEMOVEPOINT inputCursorPoint = new UnsafeNativeMethods.MOUSEMOVEPOINT(clientCoordinatesPoint.X & 65535, clientCoordinatesPoint.Y & 65535);

							int numOfCoordinates = UnsafeNativeMethods.GetMouseMovePointsEx(UnsafeNativeMethods.MOUSEMOVEPOINT.Size, ref inputCursorPoint, cursorPathPoints, 25, 1);

							double turnLength = 0;

							int leftX = cursorPathPoints[0].x;
							// Returned coordinates are 16-bit; values above 32767 stand for
							// negative screen positions, so 65536 is subtracted, e.g. 65535
							// becomes -1.
							if (leftX > Int16.MaxValue)
							{
								leftX -= UInt16.MaxValue + 1;
							}

							int rightY = cursorPathPoints[0].y;
							if (rightY > Int16.MaxValue)
							{
								rightY -= UInt16.MaxValue + 1;
							}

							// Sum the squared distances between successive cursor points
							for (int i = 1; i < numOfCoordinates; i++)
							{
								int leftXF = cursorPathPoints[i].x;
								if (leftXF > Int16.MaxValue)
								{
									leftXF -= UInt16.MaxValue + 1;
								}

								int rightYF = cursorPathPoints[i].y;
								if (rightYF > Int16.MaxValue)
								{
									rightYF -= UInt16.MaxValue + 1;
								}

								int deltaX = leftXF - leftX;
								int deltaY = rightYF - rightY;

								// This is a sum of squared step lengths, not a path length: steps
								// of (3,4) and (6,8) give 25 + 100 = 125. SkipFastMouseThreshold
								// is compared in those same squared units.
								turnLength += (double)deltaX * deltaX + (double)deltaY * deltaY;

								// Advance for next comparison
								leftX = leftXF;
								rightY = rightYF;
							}

							// Above the threshold this move is dropped and the delay timer
							// started; its tick, or the next mouse down, later handles the cursor
							// position at that time.
							if (turnLength > UserSettings.Default.SkipFastMouseThreshold)
							{
								delayMouseMove = true;
								delayMouseMoveTimer.Start();
								return;
							}
						}
					}
				}
			}

			OnMouseMoveImpl(e);
        }


        private void delayMouseMoveTimer_Tick(object sender, EventArgs eventArgs)
        {
            // Replays the live cursor position with no button, not the dropped event's position.
            delayMouseMoveTimer.Stop();
            delayMouseMove = false;

            Point mousePoint = PointToClient(Cursor.Position);
            MouseEventArgs args = new MouseEventArgs(MouseButtons.None, 0, mousePoint.X, mousePoint.Y, 0);
            OnMouseMoveImpl(args);
        }
        
        public void OnMouseMoveImpl(MouseEventArgs e)
        {
            if (BusyOrShut())
            {
                return;
            }

			// Skip repeated moves to the same position
			if (!JournalManager.Instance.IsJournalRunning && lastPoint.X == e.X && lastPoint.Y == e.Y)
			{
				return;
			}

			lastPoint.X = e.X;
			lastPoint.Y = e.Y;

			if (Debug.AssertFailed)
			{
				return;
			}

			if (e.Button == MouseButtons.None && Animation.IsAnimating)
			{
				return;
			}
			// A move reporting a button that this scene never saw pressed is ignored.
			if (e.Button != MouseButtons.None && !IsAnyMouseButtonDown)
			{
				return;
			}

			// In a debug journal session the position, delta, button and current hit point are
			// drawn in the window corner.
			if (JournalManager.Instance.IsDebugJournal && !JournalManager.Instance.IsJournalRunning)
			{
				string val = "(" + e.X + "," + e.Y + ")\ndelta:" + e.Delta + "\nbutton:" + e.Button;
				if (CurrentHit != null)
				{
					val += "\n" + CurrentHit.ApproximatePoint;
				}
				ShowTextInWindow(val, 20, 20);
			}

            if (!Session.Current.IsJournalRunning)
            {
                mouseTime = DateTime.Now;
            }

            if (jaMouse != null)
            {
                // Identical moves within the same journal step are counted. With numSame from 0 to
                // 4 the record is written, and from 5 on it is suppressed, so at most five
                // identical records in a row reach the journal. The last* fields are updated on
                // every move, written or not.
                if (JournalManager.Instance.JournalStepNumber == lastJournalStepNumber
                    && lastJournalPoint.X == e.X
                    && lastJournalPoint.Y == e.Y
                    && e.Delta == lastDelta
                    && e.Clicks == lastClicks
                    && e.Button == lastMouseButton)
                {
                    numSame++;
                }
                else
                {
                    numSame = 0;
                }

                if (numSame < 5)
                {
                    jaMouse.DoJournalOut(OblaLio.Journal.JournalKeyValues.MM, NameToJournal,
                        Width, Height, e.X, e.Y, e.Delta, e.Clicks, "\"" + e.Button + "\"", MouseTime.ToBinary());
                }
                lastJournalStepNumber = JournalManager.Instance.JournalStepNumber;
                lastJournalPoint.X = e.X;
                lastJournalPoint.Y = e.Y;
                lastClicks = e.Clicks;
                lastDelta = e.Delta;
                lastMouseButton = e.Button;
            }

            DoMouseMove(e);
        }
		private void ShowTextInWindow(string outString, int x, int y)
		{
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.Handle))
			{
				if (textFont == null)
				{
					textFont = new Font("Arial", 10);
				}

				string[] outS = outString.Split('\n');

				// The backing box is sized at 6 px per character plus one and 16 px per line, e.g.
				// a 12-character longest line over 3 lines gives 78x48. It is drawn straight onto
				// the window handle, so the next repaint covers it.
				int mStrLen = 0;
				foreach (string s in outS)
				{
					if (s.Length > mStrLen)
					{
						mStrLen = s.Length;
					}
				}
				g.FillRectangle(Brushes.White, x, y, (mStrLen + 1) * 6, (outS.Length) * 16);
				g.DrawString(outString, textFont, Brushes.Black, x, y);
			}
		}

		public void OnMouseWheel(MouseEventArgs e)
		{
            if (!FilterInputEvenets(e, delegate(InputEventWatch filter, EventArgs args) { return filter.OnMouseWheel(this, args); }))
			{
				OnMouseWheelInternal(e);
			}
		}

		protected virtual void OnMouseWheelInternal(MouseEventArgs e)
		{
			// Wheel input is handled only while the cursor is inside, as tracked by the enter and
			// leave handlers.
			if (IsMouseIn && !Session.Current.IsJournalRunning && !graphicsDevice.IsShut)
			{
				OnMouseWheelImpl(e);
			}
		}

		public void OnMouseWheelImpl(MouseEventArgs e)
		{
			if (BusyOrShut())
			{
				return;
			}

			if (!Session.Current.IsJournalRunning)
			{
				// Host is told first, before the assert and button-down checks, so it sees the
				// wheel even when the scene ignores it.
				Host.OnMouseWheelInternal(e);
			}

            if (Debug.AssertFailed)
                return;

            if (IsAnyMouseButtonDown && !HostWindow.NeedWheelWhenMouseDown)
                return;

			if (jaMouse != null)
				jaMouse.DoJournalOut("MouseWheel", NameToJournal, Width, Height, e.X, e.Y, e.Delta, e.Clicks, e.Button);

			// Zoom mode always zooms. ZoomWhenNotOrbiting also zooms in Orbit and Select modes.
			// Otherwise, without Ctrl, ZoomWhenRollerOnly zooms in any mode, so in Select mode a
			// plain wheel zooms while Ctrl+wheel goes to the branch below.
			bool doZoom = ViewManipulation == ViewManipulation.Zoom;
			if (UserSettings.Default.MouseWheelZoom == MouseWheelZoom.ZoomWhenNotOrbiting)
			{
				if (ViewManipulation == ViewManipulation.Orbit)
					doZoom = true;
				else if (ViewManipulation == ViewManipulation.Select)
					doZoom = true;
			}
			else if (!ModifierKeyHelper.IsPressed(Keys.Control))
			{
				if (UserSettings.Default.MouseWheelZoom == MouseWheelZoom.ZoomWhenRollerOnly)
					doZoom = true;
			}
			if (doZoom)
			{
				OnMouseWheelZoom(e);
            }
			else
			{
				lastJournalPoint.X = e.X;
				lastJournalPoint.Y = e.Y;

				// Ctrl+Shift+wheel traverses the selection, Up for a positive delta and Backward
				// otherwise; in other cases HostWindow gets the wheel first, and preselection is
				// stepped only when it declines.
				if (ModifierKeyHelper.IsPressed(Keys.Control) && ModifierKeyHelper.IsPressed(Keys.Shift))
				{
					IInteractionContext rootContext = ((IHasRootContext)HostWindow).RootContext;
					if (rootContext != null)
						((IHasSelection)rootContext).TraverseSelection(e.Delta > 0 ? SelectionTraversalDirection.Up : SelectionTraversalDirection.Backward);
				}
                else if (!HostWindow.HandleMouseWheel(e))
				{
					StepThroughPreselection(e.Delta > 0);
                }
				if (jaMouse != null)
				{
					if (JournalManager.Instance.IsDebugJournal && !JournalManager.Instance.IsJournalRunning)
					{
						string val = "WHEEL(" + e.X + "," + e.Y + ")delta:" + e.Delta + ",button:" + e.Button;
						ShowTextInWindow(val, 20, 20);
					}
				}
			}
		}

		public void OnMouseEnter(EventArgs e)
		{
            ReflectInputEvenets(e, delegate(InputEventWatch filter, EventArgs args) { filter.OnMouseEnter(this, args); });
			OnMouseEnterInternal(e);
		}

		protected virtual void OnMouseEnterInternal(EventArgs e)
		{
			if (!Session.Current.IsJournalRunning)
			{
				OnMouseEnterImpl(e);
			}
		}

		public bool IsMouseIn
		{
			get { return mouseIn; }
		}

		public void OnMouseEnterImpl(EventArgs e)
		{
			// Set before the busy check, so IsMouseIn stays correct even when the rest is skipped.
			mouseIn = true;

			if (BusyOrShut())
			{
				return;
			}

			if (Session.Current.IsJournalRunning)
			{
				OnJournalMouseEnter(e);
			}
			else
			{
				Host.OnMouseEnterInternal(e);
			}

			if (Debug.AssertFailed)
			{
				return;
			}

			// The enter record is written only when the JAE action is registered; a missing action
			// means nothing is journaled.
			JournalAction mouseEnter = JournalManager.Instance.JournalActionManager.FindName(JournalKeyNames.JAE);
			if (mouseEnter != null)
			{
				mouseEnter.DoJournalOut(OblaLio.Journal.JournalKeyValues.MER, NameToJournal, NameToJournal);
			}

			UpdateScene(UpdateSceneType.RedrawMsc, false, false);
        }

		public void OnMouseLeave(EventArgs e)
		{
            ReflectInputEvenets(e, delegate(InputEventWatch filter, EventArgs args) { filter.OnMouseLeave(this, args); });
			OnMouseLeaveInternal(e);
		}

		protected virtual void OnMouseLeaveInternal(EventArgs e)
		{
			if (!Session.Current.IsJournalRunning)
			{
				// A deferred move is cancelled so it isn't replayed after the cursor has left.
				delayMouseMoveTimer.Stop();
				delayMouseMove = false;

				OnMouseLeaveImpl(e);
			}
		}

		public void OnMouseLeaveImpl(EventArgs e)
		{
			mouseIn = false;
			// The sentinel feeds CurrentCursorLeftWindow and makes the next move at any real
			// position count as new.
			lastPoint = new Point(int.MaxValue, int.MaxValue);

			if (BusyOrShut())
			{
				return;
			}

			if (Session.Current.IsJournalRunning)
			{
				OnJournalMouseLeave(e);
			}
			else
			{
				Host.OnMouseLeaveInternal(e);
			}

			if (Debug.AssertFailed)
			{
				return;
			}
			if (this.ContextMenuStrip.Visible)
			{
				return;	// we will get another mouse leave event when this closes
			}

			// The leave is journaled only while the scene has focus.
			if (Focused)
			{
				JournalAction mouseLeave = JournalManager.Instance.JournalActionManager.FindName(JournalKeyNames.JAE);
				if (mouseLeave != null)
				{
					mouseLeave.DoJournalOut(JournalKeyValues.MLV, NameToJournal, NameToJournal);
				}
			}

			// Gizmo and zoom-legend hit states are reset before the redraw, so their highlights
			// don't remain after the cursor leaves.
			hitTestXYZGizmo = CoordSysDlgHitTest.Empty;
			hitTestZoomLegend = ZoomLegendDlgHitTest.Empty;
			UpdateScene(UpdateSceneType.RedrawEtc, false, false);
        }


		public void OnMouseCaptureChanged(EventArgs e)
		{
		}

		public virtual void OnGotFocus(EventArgs e)
		{
			if (!Session.Current.IsJournalRunning)
			{
				Host.OnGotFocusInternal(e);
			}
		}

		public virtual void OnLostFocus(EventArgs e)
		{
			// While pinging or acquiring a lock, focus loss is ignored, so held buttons and fly
			// keys are not released.
			if(Pinger.InPingOrAcquiringLock)
				return;
				
			if (!Session.Current.IsJournalRunning)
			{
				OnLostFocusImpl(e);
			}
		}

		/// <summary>
		/// Called to determine if Alt key down is a keyboard shortcut.
		/// </summary>
		/// <param name="e">A KeyEventArgs containing the event data.</param>
		public virtual bool OnPreviewAltKeyDown(KeyEventArgs e)
		{
			if (BusyOrShut())
			{
				return false;
			}

			// Only journals the key and returns false, so Alt is never treated as a shortcut here;
			// the key-up preview does the same.
			Session.WriteKeyUpKeyDown(true, e.KeyValue, NameToJournal);
			return false;
		}

		/// <summary>
		/// Called to determine if Alt key up is a keyboard shortcut.
		/// </summary>
		/// <param name="e">A KeyEventArgs containing the event data.</param>
		public virtual bool OnPreviewAltKeyUp(KeyEventArgs e)
		{
			if (BusyOrShut())
			{
				return false;
			}
			Session.WriteKeyUpKeyDown(false, e.KeyValue, NameToJournal);
			return false;
		}

		/// <summary>
		/// Called when the user presses Alt.
		/// </summary>
		/// <param name="e">A KeyEventArgs containing the event data.</param>
		public virtual void OnAltKeyDown(KeyEventArgs e)
		{
			if (BusyOrShut())
			{
				return;
			}

            // The host window is told about the Alt press before UICommandManager processes it.
            hostWindow.AltKeyDownUp(true);

			UICommandManager.Instance.ProcessAltKeyUpDown(false);

		}
	}
}
