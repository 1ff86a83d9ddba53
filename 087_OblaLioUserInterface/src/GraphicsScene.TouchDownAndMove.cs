/*
 * Turns raw touches on the scene into scene input. The touch-down, hold and move handlers pick a
 * branch by how many entries touchesDown holds, and then either send synthesized mouse events
 * through MtMouseDown, MtMouseMove and MtMouseUp or drive view handlers for pan, zoom and rotate.
 * The handlers share oldTouchState and newTouchState, which are bit flags combined with & and |,
 * along with mtTouchDownPoint, cursorDownPoint, viewHandler, zoomDelta and oldProjection.
 * GraphicsSceneContext.IsMultiTouchAlternative switches between two modes: the classic mode draws
 * TouchCursorOld markers and runs a state machine, while the alternative mode steers a single
 * TouchCursorBase cursor with a tap timer. The touch-down handlers set mtUseTimerTouchMove, which
 * decides whether StartTouchMove handles later moves at once or through the move timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Graphics = System.Drawing.Graphics;
using Color = System.Drawing.Color;
using Matrix=OblaLio.Geometry.Matrix;
using Point = System.Drawing.Point;
using OblaLio;
using OblaLio.Win32;


namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider {
		/// <summary>
		/// Handles a touch that has been held. One unmoved finger promotes Down to Menu or Down2 to
		/// Menu2. Two fingers whose second touch is still start either a secondary selection or a
		/// right-button gesture. Three unmoved fingers enter Hold3 in classic mode. Any other count
		/// does nothing.
		/// </summary>
		private void OnTimerHold() {
			// The while(true) that ends in break runs once at most and lets a branch leave early
			// with break; the same pattern appears in every handler below.
			while (true) {
				if (this.touchesDown.Count == 1) {
					if (!this.touchesDown[0].moved && !GraphicsSceneContext.IsMultiTouchAlternative) {
						IInteractionTool interactionTool = this.HostWindow.ActiveTool;
						if (this.oldTouchState == TouchState.Down) {
							// Only Down and Down2 are promoted, so the cursor below is shown only
							// when newTouchState already carries a Menu or Menu2 flag.
							this.oldTouchState = newTouchState = TouchState.Menu;
						}
						else if (this.oldTouchState == TouchState.Down2) {
							this.oldTouchState = newTouchState = TouchState.Menu2;
						}
						// The cursor is bound to this touch id even when no menu state was
						// entered.
						this.cursor0touchId = this.touchesDown[0].id;
						if ((newTouchState & (TouchState.Menu | TouchState.Menu2)) != 0) {
							TouchCursorOld.Show(0, this.touchesDown[0].ScreenMovePoint, true);
						}
					}
				}
				else if (this.touchesDown.Count == 2) {
					if (!isPenActive && !this.touchesDown[1].moved) {
						IInteractionTool interactionTool = this.HostWindow.ActiveTool;
						// The second finger counts as independent only when the tool allows it and
						// the two downTime values differ by more than 500. For example, downs at
						// 1000 and 1600 give 600 and take this branch, while 1000 and 1300 fall to
						// the gesture branch. Math.Abs makes the order of the touches irrelevant.
						if ((interactionTool != null) && interactionTool.MultiTouchIsFirstTouchIndependent && Math.Abs(this.touchesDown[0].downTime - this.touchesDown[1].downTime) > 500) {
							// Click down right off the second touch. In this case, the old mouse position is not right, but one 
							// from long click. Setting alt key to make here difference between idle mouse move (hovering) and actual interaction.
							ModifierKeyHelper.SetAlt(true);
							this.secondarySelection = true;
							UpdateScene(UpdateSceneType.RedrawMsc, false, false);
							{
								this.cursor1touchId = this.touchesDown[1].id;
								if (!GraphicsSceneContext.IsMultiTouchAlternative) {
									TouchCursorOld.Show(1, this.touchesDown[1].ScreenMovePoint, false);  // do not show carriers
								}
							}
						}
						else {
							// Otherwise the two fingers start a right-button gesture:
							// gestureDownTime becomes the largest moveTime among the touches, and
							// each touch is copied into points in list order.
							newTouchState = TouchState.GestureDown;
							this.gestureDownTime = 0;
							int i = 0;
							foreach (TouchInput ti in this.touchesDown) {
								if (this.gestureDownTime < ti.moveTime) {
									this.gestureDownTime = ti.moveTime;
								}
								this.points[i++] = ti;
							}
							Point p0 = this.PointToClient(this.touchesDown[0].ScreenMovePoint);
							// The right press is sent at the first touch's current position,
							// converted to client coordinates.
							MtMouseDown(new TouchEventArgs(MouseButtons.Right, 0, p0.X, p0.Y, 0));
							oldTouchState = newTouchState;
							this.cursor0touchId = this.touchesDown[0].id;
							this.cursor1touchId = this.touchesDown[1].id;
							if (!GraphicsSceneContext.IsMultiTouchAlternative) {
								TouchCursorOld.Show(0, this.touchesDown[0].ScreenMovePoint, true);
								TouchCursorOld.Show(1, this.touchesDown[1].ScreenMovePoint, true);
							}
						}
					}
				}
				else if (this.touchesDown.Count == 3) {
					if (!GraphicsSceneContext.IsMultiTouchAlternative) {
						if (!this.touchesDown[0].moved && !this.touchesDown[1].moved && !this.touchesDown[2].moved) {
							TouchCursorOld.Show(0, this.touchesDown[0].ScreenMovePoint, true);
							TouchCursorOld.Show(1, this.touchesDown[1].ScreenMovePoint, true);
							TouchCursorOld.Show(2, this.touchesDown[2].ScreenMovePoint, true);
							this.oldTouchState = newTouchState = TouchState.Hold3;
						}
					}
				}
				else
					break;

				break;
			}
		}

		/// <summary>
		/// Runs when a touch goes down, with touchesDown already holding it; tap marks a tap rather
		/// than a press. The first block runs only outside a loupe and outside alternative mode: it
		/// shows touch cursors and starts the hold timer. The second block refreshes the click
		/// count and hands off to the handler for the touch count.
		/// </summary>
		private void OnTouchDown(bool tap) {
			while (true) {
				this.touchDownFlag = true;
				IInteractionTool interactionTool = this.HostWindow.ActiveTool;
				if(!tap && !IsLoupe && !GraphicsSceneContext.IsMultiTouchAlternative ) {
					if (this.touchesDown.Count == 1) {
						if (!this.touchesDown[0].moved) {
							TouchCursorOld.Show(0, this.touchesDown[0].ScreenMovePoint, true);  // to manipulate mechanical
							this.StartTimerHold();
						}
					}
					else if (this.touchesDown.Count == 2) {
						// A second touch less than 100 after the first in downTime counts as a
						// simultaneous two-finger press, for example 1000 and 1080. A later second
						// touch is handled only when the tool makes the first touch independent,
						// and then only the second touch gets a cursor.
						if (this.touchesDown[1].downTime - this.touchesDown[0].downTime < 100) {
							if (!this.touchesDown[0].moved) {
								TouchCursorOld.Show(0, this.touchesDown[0].ScreenMovePoint, true);  // to manipulate mechanical
								TouchCursorOld.Show(1, this.touchesDown[1].ScreenMovePoint, true);  // to manipulate mechanical
								this.StartTimerHold();
							}
						}
						else {
							if ((interactionTool != null) && interactionTool.MultiTouchIsFirstTouchIndependent) {
								if (!this.touchesDown[1].moved) {
									TouchCursorOld.Show(1, this.touchesDown[1].ScreenMovePoint, false);  // do not show carriers
									this.StartTimerHold();
								}
							}
						}
					}
					else if (this.touchesDown.Count == 3) {
						// The three-finger hold needs bodies in the scene and no section view.
						if (!this.touchesDown[0].moved && GraphicsSceneContext.HasBodies && !HostWindow.ShowSection) {
							TouchCursorOld.Show(0, this.touchesDown[0].ScreenMovePoint, true);  // to manipulate mechanical
							TouchCursorOld.Show(1, this.touchesDown[1].ScreenMovePoint, true);  // to manipulate mechanical
							TouchCursorOld.Show(2, this.touchesDown[2].ScreenMovePoint, true);  // to manipulate mechanical
							this.StartTimerHold();
						}
					}
				}
				// The count is refreshed before dispatch because OnTouchDown1 and OnTouchDown2
				// branch on clickCountInfo.count.
				this.UpdateClickCount();
				// Dispatch is skipped only when every Pie bit is set in oldTouchState; in that
				// state the radial menu is not hidden either.
				if ((oldTouchState & TouchState.Pie) != TouchState.Pie) {
					GraphicsSceneContext.HideRadialMenu();

					if (this.touchesDown.Count == 1) {
						this.OnTouchDown1(tap);
					}
					else if (this.touchesDown.Count == 2) {
						this.OnTouchDown2(tap);
					}
					else if (this.touchesDown.Count == 4) {
						this.OnTouchDown4(tap);
					}
					else {
						// Counts of three, or of five or more, are not dispatched; they only route
						// moves through the timer and set Down2.
						this.mtUseTimerTouchMove = true;
						this.oldTouchState = newTouchState = TouchState.Down2;
					}
				}

				break;
			}
		}


		/// <summary>
		/// Handles one finger going down. In classic mode a click count of two or three becomes a
		/// synthesized double or triple click, or a selection on HostScene when inside a loupe.
		/// Otherwise the touch is stored for a later press and the state becomes Down or Down2. In
		/// alternative mode the finger places the TouchCursorBase cursor instead.
		/// </summary>
		private void OnTouchDown1(bool tap) {

			while(true) {

				if (!GraphicsSceneContext.IsMultiTouchAlternative) {
					if (this.clickCountInfo.count == 2) {
						this.newTouchState = TouchState.DoubleClick;
						// Inside a loupe the selection runs on HostScene, whose states are set to
						// Done; this scene's oldTouchState still becomes DoubleClick at the end of
						// the branch.
						if (IsLoupe) {
							GraphicsScene scene = HostScene;
							Point p = scene.PointToClient(scene.touchesDown[0].ScreenMovePoint);
							scene.HostWindow.HandleDoubleClickSelection();
							scene.mtTouchDownPoint = p;
							scene.newTouchState = TouchState.Done;
							scene.oldTouchState = scene.newTouchState;
						}
						else {
							Point p;
							// With a pen active, the click goes to the current system cursor
							// position instead of the touch position.
							if (isPenActive) {
								p = this.PointToClient(Cursor.Position);
							}
							else {
								p = this.PointToClient(touchesDown[0].ScreenMovePoint);
							}
							// A full down/up pair is sent before OnMouseDoubleClick, so the
							// handlers receive a complete click ahead of the double click.
							this.MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
							this.MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
							OnMouseDoubleClick(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
						}
						oldTouchState = newTouchState;
					}
					else if(this.clickCountInfo.count == 3) {
						this.newTouchState = TouchState.TripleClick;
						if (IsLoupe) {
							GraphicsScene scene = HostScene;
							Point p = scene.PointToClient(scene.touchesDown[0].ScreenMovePoint);
							scene.HostWindow.HandleTripleClickSelection();
							scene.mtTouchDownPoint = p;
							scene.newTouchState = TouchState.Done;
							scene.oldTouchState = scene.newTouchState;
						} else {
							Point p;
							if (isPenActive) {
								p = this.PointToClient(Cursor.Position);
							}
							else {
								// The triple click uses the position where the touch started,
								// ScreenDownPoint, whereas the double click above uses the touch's
								// current ScreenMovePoint.
								p = this.PointToClient(touchesDown[0].ScreenDownPoint);
							}
							MtMouseDown(new TouchEventArgs(System.Windows.Forms.MouseButtons.Left, 0, p.X, p.Y, 0));
							MtMouseUp(new TouchEventArgs(System.Windows.Forms.MouseButtons.Left, 0, p.X, p.Y, 0));
							OnMouseTripleClick(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
						}
						oldTouchState = newTouchState;
					}
					else {
						// No press is sent yet. The point is kept in mtTouchDownPoint, and
						// OnTouchMove1 presses there on the first move in a Down2 state; the hover
						// move sent now keeps the scene tracking the finger.
						Point p = this.PointToClient(this.touchesDown[0].ScreenMovePoint);
						this.mtTouchDownPoint = p;
						if (!isPenActive) {
							MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
						}
						// Down makes the first move a hover, while Down2 makes the first move a
						// left-button drag that starts at mtTouchDownPoint.
						if (IsLoupe) {
							oldTouchState = newTouchState = TouchState.Down2;
						} else if (ViewManipulation != ViewManipulation.Mechanical_Rotate && HostWindow.ActiveTool?.MultiTouchHoldToActivate == true) {
							// this is to prioritize active tool over mechanical rotate in Modeler and EDT 
							// this is also to make 1 finger rotate mechanical and 2 fingers - tunnel precisely
							oldTouchState = newTouchState = TouchState.Down2;
						} else
							oldTouchState = newTouchState = TouchState.Down;  // PIE-467
					}
				}
				else {
					// Nothing happens while cursor 0 is being dragged.
					if (!TouchCursorBase.IsDragging(0)) {
						Point touchPoint = Point.Empty;

						// If the cursor has never been shown, then we should snap the cursor to the touch.
						// Otherwise, we should keep the cursor where it is if it is inside the window.
						bool jump;
						if (tap) {
							jump = true;
						}
						else if (TouchCursorBase.IsVisible(0)) {
							touchPoint = TouchCursorBase.GetPosition(0);
							Point pt = this.PointToClient(touchPoint);
							// Snap to the touch position if we are not in the window rectangle so the user can pan around.
							if (!this.ClientRectangle.Contains(pt)) {
								jump = true;
							}
							else {
								jump = false;
							}
						}
						else
							jump = true;

						// Without a jump, touchPoint keeps the cursor's own screen position, which
						// was read above.
						if (jump) {
							TouchInput ti = this.touchesDown[0];
							touchPoint = ti.ScreenDownPoint;
						}

						TouchCursorBase.Show(0, touchPoint, !isPenActive);
						HostWindow.SetActiveView(this);
						Point clientTouchPoint = Point.Empty;
						if (!isPenActive) {
							// cursorDownPoint is the base to which OnTouchMove1 adds the scaled
							// finger displacement, so the cursor moves relative to where it was
							// when the finger landed.
							cursorDownPoint = touchPoint;
							clientTouchPoint = PointToClient(touchPoint);
							// The hover is sent only when the system cursor is not already at the
							// point.
							if (Cursor.Position != touchPoint) {
								mtTouchDownPoint = clientTouchPoint;
								MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, clientTouchPoint.X, clientTouchPoint.Y, 0));
							}
						}
						else {
							TouchCursorBase.IsVisible(0);
						}
						// A tap stops the tap timer and sends one more hover. A press instead
						// starts the tap timer with 150, and a move that arrives while the timer
						// runs stops it in OnTouchMove1.
						if (tap) {
							StopTimerTouchTap();
							if (!isPenActive) {
								MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, clientTouchPoint.X, clientTouchPoint.Y, 0));
							}
						}
						else
							this.StartTimerTouchTap(150);
					}
				}
				break;
			}
		}

		/// <summary>
		/// Handles the second finger landing. In classic mode, moves go through the timer, and a
		/// click count of two or three is synthesized at the touch with the later moveTime;
		/// otherwise the state becomes Down3 for an independent first touch, or Down. In
		/// alternative mode only the move timer is enabled, and only for a non-tap.
		/// </summary>
		private void OnTouchDown2(bool tap) {

			while (true) {

				if (!GraphicsSceneContext.IsMultiTouchAlternative) {
					this.mtUseTimerTouchMove = true;
					if (this.clickCountInfo.count == 2) {
						this.newTouchState = TouchState.DoubleClick;
						Point p;
						if (isPenActive) {
							p = this.PointToClient(Cursor.Position);
						}
						else {
							// index picks the touch with the larger moveTime, and picks the second
							// touch on a tie.
							int index = this.touchesDown[0].moveTime > this.touchesDown[1].moveTime ? 0 : 1;
							p = this.PointToClient(this.touchesDown[index].ScreenMovePoint);
						}
						this.MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
						this.MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
						OnMouseDoubleClick(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
						oldTouchState = newTouchState;
					}
					else if (this.clickCountInfo.count == 3) {
						this.newTouchState = TouchState.TripleClick;
						Point p0;
						if (isPenActive) {
							p0 = this.PointToClient(Cursor.Position);
						}
						else {
							int index = this.touchesDown[0].moveTime > this.touchesDown[1].moveTime ? 0 : 1;
							p0 = this.PointToClient(this.touchesDown[index].ScreenDownPoint);
						}
						MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, p0.X, p0.Y, 0));
						MtMouseUp(new TouchEventArgs(MouseButtons.Left, 0, p0.X, p0.Y, 0));
						OnMouseTripleClick(new TouchEventArgs(System.Windows.Forms.MouseButtons.Left, 0, p0.X, p0.Y, 0));
						oldTouchState = newTouchState;
					}
					else {
						IInteractionTool interactionTool = this.HostWindow.ActiveTool;
						if ((interactionTool != null) && interactionTool.MultiTouchIsFirstTouchIndependent) {
							if (!isPenActive) {
								// For example, a second finger landing 250 after the first gives
								// Down3, and the break skips the Down assignment below. With a
								// pen, or with a gap of 200 or less, the state becomes Down.
								if ((this.touchesDown[1].downTime - this.touchesDown[0].downTime) > 200) {
									newTouchState = TouchState.Down3;
									oldTouchState = newTouchState;
									break;
								}
							}
						}
						newTouchState = TouchState.Down;
						oldTouchState = newTouchState;
					}
				}
				else if (!tap) {
					this.mtUseTimerTouchMove = true;
				}

				break;
			}
		}

		private void OnTouchDown3() {
		}

		/// <summary>
		/// Four fingers start a pick box when the second one landed less than 300 after the first.
		/// A left press goes to the centroid of the down positions, together with the four down
		/// points in client coordinates. Otherwise nothing changes.
		/// </summary>
		private void OnTouchDown4(bool tap) {
			while (true) {
				if ((this.touchesDown[1].downTime - this.touchesDown[0].downTime) < 300) {
					double xsum = 0;
					double ysum = 0;
					Point[] points = new Point[4];
					int i = 0;
					foreach (TouchInput ti in this.touchesDown) {
						points[i++] = this.PointToClient(ti.ScreenDownPoint);
						xsum += ti.downX;
						ysum += ti.downY;
					}
					// The centroid is the plain average of downX and downY; for example, x values
					// 0, 400, 400 and 0 give 200, which GetClientPoint turns into a client point.
					Point point0 = this.GetClientPoint(xsum/4, ysum/4);
					this.newTouchState = TouchState.PickBox;
					MouseHandlerEventArgs ev = new MouseHandlerEventArgs(MouseButtons.Left, 0, point0.X, point0.Y, 0, points);
					this.MtMouseDown(ev);
					oldTouchState = newTouchState;
				}
				break;
			}
		}

		/// <summary>
		/// With mtUseTimerTouchMove set, the move timer starts only if neither the touch-down timer
		/// nor the move timer is already running, so a stream of moves does not restart it;
		/// otherwise the move is processed at once.
		/// </summary>
		private void StartTouchMove() {
			if (this.mtUseTimerTouchMove) {
				if (!this.mtIsTimerTouchDown && !this.mtIsTimerTouchMove) {
					this.StartTimerMove();
				}
			}
			else {
				OnTouchMove();
			}
		}

		private void OnTouchMove() {
			while (true) {
				// Moves are dropped only when every Pie bit is set and the radial menu is visible;
				// counts outside one to four are ignored.
				if ((oldTouchState & TouchState.Pie) != TouchState.Pie || !GraphicsSceneContext.IsRadialMenuVisible) {
					if (this.touchesDown.Count == 1) {
						this.OnTouchMove1();
					}
					else if (this.touchesDown.Count == 2) {
						this.OnTouchMove2();
					}
					else if (this.touchesDown.Count == 3) {
						this.OnTouchMove3();
					}
					else if (this.touchesDown.Count == 4) {
						this.OnTouchMove4();
					}
				}

				break;
			}
		}

		/// <summary>
		/// One-finger moves. In classic mode the branches below form a state machine on
		/// oldTouchState and always update cursor 0. In alternative mode the finger nudges the
		/// TouchCursorBase cursor relative to cursorDownPoint.
		/// </summary>
		private void OnTouchMove1() {

			while (true) {
				if (!GraphicsSceneContext.IsMultiTouchAlternative) {
					TouchInput ti;
					ti = this.touchesDown[0];
					// This check is not part of the else-if chain below, so after Down becomes
					// Hover, the Hover branch below also matches and sends a second hover move to
					// the same point.
					if (oldTouchState == TouchState.Down) {
						this.newTouchState = TouchState.Hover;
						Point p = this.PointToClient(ti.ScreenMovePoint);
						MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
						oldTouchState = newTouchState;
					}
					// Down2 or Mouse2 presses the left button at mtTouchDownPoint, so the drag
					// begins where the finger landed; because the state then becomes Mouse, later
					// moves drag through the Mouse branch.
					if ((oldTouchState & (TouchState.Down2 | TouchState.Mouse2)) != 0) {
						this.newTouchState = TouchState.Mouse;
						Point p = this.mtTouchDownPoint;
						MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
						oldTouchState = newTouchState;
					}
					else if ((oldTouchState & (TouchState.Hover | TouchState.Hover2)) != 0) {
						Point p = this.PointToClient(ti.ScreenMovePoint);
						MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
					}
					else if (oldTouchState == TouchState.Menu) {
						this.newTouchState = oldTouchState | TouchState.Mouse;
						Point p = this.mtTouchDownPoint;
						MtMouseDown(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
						oldTouchState = newTouchState;
					}
					else if (oldTouchState == TouchState.Menu2) {
						this.newTouchState = oldTouchState | TouchState.Hover;
						Point p = this.PointToClient(ti.ScreenMovePoint);
						MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
						oldTouchState = newTouchState;
					}
					else if ((oldTouchState & TouchState.Mouse) != 0) {
						Point p = this.PointToClient(ti.ScreenMovePoint);
						MtMouseMove(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
					}
					else if ((oldTouchState & (TouchState.Down3 | TouchState.Hover3)) != 0) {
						// Down3 becomes Hover3 on the first move, so a single remaining finger
						// keeps hovering.
						this.newTouchState = TouchState.Hover3;
						Point p = this.PointToClient(ti.ScreenMovePoint);
						MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
						oldTouchState = newTouchState;
					}
					int index = 0;
					TouchCursorOld.Update(index, this.touchesDown[0].ScreenMovePoint);
				}
				else {
					CursorState cursorState = TouchCursorBase.GetCursorState(0);
					// While the tap timer still runs, the move cancels it, and an Empty cursor is
					// updated with Empty and Down|Out; the cursor itself does not move on that
					// call.
					if (this.mtIsTimerTouchTap) {
						this.StopTimerTouchTap();
						if (cursorState == CursorState.Empty) {
							TouchCursorBase.Update(0, CursorState.Empty, CursorState.Down | CursorState.Out);
						}
					}
					else {
						// Otherwise the cursor follows only when it is Empty or has both the Down
						// and Out flags.
						if (cursorState == CursorState.Empty || (cursorState & (CursorState.Down | CursorState.Out)) == (CursorState.Down | CursorState.Out)) {
							TouchInput ti = this.touchesDown[0];
							Point point = Point.Empty;
							// The displacement is divided by 100 with integer division before it
							// is added; for example, a downDx of 2550 shifts the cursor 25 to the
							// right.
							point.X = this.cursorDownPoint.X + ti.downDx/100;
							point.Y = this.cursorDownPoint.Y + ti.downDy/100;
							if (!isPenActive) {
								// No hover is sent while the point lies on a visible mini toolbar.
								if (this.HostWindow.IsMiniToolBarVisible == false || this.HostWindow.MiniToolBarContains(point) == false) {
									Point p = PointToClient(point);
									this.MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
								}
							}
							TouchCursorBase.Update(0, point, !isPenActive);
						}
					}
				}
				break;
			}
		}

		/// <summary>
		/// Two-finger moves. An active gesture sends right-button moves at the midpoint. Down3 or
		/// Hover3 lets the first finger drag and the second hover. A Mouse state keeps dragging
		/// with the first finger. Any other state goes to PanZoomRotate.
		/// </summary>
		private void OnTouchMove2() {

			while (true) {
				TouchInput ti;
				if (oldTouchState == TouchState.GestureDown || oldTouchState == TouchState.GestureMove) {
					this.newTouchState = TouchState.GestureMove;
					// The first GestureMove refreshes gestureDownTime and points the same way as
					// the gesture start in OnTimerHold.
					if (oldTouchState == TouchState.GestureDown) {
						this.gestureDownTime = 0;
						int i = 0;
						foreach (TouchInput ti0 in this.touchesDown) {
							if (this.gestureDownTime < ti0.moveTime) {
								this.gestureDownTime = ti0.moveTime;
							}
							this.points[i++] = ti0;
						}
					}
					if (!isPenActive) {
						double sumX = 0;
						double sumY = 0;
						foreach (TouchInput ti0 in this.touchesDown) {
							sumX += ti0.moveX;
							sumY += ti0.moveY;
						}
						// The midpoint is the average of the two moveX and moveY values.
						Point p = this.GetClientPoint(sumX/2, sumY/2);
						MtMouseMove(new TouchEventArgs(MouseButtons.Right, 0, p.X, p.Y, 0));
					}
					oldTouchState = newTouchState;
				}
				else if ((oldTouchState & (TouchState.Down3 | TouchState.Hover3)) != 0) {
					this.newTouchState = TouchState.Hover3;
					ti = this.touchesDown[0];
					double distance = ti.MoveDelta;
					GraphicsSceneContext.PaintInternal = true; // pauses redraw for hover from mouse move event below
					// The first finger drags only after its MoveDelta exceeds 100 and exceeds the
					// second finger's, for example 150 against 40. The second finger always
					// hovers, and a single pending redraw follows once painting resumes.
					if (distance > 100) {
						TouchInput ti0 = this.touchesDown[1];
						double d = ti0.MoveDelta;
						if (distance > d) {
							ti = this.touchesDown[0];
							Point p = this.PointToClient(ti.ScreenMovePoint);
							MtMouseMove(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
						}
					}
					ti = this.touchesDown[1];
					Point p2 = this.PointToClient(ti.ScreenMovePoint);
					MtMouseMove(new TouchEventArgs(MouseButtons.None, 0, p2.X, p2.Y, 0));
					GraphicsSceneContext.PaintInternal = false;
					UpdateScene(UpdateSceneType.RedrawPending, false, true);
					oldTouchState = newTouchState;
				}
				else if((oldTouchState & TouchState.Mouse) != 0) {
					ti = this.touchesDown[0];
					Point p = this.PointToClient(ti.ScreenMovePoint);
					MtMouseMove(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
				}
				else {
					PanZoomRotate(this.touchesDown[0], this.touchesDown[1]);
				}
				if (!GraphicsSceneContext.IsMultiTouchAlternative) {
					int index = 0;
					TouchCursorOld.Update(index, this.touchesDown[0].ScreenMovePoint);
					index = 1;
					TouchCursorOld.Update(index, this.touchesDown[1].ScreenMovePoint);
				}
				break;
			}
		}

		private void OnTouchMove3() {

			while (true) {
				if (!GraphicsSceneContext.IsMultiTouchAlternative) {
					// The Hold3 check reads newTouchState; once the hold timer sets Hold3,
					// three-finger moves only update the cursors.
					if (newTouchState != TouchState.Hold3) {
						IInteractionTool interactionTool = this.HostWindow.ActiveTool;
						// With an independent first touch, no pen and the second touch landing
						// more than 200 after the first, the first finger drags once its MoveDelta
						// exceeds 100, and the other two fingers pan, zoom or rotate; otherwise
						// all three fingers spin.
						if ((interactionTool != null) && interactionTool.MultiTouchIsFirstTouchIndependent && !isPenActive && (this.touchesDown[1].downTime - this.touchesDown[0].downTime) > 200) {
							if (this.touchesDown[0].MoveDelta > 100) {
								Point p = PointToClient(this.touchesDown[0].ScreenMovePoint);
								MtMouseMove(new TouchEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
							}
							PanZoomRotate(this.touchesDown[1], this.touchesDown[2]);
						}
						else {
							TouchInput[] tiArray = new TouchInput[] { this.touchesDown[0], this.touchesDown[1], this.touchesDown[2] };
							this.MtSpin(tiArray);
						}
					}
					TouchCursorOld.Update(0, this.touchesDown[0].ScreenMovePoint);
					TouchCursorOld.Update(1, this.touchesDown[1].ScreenMovePoint);
					TouchCursorOld.Update(2, this.touchesDown[2].ScreenMovePoint);
				}
				else {
					// Alternative mode uses the same split, but with a gap above 300 and no check
					// on the tool.
					if ((this.touchesDown[1].downTime - this.touchesDown[0].downTime) > 300) {
						PanZoomRotate(this.touchesDown[1], this.touchesDown[2]);
					}
					else {
						TouchInput[] tiArray = new TouchInput[] { this.touchesDown[0], this.touchesDown[1], this.touchesDown[2] };
						this.MtSpin(tiArray);
					}
				}
				break;
			}
		}

		/// <summary>
		/// Classifies a two-finger move from each finger's move vector divided by 100, where a
		/// magnitude above 1 counts as moving. When both fingers move, the angle between their
		/// vectors chooses pan, zoom or rotate. When only one moves, its direction against the line
		/// joining the fingers chooses zoom or rotate, and the 0 or 1 suffix of the state records
		/// which finger moved.
		/// </summary>
		private void PanZoomRotate(TouchInput ti0, TouchInput ti1) {
			while (true) {
				Geometry.Vector v1 = new Geometry.Vector(ti0.moveDx /100.0, ti0.moveDy /100.0, 0);
				Geometry.Vector v2 = new Geometry.Vector(ti1.moveDx/100.0, ti1.moveDy/100.0, 0);
				double v1Mag = v1.Magnitude;
				double v2Mag = v2.Magnitude;
				if ( (v1Mag > 1) && (v2Mag > 1)) {
					Point p = this.GetClientPoint((ti0.moveX + ti1.moveX)/2 , (ti0.moveY + ti1.moveY)/2);
					double angle;
					Geometry.Vector.TryGetAngleBetween(v1, v2, out angle);
					// Vectors pointing nearly the same way pan at the midpoint.
					if (angle < A30) {
						MtPan(ref p);
						break;
					}
					else {
						Geometry.Vector lv = new Geometry.Vector((double)(ti1.moveX - ti0.moveX), (double)(ti1.moveY - ti0.moveY), 0);
						double angle2;
						Geometry.Vector.TryGetAngleBetween(v1, lv, out angle2);
						double angle3;
						Geometry.Vector.TryGetAngleBetween(v2, lv, out angle3);
						// Zoom needs opposed vectors with one finger moving along the joining line
						// and the other against it. For example, fingers at (0,0) and (100,0)
						// moving (-3,0) and (3,0) spread apart. Every other both-moving case
						// rotates.
						if (angle > A150) {
							if ((angle2 > A150 && angle3 < A30) || (angle2 < A30 && angle3 > A150)) {
								MtZoom(ref ti0, ref ti1, ref p, TouchState.Zoom2);  // Zoom
								break;
							}
						}
						MtRotate(ref ti0, ref ti1, ref p, TouchState.Rotate2);
					}
				}
				else if (v1Mag > 1 || v2Mag > 1) {
					bool reverse;
					// Both branches leave ti0 as the finger that stayed still and v1 as the moving
					// finger's vector, so p and the joining line are taken from the resting
					// finger.
					if (v1Mag < 1) {  // let the first one be v1
						v1 = v2;
						v1Mag = v2Mag;
						reverse = true;
					}
					else {
						TouchInput ti = ti0;
						ti0 = ti1;
						ti1 = ti;
						reverse = false;
					}
					Point p = this.PointToClient(ti0.ScreenMovePoint);  // PIE-1604
					v2 = new Geometry.Vector((double)(ti1.moveX - ti0.moveX), (double)(ti1.moveY - ti0.moveY), 0);
					double angle;
					Geometry.Vector.TryGetAngleBetween(v1, v2, out angle);
					// Movement along the joining line, either toward or away from the resting
					// finger, zooms; movement across it rotates.
					if (angle < A30 ||  angle > A150) {
						MtZoom(ref ti0, ref ti1, ref p, reverse?TouchState.Zoom1:TouchState.Zoom0);
					}
					else {
						MtRotate(ref ti0, ref ti1, ref p, reverse?TouchState.Rotate1: TouchState.Rotate0);
					}
				}
				break;
			}
		}

		private void MtPan(ref Point center) {
			while (true) {
				CursorRay cursorRay =
					new CursorRay(this, center.X, center.Y, true);
				// The first pan call ends any active view handler, or, when there is none but a
				// zoom or rotate state was active, executes SetViewProjectionCommand with the
				// current Projection. It then creates and presses a new pan handler. Later calls
				// rely on that handler existing while the state stays Pan.
				if (oldTouchState != TouchState.Pan) {
					this.newTouchState = TouchState.Pan;
					if (viewHandler != null) {
						this.viewHandler.MouseUp(cursorRay);
					}
					else
					if ((oldTouchState & (TouchState.Zoom0 | TouchState.Zoom1 | TouchState.Zoom2 | TouchState.Rotate0 | TouchState.Rotate1 | TouchState.Rotate2)) != 0) {
						OblaLio.Commands.SetViewProjectionCommand.Execute(this, Projection, false);
					}
					this.viewHandler = this.HostWindow.CreateViewPanHandler();
					this.viewHandler.MouseDown(cursorRay, EventArgs.Empty);
					oldTouchState = newTouchState;
				}
				else
					this.viewHandler.MouseMove(cursorRay);
				break;
			}
		}

		/// <summary>
		/// The first call for an action ends and clears any view handler, so MtPan will not reuse
		/// it, or else executes SetViewProjectionCommand; it then records the finger distance
		/// divided by 100 as zoomDelta and the current Projection as oldProjection. The test uses
		/// &amp; against all bits of action, so a change of zoom kind starts a new zoom.
		/// </summary>
		private void MtZoom(ref TouchInput ti0, ref TouchInput ti1, ref Point center, TouchState action) {

			while (true) {
				if ((oldTouchState & action) != action) {
					CursorRay cursorRay;

					newTouchState = action;
					if (viewHandler != null) {
						cursorRay = new CursorRay(this, center.X, center.Y, true);
						this.viewHandler.MouseUp(cursorRay);
						viewHandler = null;
					}
					else
						OblaLio.Commands.SetViewProjectionCommand.Execute(this, Projection, false);
					double v1 = (double)(ti1.moveX - ti0.moveX);
					double v2 = (double)(ti1.moveY - ti0.moveY);
					zoomDelta = Math.Sqrt(v1 * v1 + v2 * v2) / 100;
					oldProjection = Projection;
					oldTouchState = newTouchState;
				}
				else {
					double v1 = (double)(ti1.moveX - ti0.moveX);
					double v2 = (double)(ti1.moveY - ti0.moveY);
					// The factor grows with the change in distance since the zoom began. For
					// example, fingers 300 apart at the start and 500 apart now give exp(2 /
					// zoomFactor), while returning to 300 gives exactly 1; ZoomView always
					// receives oldProjection, the projection captured at the start.
					double factor = Math.Exp((Math.Sqrt(v1 * v1 + v2 * v2) / 100 - zoomDelta) / zoomFactor);
					Geometry.Point3D plane = ScreenPlanePoint(center);
					Geometry.Point3D original = plane;
					Unproject(ref original);
					ZoomView(factor, this, plane, original, oldProjection);
				}
				break;
			}
		}
	}
}//namespace
