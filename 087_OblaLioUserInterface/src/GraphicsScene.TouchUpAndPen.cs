/*
 * Turns lifted touch contacts and pen events into synthetic mouse input for the 3-D viewport.
 * OnTouchUp reads the previous gesture state in oldTouchState, the contacts still down in
 * touchesDown and the ones just lifted in touchesUp. It picks the next state, replays mouse down,
 * move and up through the MtMouse wrappers, and clears touchesUp at the end. The pen path runs
 * through timers: StartPenDown and StartPenUp arm them, FinishPenDown and FinishPenUp stop them
 * and call OnPenDown and OnPenUp, and a pending tap timer decides whether a later move or lift is
 * treated as a drag or a tap. The MtMouse wrappers share lastMouseLocation, so a repeated move to
 * the same point is dropped and the stored point is reset after an up.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// 3-D viewport.
    /// </summary>
    public abstract partial class GraphicsScene
       : 
      ISpinnable,
       IHasVisualOverrideProvider,
       IGraphics,
       IHasCursorRay,
       ICustomSelection,
       WpfInterop,
       INotifyDisposed,
       IDisposable
    {
        /// <summary>
        /// Handles the moment one or more contacts have been lifted. Each branch is keyed on
        /// oldTouchState, and most of them write newTouchState and then copy it into oldTouchState,
        /// so afterwards both fields agree unless a branch leaves them alone. touchesUp is consumed
        /// here: the final Clear runs on every pass, even when the list was already empty.
        /// </summary>
        private void OnTouchUp()
        {
            // When nothing was lifted, only the final Clear runs. Because of this check, every
            // branch below may index touchesUp[0] without a bounds test.
            if (touchesUp.Count > 0)
            {
                CursorState tipState;
                Point screenPt;
                TouchInput touch;
                // In the default mode all three old-style cursors are reset and hidden on any
                // lift. In the alternative mode only cursor 0 is touched, through its state flags
                // and the tap timer.
                if (!GraphicsSceneContext.IsMultiTouchAlternative)
                {
                    TouchCursorOld.Angle = 0;
                    TouchCursorOld.Hide(0);
                    TouchCursorOld.Hide(1);
                    TouchCursorOld.Hide(2);
                }
                else
                {
                    tipState = TouchCursorBase.GetCursorState(0);
                    // Clears the Down and Out flags of cursor 0 once the last contact is gone, but
                    // only when both flags were set. tipState still holds the value read before
                    // this update, so the tap check below sees the old flags.
                    if (touchesDown.Count == 0 && (tipState & (CursorState.Down | CursorState.Out)) == (CursorState.Down | CursorState.Out))
                    {
                        TouchCursorBase.Update(0, CursorState.Down | CursorState.Out, CursorState.Empty);
                    }
                    // A running touch-tap timer means the lift came quickly. The timer is stopped,
                    // and if cursor 0 had no state flags it is shown at the point where the first
                    // lifted contact went down.
                    if (mtIsTimerTouchTap)
                    {
                        StopTimerTouchTap();
                        if (tipState == CursorState.Empty)
                        {
                            touch = touchesUp[0];
                            screenPt = touch.ScreenDownPoint;
                            TouchCursorBase.Show(0, screenPt, !isPenActive);
                            // Only touch input moves the mouse to the newly shown cursor. With a
                            // pen active the cursor is shown, but no move is sent.
                            if (!isPenActive)
                            {
                                screenPt = PointToClient(screenPt);
                                MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, screenPt.X, screenPt.Y, 0));
                            }
                        }
                    }
                }
                // A gesture that ends first looks for a flick command. A right-button up is then
                // sent at the last move point of the first lifted contact, in every case except
                // when no command was found and a pen is active.
                if ((oldTouchState & (TouchState.GestureDown | TouchState.GestureMove)) != 0)
                {
                    newTouchState = TouchState.None;
                    UICommand uICommand = TryFlickUndoRedo();
                    if (uICommand != null)
                    {
                        touch = touchesUp[0];
                        Point screenPoint = PointToClient(touch.ScreenMovePoint);
                        MtMouseUp(new TouchEventArgs(MouseButtons.Right, 0, screenPoint.X, screenPoint.Y, 0));
                        // The right-button up is delivered before the command executes, so the
                        // scene has seen the gesture end first.
                        uICommand.OnExecute();
                    }
                    else if (!isPenActive)
                    {
                        touch = touchesUp[0];
                        screenPt = PointToClient(touch.ScreenMovePoint);
                        MtMouseUp(new TouchEventArgs(MouseButtons.Right, 0, screenPt.X, screenPt.Y, 0));
                    }
                    oldTouchState = newTouchState;
                }
                else if (oldTouchState == TouchState.Spin)
                {
                    // If exactly one contact is still down, the scene falls back to mouse mode so
                    // that finger keeps working; otherwise it returns to None. Example: two
                    // fingers spinning and one lifted gives Mouse, while both lifted gives None.
                    newTouchState = ((touchesDown.Count != 1) ? TouchState.None : TouchState.Mouse);
                    // The spin handler gets its final MouseUp with no event arguments and is then
                    // dropped, followed by a redraw. If it is already null, only the state
                    // changes.
                    if (viewHandler != null)
                    {
                        viewHandler.MouseUp(null);
                        viewHandler = null;
                        UpdateScene(UpdateSceneType.RedrawMsc, false, false);
                    }
                    oldTouchState = newTouchState;
                }
                else if ((oldTouchState & (TouchState.Pan | TouchState.Zoom0 | TouchState.Zoom1 | TouchState.Zoom2 | TouchState.Rotate0 | TouchState.Rotate1 | TouchState.Rotate2)) != 0)
                {
                    newTouchState = ((touchesDown.Count != 1) ? TouchState.None : TouchState.Mouse);
                    // Pan, zoom and rotate gestures end by executing SetViewProjectionCommand with
                    // the scene's current Projection, after the next state has been chosen by the
                    // same one-contact rule as spin.
                    SetViewProjectionCommand.Execute(this, Projection, false);
                    oldTouchState = newTouchState;
                }
                else if (oldTouchState == TouchState.None)
                {
                    touch = touchesUp[0];
                    Point point = touch.ScreenMovePoint;
                    if (HostWindow.IsPointInDialogButton(this, point))
                    {
                        point = PointToClient(point);
                        MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
                        MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, point.X, point.Y, 0));
                        MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, point.X, point.Y, 0));
                    }
                }
                else if ((oldTouchState & (TouchState.DoubleClick | TouchState.TripleClick)) != 0)
                {
                    // DoubleClick --> None
                    if (touchesDown.Count == 0)
                    {
                        // The double and triple click flags are cleared on both paths after a
                        // multiple click. Here, with nothing left down, a left-button up is sent
                        // only when exactly one contact was lifted.
                        newTouchState = TouchState.None;
                        if (touchesUp.Count == 1)
                        {
                            touch = touchesUp[0];
                            Point loc = PointToClient(touch.ScreenMovePoint);
                            MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, loc.X, loc.Y, 0));
                        }
                        oldTouchState = newTouchState;
                        IsMouseDoubleClick = false;
                        IsMouseTripleClick = false;
                    }
                    else
                    {
                        // A contact is still down, so the click ends with a left up at that
                        // contact's point, which is also stored in mtTouchDownPoint. The next
                        // state is Hover2 if the active tool wants a hold before activating, and
                        // Mouse2 otherwise, including when there is no active tool.
                        touch = touchesDown[0];
                        mtTouchDownPoint = PointToClient(touch.ScreenMovePoint);
                        IInteractionTool activeTool = HostWindow.ActiveTool;
                        if (activeTool != null && activeTool.MultiTouchHoldToActivate)
                        {
                            newTouchState = TouchState.Hover2;
                        }
                        else
                        {
                            newTouchState = TouchState.Mouse2;
                        }
                        MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, mtTouchDownPoint.X, mtTouchDownPoint.Y, 0));
                        oldTouchState = newTouchState;
                        IsMouseDoubleClick = false;
                        IsMouseTripleClick = false;
                    }
                }
                else if ((oldTouchState & (TouchState.Down | TouchState.Down2)) != 0)
                {
                    // Down -->
                    if (touchesDown.Count == 1 || isPenActive)
                    {
                        // (1) --> Mouse2, Hover2
                        if (touchesUp.Count == 1)
                        {
                            // With one contact left down (or a pen), a single lifted contact is
                            // first offered to TryStepThroughPreselection, which receives it by
                            // reference. If that call does not take it, a full left click followed
                            // by a move is replayed at the remaining point.
                            touch = touchesUp[0];
                            if (!TryStepThroughPreselection(ref touch))
                            {
                                IInteractionTool activeTool2 = HostWindow.ActiveTool;
                                if (activeTool2 != null && activeTool2.MultiTouchHoldToActivate)
                                {
                                    newTouchState = TouchState.Hover2;
                                }
                                else
                                {
                                    newTouchState = TouchState.Mouse2;
                                }
                                Point point2;
                                // With a pen the click goes to the current system cursor position.
                                // With touch it goes to the last move point of the contact still
                                // down.
                                if (isPenActive)
                                {
                                    point2 = PointToClient(Cursor.Position);
                                }
                                else
                                {
                                    touch = touchesDown[0];
                                    point2 = PointToClient(touch.ScreenMovePoint);
                                }
                                MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, point2.X, point2.Y, 0));
                                MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, point2.X, point2.Y, 0));
                                MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, point2.X, point2.Y, 0));
                                mtTouchDownPoint = point2;
                                oldTouchState = newTouchState;
                            }
                            else
                            {
                                // When the preselection step took the lift, no click is sent and
                                // both states jump to Hover3.
                                oldTouchState = (newTouchState = TouchState.Hover3);
                            }
                        }
                        else if (touchesUp.Count == 2)
                        {
                            // (2) --> ?
                            IInteractionTool activeTool3 = HostWindow.ActiveTool;
                            // Two contacts lifted together while one stays down can open the
                            // radial menu, but only when there is an active tool that is not in
                            // the middle of a drag. With no active tool, nothing changes.
                            if (activeTool3 != null)
                            {
                                IDrag drag = activeTool3 as IDrag;
                                if (drag == null || !drag.IsDragging)
                                {
                                    int pieTime = 0;
                                    double pieDelta = 0.0;
                                    // Takes the largest moveTime among the lifted contacts. The
                                    // menu opens only if that maximum is under 300, so one slow
                                    // contact is enough to suppress it. Example: move times 120
                                    // and 340 give 340, and no menu opens.
                                    foreach (TouchInput up in touchesUp)
                                    {
                                        if (pieTime < up.moveTime)
                                        {
                                            pieTime = up.moveTime;
                                        }
                                        if (pieDelta < up.DownDelta)
                                        {
                                            pieDelta = up.DownDelta;
                                        }
                                    }
                                    if (pieTime < 300 && !GraphicsSceneContext.IsMultiTouchAlternative)
                                    {
                                        touch = touchesDown[0];
                                        Point pt = PointToClient(touch.ScreenMovePoint);
                                        // A left down is sent at the remaining contact before the
                                        // menu appears. The state combines Mouse with Pie, so a
                                        // later lift handled by the Mouse branch can reopen the
                                        // menu.
                                        newTouchState = TouchState.Mouse | TouchState.Pie;
                                        MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, pt.X, pt.Y, 0));
                                        GraphicsSceneContext.ShowRadialMenu(touchesDown[0].ScreenMovePoint, default(RadialMenuAction));
                                        oldTouchState = newTouchState;
                                    }
                                }
                                else
                                {
                                    // A tool that is dragging keeps the drag going as Mouse2, with
                                    // no new mouse events.
                                    oldTouchState = (newTouchState = TouchState.Mouse2);
                                }
                            }
                        }
                    }
                    else if (touchesDown.Count == 0)
                    {
                        // (0) --> None, Mouse
                        newTouchState = TouchState.None;
                        // The last contact was lifted from a Down state, which is handled as a
                        // tap. One lifted contact becomes a left click, and three lifted contacts
                        // end a secondary selection by releasing the simulated Alt key. This scene
                        // returns to None in every case.
                        if (touchesUp.Count == 1)
                        {
                            Point point3;
                            // In a loupe the tap is handed to the host scene. Selection is handled
                            // by the host window, the host's first down contact becomes its down
                            // point, and the host moves to Mouse. This indexes the host's
                            // touchesDown[0], so the host must still have a contact down.
                            if (IsLoupe)
                            {
                                GraphicsScene graphicsScene = HostScene;
                                point3 = graphicsScene.PointToClient(graphicsScene.touchesDown[0].ScreenMovePoint);
                                graphicsScene.HostWindow.HandleSelection();
                                graphicsScene.mtTouchDownPoint = point3;
                                graphicsScene.oldTouchState = (graphicsScene.newTouchState = TouchState.Mouse);
                            }
                            else
                            {
                                if (isPenActive)
                                {
                                    point3 = PointToClient(Cursor.Position);
                                }
                                else
                                {
                                    TouchInput up2 = touchesUp[0];
                                    point3 = PointToClient(up2.ScreenMovePoint);
                                }
                                MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, point3.X, point3.Y, 0));
                                MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, point3.X, point3.Y, 0));
                            }
                        }
                        else if (touchesUp.Count == 3 && secondarySelection)
                        {
                            ModifierKeyHelper.SetAlt(false);
                            secondarySelection = false;
                        }
                        oldTouchState = newTouchState;
                    }
                    else if (touchesDown.Count == 2 && touchesUp.Count == 1)
                    {
                        // (2->1) --> Hover3
                        touch = touchesUp[0];
                        // Two contacts down and one lifted. Unless preselection takes the lift, a
                        // control-click is built from the two contacts still listed as down.
                        // Either way, the state becomes Mouse combined with Hover3.
                        if (!TryStepThroughPreselection(ref touch))
                        {
                            touch = touchesDown[0];
                            Point pExistingDown = PointToClient(touch.ScreenMovePoint);
                            touch = touchesDown[1];
                            Point pNewDown = PointToClient(touch.ScreenMovePoint);
                            newTouchState = TouchState.Mouse | TouchState.Hover3;
                            SendCtrlLeftClick(pExistingDown, pNewDown);
                        }
                        else
                        {
                            newTouchState = TouchState.Mouse | TouchState.Hover3;
                        }
                        oldTouchState = newTouchState;
                    }
                }
                else if ((oldTouchState & (TouchState.Down3 | TouchState.Hover3)) != 0)
                {
                    // Leaving Down3 or Hover3 with one contact still down sends no click if Mouse
                    // was already part of the state; otherwise a control-click runs from the
                    // remaining contact to the lifted one. A pen whose left button is pressed does
                    // the same from the cursor position, and any other case returns to None.
                    if (touchesDown.Count == 1)
                    {
                        if ((oldTouchState & TouchState.Mouse) != 0)
                        {
                            newTouchState = TouchState.Mouse;
                        }
                        else
                        {
                            touch = touchesDown[0];
                            Point pExistingDown2 = PointToClient(touch.ScreenMovePoint);
                            touch = touchesUp[0];
                            Point pNewDown2 = PointToClient(touch.ScreenMovePoint);
                            newTouchState = TouchState.Mouse;
                            SendCtrlLeftClick(pExistingDown2, pNewDown2);
                        }
                    }
                    else if (isPenActive && ButtonHelper.IsPressed(MouseButtons.Left))
                    {
                        Point pExistingDown3 = PointToClient(Cursor.Position);
                        touch = touchesUp[0];
                        Point pNewDown3 = PointToClient(touch.ScreenMovePoint);
                        newTouchState = TouchState.Mouse;
                        SendCtrlLeftClick(pExistingDown3, pNewDown3);
                    }
                    else
                    {
                        newTouchState = TouchState.None;
                    }
                    oldTouchState = newTouchState;
                    // Secondary selection is ended only after the state change: the simulated Alt
                    // key is released and the scene is redrawn.
                    if (secondarySelection)
                    {
                        ModifierKeyHelper.SetAlt(false);
                        secondarySelection = false;
                        UpdateScene(UpdateSceneType.RedrawMsc, false, false);
                    }
                }
                else if (oldTouchState == TouchState.Menu || oldTouchState == TouchState.Menu2)
                {
                    // Menu --> None
                    newTouchState = TouchState.None;
                    // Ending a menu hold sends a right click at the pen cursor or at the lifted
                    // contact's last point, then returns to None.
                    Point point3;
                    if (isPenActive)
                    {
                        point3 = PointToClient(Cursor.Position);
                    }
                    else
                    {
                        touch = touchesUp[0];
                        point3 = PointToClient(touch.ScreenMovePoint);
                    }
                    SendRightClick(point3);
                    oldTouchState = newTouchState;
                }
                else if ((oldTouchState & TouchState.Hover) != 0)
                {
                    // Hover --> None
                    if (touchesDown.Count == 0)
                    {
                        Point point3;
                        if (isPenActive)
                        {
                            point3 = PointToClient(Cursor.Position);
                        }
                        else
                        {
                            touch = touchesUp[0];
                            point3 = PointToClient(touch.ScreenMovePoint);
                        }
                        newTouchState = TouchState.None;
                        // With something already selected, the click is wrapped in a simulated
                        // Ctrl press and release; with an empty selection a plain click is sent.
                        // While contacts are still down, no click is sent at all.
                        if (HostWindow.RootContext.Selection.Count > 0)
                        {
                            ModifierKeyHelper.SetCtrl(true);
                            MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, point3.X, point3.Y, 0));
                            MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, point3.X, point3.Y, 0));
                            ModifierKeyHelper.SetCtrl(false);
                        }
                        else
                        {
                            MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, point3.X, point3.Y, 0));
                            MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, point3.X, point3.Y, 0));
                        }
                    }
                    oldTouchState = newTouchState;
                }
                else if ((oldTouchState & TouchState.Mouse) != 0)
                {
                    // Mouse --> None
                    if (touchesDown.Count == 0)
                    {
                        Point point3;
                        if (isPenActive)
                        {
                            point3 = PointToClient(Cursor.Position);
                        }
                        else
                        {
                            touch = touchesUp[0];
                            point3 = PointToClient(touch.ScreenMovePoint);
                        }
                        newTouchState = TouchState.None;
                        // The host window's flag for ignoring selection handling is raised only
                        // around the final up and move, and lowered straight after them.
                        HostWindow.MultiTouchIgnoreHandleSelection = true;
                        MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, point3.X, point3.Y, 0));
                        MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, point3.X, point3.Y, 0));
                        HostWindow.MultiTouchIgnoreHandleSelection = false;
                    }
                    else if (touchesDown.Count == 1 && (oldTouchState & TouchState.Pie) != 0)
                    {
                        // Lifting extra contacts while one remains in a Pie state reopens the
                        // radial menu, under the same largest-moveTime-under-300 rule used when it
                        // first opened.
                        int pieTime2 = 0;
                        double pieDelta2 = 0.0;
                        foreach (TouchInput up5 in touchesUp)
                        {
                            if (pieTime2 < up5.moveTime)
                            {
                                pieTime2 = up5.moveTime;
                            }
                            if (pieDelta2 < up5.DownDelta)
                            {
                                pieDelta2 = up5.DownDelta;
                            }
                        }
                        if (pieTime2 < 300 && !GraphicsSceneContext.IsMultiTouchAlternative)
                        {
                            GraphicsSceneContext.ShowRadialMenu(touchesDown[0].ScreenMovePoint, default(RadialMenuAction));
                        }
                    }
                    oldTouchState = newTouchState;
                }
                else if (oldTouchState == TouchState.Hover2)
                {
                    // Hover2, Mouse2 and Button all end here without sending any mouse events.
                    oldTouchState = (newTouchState = TouchState.None);
                }
                else if (oldTouchState == TouchState.Mouse2)
                {
                    oldTouchState = (newTouchState = TouchState.None);
                }
                else if (oldTouchState == TouchState.Button)
                {
                    oldTouchState = (newTouchState = TouchState.None);
                }
                else if (oldTouchState == TouchState.PickBox)
                {
                    // Ending a pick box sends one left-button up that carries every lifted
                    // contact's down point in client coordinates, placed at the average of their
                    // downX and downY values. Example: downs at (100, 40) and (300, 80) average to
                    // (200, 60) before GetClientPoint. Division by zero cannot occur because
                    // touchesUp is non-empty here.
                    double xx = 0.0;
                    double yy = 0.0;
                    Point[] pickPts = new Point[touchesUp.Count];
                    int pickIndex = 0;
                    foreach (TouchInput up6 in touchesUp)
                    {
                        pickPts[pickIndex++] = PointToClient(up6.ScreenDownPoint);
                        xx += (double)up6.downX;
                        yy += (double)up6.downY;
                    }
                    Point pickPt = GetClientPoint(xx / (double)touchesUp.Count, yy / (double)touchesUp.Count);
                    MouseHandlerEventArgs e = new MouseHandlerEventArgs(MouseButtons.Left, 0, pickPt.X, pickPt.Y, 0, pickPts);
                    MtMouseUp(e);
                    oldTouchState = (newTouchState = TouchState.None);
                }
                else if (oldTouchState == TouchState.Hold3)
                {
                    if (touchesDown.Count == 0)
                    {
                        // A three-finger hold switches the host's view manipulation once all
                        // contacts are up: Dolly becomes DollyAlt, and any other value becomes
                        // Dolly.
                        HostWindow.ViewManipulation = ((HostWindow.ViewManipulation != ViewManipulation.Dolly) ? ViewManipulation.Dolly : ViewManipulation.DollyAlt);
                    }
                    oldTouchState = (newTouchState = TouchState.None);
                }
            }
            // Lifted contacts are handled once. Clearing them here keeps the next call from
            // replaying them.
            touchesUp.Clear();
        }

        /// <summary>
        /// Arms the pen-down timer with 50 ms only if it is not already running, so repeated calls
        /// while it is pending do not restart it.
        /// </summary>
        private void StartPenDown()
        {
            if (!mtIsTimerPenDown)
            {
                int ms = 50;
                StartTimerPenDown(ms);
            }
        }

        /// <summary>
        /// Arms the pen-up timer only if it is not already running, with the same no-restart rule
        /// as StartPenDown.
        /// </summary>
        private void StartPenUp()
        {
            if (!mtIsTimerPenUp)
            {
                StartTimerPenUp();
            }
        }

        /// <summary>
        /// Places cursor 0 for a pen contact and moves the mouse there. For a tap, or when cursor 0
        /// is hidden or lies outside the client area, the point captured at pen down is used;
        /// otherwise the visible cursor keeps its position. The chosen point is stored in
        /// cursorDownPoint, which OnPenMove adds the pen's offsets to.
        /// </summary>
        private void OnPenDown(bool tap)
        {
            Point pt = Point.Empty;
            bool useCapturedPoint = true;
            if (tap)
            {
                useCapturedPoint = true;
            }
            else if (TouchCursorBase.IsVisible(0))
            {
                pt = TouchCursorBase.GetPosition(0);
                Point ptCheck = PointToClient(pt);
                if (ClientRectangle.Contains(ptCheck))
                {
                    useCapturedPoint = false;
                }
            }
            if (useCapturedPoint)
            {
                pt = pen.ScreenDownPoint;
            }
            cursorDownPoint = pt;
            TouchCursorBase.Show(0, pt, isPenActive: true);
            Point loc = PointToClient(pt);
            // A move is sent only if the system cursor is not already at the point. Both
            // Cursor.Position and pt are screen coordinates.
            if (Cursor.Position != pt)
            {
                MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, loc.X, loc.Y, 0));
            }
            // A tap stops the tap timer and sends the move again; if the move above already went
            // to the same point, MtMouseMove drops this one as a repeat. A press starts a 150 tap
            // timer, whose running flag OnPenUp and OnPenMove read to tell a tap from a drag.
            if (tap)
            {
                StopTimerPenTap();
                MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, loc.X, loc.Y, 0));
            }
            else
            {
                StartTimerPenTap(150);
            }
        }

        /// <summary>
        /// Clears Down and Out on cursor 0 when the pen lifts. If the tap timer is still flagged as
        /// running, it is stopped and both the cursor and the mouse jump to the pen's last move
        /// point.
        /// </summary>
        private void OnPenUp()
        {
            TouchCursorBase.Update(0, CursorState.Down | CursorState.Out, CursorState.Empty);
            if (mtIsTimerPenTap)
            {
                StopTimerPenTap();
                Point pt = pen.ScreenMovePoint;
                TouchCursorBase.Show(0, pt, isPenActive: true);
                pt = PointToClient(pt);
                MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0));
            }
        }

        /// <summary>
        /// Defers OnPenMove with BeginInvoke, so it runs later on the thread that owns the
        /// control's handle rather than inside the caller.
        /// </summary>
        private void StartPenMove()
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                OnPenMove();
            }));
        }

        /// <summary>
        /// A move while the tap timer is running turns the contact into a drag. The timer stops and
        /// cursor 0 is updated with the two flag arguments swapped compared with OnPenUp.
        /// </summary>
        private void OnPenMove()
        {
            if (mtIsTimerPenTap)
            {
                StopTimerPenTap();
                TouchCursorBase.Update(0, CursorState.Empty, CursorState.Down | CursorState.Out);
            }
            Point pt = Point.Empty;
            // The pen offsets are divided by 100 with integer division, truncating toward zero,
            // and added to cursorDownPoint. Example: downDx 250 and downDy -130 move the point by
            // 2 and -1.
            pt.X = cursorDownPoint.X + pen.downDx / 100;
            pt.Y = cursorDownPoint.Y + pen.downDy / 100;
            Point loc = PointToClient(pt);
            MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, loc.X, loc.Y, 0));
            TouchCursorBase.Update(0, pt, isPenActive: true);
        }

        /// <summary>
        /// Stops the pen-down timer and clears its flag before OnPenDown runs, so a StartPenDown
        /// issued afterwards can arm it again.
        /// </summary>
        private void FinishPenDown(bool tap)
        {
            mtTimerPenDown.Stop();
            mtIsTimerPenDown = false;
            OnPenDown(tap);
        }

        /// <summary>
        /// Stops the pen-up timer and clears its flag before OnPenUp runs, so a later StartPenUp
        /// can arm it again.
        /// </summary>
        private void FinishPenUp()
        {
            mtTimerPenUp.Stop();
            mtIsTimerPenUp = false;
            OnPenUp();
        }

        /// <summary>
        /// Builds a control-click from two points. With host selection handling suppressed, the
        /// current press is released at ptDown and the mouse moved to ptUp; then selection is
        /// handled once with simulated Ctrl held. A move and a left down at ptDown are then queued
        /// with BeginInvoke, so the press at the first contact resumes after the current input
        /// handler returns.
        /// </summary>
        private void SendCtrlLeftClick(Point ptDown, Point ptUp)
        {
            HostWindow.MultiTouchIgnoreHandleSelection = true;
            MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, ptDown.X, ptDown.Y, 0));
            MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, ptUp.X, ptUp.Y, 0));
            HostWindow.MultiTouchIgnoreHandleSelection = false;
            ModifierKeyHelper.SetCtrl(true);
            HostWindow.HandleSelection();
            ModifierKeyHelper.SetCtrl(false);
            InvokeMove(ptDown);
            InvokeDown(ptDown);
        }

        /// <summary>
        /// Queues a left down at pt to run on the control's thread after the current call returns.
        /// The delegate captures pt by value, since Point is a struct.
        /// </summary>
        private void InvokeDown(Point pt)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, pt.X, pt.Y, 0));
            }));
        }

        /// <summary>
        /// Queues a move to pt on the control's thread. Because it runs through MtMouseMove, it is
        /// dropped if lastMouseLocation already equals pt at that time.
        /// </summary>
        private void InvokeMove(Point pt)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0));
            }));
        }

        /// <summary>
        /// Sends a right-button down through OnMouseDown, then sends two window messages
        /// synchronously to the control's own handle, with pt packed by PointToIntPtr.
        /// isTouchActive is false only while those messages are handled and is set back afterwards.
        /// </summary>
        private void SendRightClick(Point pt)
        {
            MtMouseDown(new TouchEventArgs(MouseButtons.Right, 0, pt.X, pt.Y, 0));
            this.isTouchActive = false;
            nint val = UnsafeNativeMethods.PointToIntPtr(pt);
            UnsafeNativeMethods.SendMessage(Handle, 516u, (IntPtr)2, val);
            UnsafeNativeMethods.SendMessage(Handle, 517u, (IntPtr)2, val);
            this.isTouchActive = true;
        }

        /// <summary>
        /// Returns multi-touch handling to idle. It stops the touch-down, move, touch-up, hold,
        /// active-touch and active-pen timers, drops both active flags, empties both contact lists
        /// and hides the cursors of the current mode. Touch spots are hidden only when showing them
        /// is enabled, the simulated Alt key is released, and oldTouchState and newTouchState are
        /// left unchanged.
        /// </summary>
        public void ResetMultiTouch()
        {
            StopTimerTouchDown();
            StopTimerMove();
            StopTimerTouchUp();
            StopTimerHold();
            StopTimerActiveTouch();
            StopTimerActivePen();
            SetTouchActive(active: false);
            SetPenActive(active: false);
            touchesDown.Clear();
            touchesUp.Clear();
            if (UserSettings.Default.ShowTouchSpots)
            {
                TouchSpot.HideAll();
            }
            if (GraphicsSceneContext.IsMultiTouchAlternative)
            {
                TouchCursorBase.Hide(0);
            }
            else
            {
                TouchCursorOld.Angle = 0;
                TouchCursorOld.Hide(0);
                TouchCursorOld.Hide(1);
                TouchCursorOld.Hide(2);
            }
            ModifierKeyHelper.SetAlt(false);
        }

        /// <summary>
        /// True only when multi-touch is enabled in the default mode, more than one contact is
        /// down, and the state includes Down3 or Hover3.
        /// </summary>
        public bool MultiTouchIsAlternativePreSelection
        {
            get
            {
                if (GraphicsSceneContext.IsMultiTouchEnabled)
                {
                    if (GraphicsSceneContext.IsMultiTouchAlternative)
                    {
                        return false;
                    }
                    if (touchesDown.Count <= 1)
                    {
                        return false;
                    }
                    if ((oldTouchState & (TouchState.Down3 | TouchState.Hover3)) == 0)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Builds a cursor ray from the second cursor: in the alternative mode the position of
        /// cursor 1, otherwise the last move point of the second contact down. The default mode
        /// indexes touchesDown[1], so at least two contacts must be down, as
        /// MultiTouchIsAlternativePreSelection also requires.
        /// </summary>
        public CursorRay GetMultiTouchAlternativeCursorRay()
        {
            Point pt = default(Point);
            pt = ((!GraphicsSceneContext.IsMultiTouchAlternative) ? touchesDown[1].ScreenMovePoint : TouchCursorBase.GetPosition(1));
            pt = PointToClient(pt);
            return GetCursorRay(pt.X, pt.Y);
        }

        /// <summary>
        /// Exposes newTouchState, the state chosen by the most recent transition.
        /// </summary>
        public TouchState TouchState
        {
            get
            {
                return newTouchState;
            }
        }

        public void HideMultiTouchCursor()
        {
            TouchCursorBase.Hide(0);
        }

        /// <summary>
        /// For cursor 0, replays a triple, double or single click according to clickCountInfo.count
        /// through the Impl handlers, followed by an up. These calls bypass the MtMouse wrappers,
        /// so lastMouseLocation is not updated. For cursor 1, it follows the SendCtrlLeftClick
        /// sequence but handles selection without simulated Ctrl. Other ids do nothing.
        /// </summary>
        internal void OnMultiTouchSelect(int cursorId, int clickCount, Point pt)
        {
            if (cursorId == 0)
            {
                if (clickCountInfo.count == 3)
                {
                    OnMouseTripleClickImpl(new TouchEventArgs(MouseButtons.Left, 0, pt.X, pt.Y, 0));
                    IsMouseTripleClick = false;
                }
                else if (clickCountInfo.count == 2)
                {
                    OnMouseDoubleClickImpl(new TouchEventArgs(MouseButtons.Left, 0, pt.X, pt.Y, 0));
                    IsMouseDoubleClick = false;
                }
                else
                {
                    OnMouseDownImpl(new TouchEventArgs(MouseButtons.Left, 0, pt.X, pt.Y, 0));
                }
                OnMouseUpImpl(new TouchEventArgs(MouseButtons.Left, 0, pt.X, pt.Y, 0));
            }
            else if (cursorId == 1)
            {
                Point pt0 = PointToClient(TouchCursorBase.GetPosition(0));
                HostWindow.MultiTouchIgnoreHandleSelection = true;
                MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, pt0.X, pt0.Y, 0));
                MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0));
                HostWindow.MultiTouchIgnoreHandleSelection = false;
                HostWindow.HandleSelection();
                InvokeMove(pt0);
                InvokeDown(pt0);
            }
        }

        internal void OnMultiTouchLeftButtonUp()
        {
        }

        /// <summary>
        /// Forwards to OnMouseDown and then records the location, so a following move to the same
        /// point is dropped by MtMouseMove.
        /// </summary>
        internal void MtMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
            lastMouseLocation = e.Location;
        }

        /// <summary>
        /// Drops moves to the point last seen by the wrappers. The location is stored before
        /// OnMouseMove, so a move sent from inside that handler to the same point is dropped too.
        /// </summary>
        internal void MtMouseMove(MouseEventArgs e)
        {
            if (lastMouseLocation != e.Location)
            {
                lastMouseLocation = e.Location;
                OnMouseMove(e);
            }
        }

        /// <summary>
        /// After the up, the stored location is set to int.MaxValue on both axes, which no normal
        /// client position matches. This lets the next MtMouseMove through even at the same spot.
        /// </summary>
        internal void MtMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
            lastMouseLocation = new Point(int.MaxValue, int.MaxValue);
        }

        /// <summary>
        /// Calls are compiled only into DEBUG builds. Nothing is saved unless
        /// DebugSaveGetPixelCountImage is set, and any exception while saving is swallowed.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebugSaveImage(Image image)
        {
            if (image == null || !DebugSaveGetPixelCountImage)
            {
                return;
            }
            try
            {
                image.Save("c:/0.png", ImageFormat.Png);
            }
            catch (Exception)
            {
            }
        }
    }
}
