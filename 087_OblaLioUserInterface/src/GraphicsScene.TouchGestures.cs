/*
 * Turns multi-touch gestures on the graphics scene into view changes and commands. A two-finger
 * rotation builds a spin about an axis through the model point under the gesture center and writes
 * Projection directly. Three-finger spin and four-finger pick-box instead send synthetic cursor
 * rays, placed at averaged touch positions, to a view handler or to MtMouseDown/MtMouseMove. After
 * lift-off, the flick, undo/redo and view-snap helpers inspect touchesUp. oldTouchState and
 * newTouchState carry over between calls: the first call of a gesture kind captures baseline state
 * such as viewHandler, oldProjection, rotationLine and spinDownPoint, and later calls rely on it.
 */
using System;

using System.Runtime.CompilerServices;
using OblaLio.Geometry;

using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Rasterizer;
using OblaLio.UICommands;
using OblaLio.Win32;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay,
	ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// Rotation is absolute from the gesture start. Entering calls store a baseline, and every
		/// later call rebuilds Projection from that baseline plus the angle swept since, so
		/// rounding errors do not accumulate.
		/// </summary>
		private void MtRotate(ref TouchInput ti0, ref TouchInput ti1, ref Point center, TouchState action)
		{
			// see if center moved from torsion to rotation
			if ((this.oldTouchState & action) != action)
			{
				this.newTouchState = action;
				if (this.viewHandler != null)
				{
					// Any running handler, such as a spin, is ended at the center and dropped so
					// it stops receiving moves.
					CursorRay cursorRay = new CursorRay(this, (double)center.X, (double)center.Y, true);
					this.viewHandler.MouseUp(cursorRay);
					this.viewHandler = null;
				}
				else if (this.centerPoint != center || (this.oldTouchState & TouchState.Zoom) != 0)
				{
					// Restart the spin around the new center for view menu functions, but avoid
					// this if we have only been spinning before and haven't gone through torsion,
					// because the center might have jumped and if this is the case all spin
					// will be reset.
					SetViewProjectionCommand.Execute(this, this.Projection, false);
				}
				// Later moves multiply onto this saved projection rather than the current
				// Projection.
				this.oldProjection = this.Projection;
				Point3D modelPoint = this.GetModelPoint((double)center.X, (double)center.Y);
				// The axis runs through the model point under the center along the inverse
				// projection's Z direction, so it stands perpendicular to the screen.
				this.rotationLine = new Line(modelPoint, this.oldProjection.Inverse.DirZ);
				// This is the vector from the two touches' midpoint to ti1, which is half of ti1
				// minus ti0. For example, ti0 at (100,100) and ti1 at (300,100) give a midpoint of
				// (200,100) and a vector of (100,0).
				this.spin2dDownVector = new Vector(ti1.moveX - (ti0.moveX + ti1.moveX) / 2, ti1.moveY - (ti0.moveY + ti1.moveY) / 2, 0.0);
				this.oldTouchState = this.newTouchState;
				this.centerPoint = center;
				return;
			}
			// calc the angle needed
			double angle;
			Vector spin2dVector = new Vector(ti1.moveX - (ti0.moveX + ti1.moveX) / 2, ti1.moveY - (ti0.moveY + ti1.moveY) / 2, 0.0);
			Vector.TryGetAngleClockwiseViewedInDir(this.spin2dDownVector, spin2dVector, -Direction.DirZ, out angle);
			Matrix spinMatrix = Matrix.CreateRotationAboutAxis(this.rotationLine, angle);

			// The result is normalised when the product is not well formed.
			Matrix wellFormed = this.oldProjection * spinMatrix;
			if (!wellFormed.IsWellFormed)
			{
				wellFormed = wellFormed.WellFormed;
			}
			// d is the depth of the transformed scene box center. Translating by it recenters the
			// scene box at Z=0, and an empty box gives 0, so there is no shift.
			double d = (wellFormed * this.sceneBox).IsEmpty ? 0.0 : (wellFormed * this.sceneBox).Center.Z;
			Matrix matrix = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0.0, 0.0, d));
			// adjust view set view projection
			this.Projection = matrix * wellFormed;
		}

		/// <summary>
		/// Expects exactly three touches, because the sums are divided by 3.
		/// </summary>
		private void MtSpin(TouchInput[] touches)
		{
			double x = 0.0;
			double y = 0.0;
			int minMoveTime = int.MaxValue;
			int maxMoveTime = int.MinValue;
			foreach (TouchInput ti in touches)
			{
				x += (double)ti.moveX;
				y += (double)ti.moveY;
				if (minMoveTime > ti.moveTime)
				{
					minMoveTime = ti.moveTime;
				}
				if (maxMoveTime < ti.moveTime)
				{
					maxMoveTime = ti.moveTime;
				}
			}
			// This is the centroid of the three touches in client coordinates.
			Point p = this.GetClientPoint(x / 3.0, y / 3.0);

			// On entering spin, a start point is chosen and a fresh rotation or pan handler is
			// pressed down.
			if (this.oldTouchState != TouchState.Spin)
			{
				{
					newTouchState = TouchState.Spin;
					double xDown = 0;
					double yDown = 0;
					double moveTime = 0;
					foreach (TouchInput ti in touches)
					{
						xDown += ti.downX;
						yDown += ti.downY;
						moveTime += ti.moveTime;
					}
					moveTime /= touches.Length;
					// The pivot is the touch whose moveTime deviates most from the mean. For
					// example, times 1000, 1010 and 1300 have a mean of about 1103, deviations of
					// 103, 93 and 197, so index 2 is the pivot with diff about 197.
					int pivotIndex = 0;
					double diff = Math.Abs(touches[0].moveTime - moveTime);
					for (int index = pivotIndex + 1; index < touches.Length; index++)
					{
						double localDiff = Math.Abs(touches[index].moveTime - moveTime);
						if (diff < localDiff)
						{
							diff = localDiff;
							pivotIndex = index;
						}
					}

					// Pivot finger cannot be retrieved upon lift off
					// or upon input simulation
					if (isPenActive)
					{
						spinDownPoint = PointToClient(System.Windows.Forms.Cursor.Position);
					}
					else if (diff < 100)
					{
						if (GraphicsSceneContext.IsMultiTouchAlternative && TouchCursorBase.IsVisible(0))
						{
							spinDownPoint = PointToClient(TouchCursorBase.GetPosition(0));
						}
						else
						{
							spinDownPoint = this.GetClientPoint(xDown / 3.0, yDown / 3.0);
						}
					}
					else
					{
						spinDownPoint = PointToClient(touches[pivotIndex].ScreenMovePoint);
					}


					if (viewHandler != null)
					{
						viewHandler.MouseUp(null);
					}
					// The offset between the start point and the current centroid is kept. Later
					// moves add it to the centroid, so the handler sees a cursor that starts at
					// spinDownPoint and follows the centroid.
					spinDownMidOffset = new Point(
						spinDownPoint.X - p.X,
						spinDownPoint.Y - p.Y
					);
					CursorRay ray = new CursorRay(this, (double)spinDownPoint.X, (double)spinDownPoint.Y, true);
					// Spin becomes a pan in drawing windows when the setting locks it, or when a
					// markup tool is active.
					if ((UserSettings.Default.LockSpinInDrawings &&
						 (HostWindow as IDrawingWindow) != null)
						||
						(HostWindow.ActiveTool as IMarkupTool != null))
					{
						viewHandler = HostWindow.CreateViewPanHandler();
					}
					else
					{
						viewHandler = HostWindow.CreateViewRotationHandler();
					}
					{
						EventArgs e = new ViewRotationHandlerIgnoreCurrentHit();
						viewHandler.MouseDown(ray, e);
					}
				}
			}
			// Every call, including the entering one, moves the handler.
			CursorRay ray3 = new CursorRay(this, (double)(p.X + spinDownMidOffset.X), (double)(p.Y + spinDownMidOffset.Y), true);
			viewHandler.MouseMove(ray3);
			oldTouchState = newTouchState;
		}

		/// <summary>
		/// Handles four touches. Both branches send the later three touches to a spin when the
		/// first finger landed well before the second (200 ms or 300 ms). Otherwise all four drive
		/// a pick box.
		/// </summary>
		private void OnTouchMove4()
		{
			if (GraphicsSceneContext.IsMultiTouchAlternative == false)
			{
				IInteractionTool tool = HostWindow.ActiveTool;
				// When this holds, the first finger acts as an independent pointer for the tool.
				if (tool != null && tool.MultiTouchIsFirstTouchIndependent && !isPenActive &&
					touchesDown[1].downTime - touchesDown[0].downTime > 200)
				{
					if (touchesDown[0].MoveDelta > 100)
					{ // update mouse position of moved mouse
						// This change occurs primarily when suddenly pen is converted
						// to a touch at the beginning of a feature sketching operation.
						// At that point the mouse may be technically moved from the point where
						// it started its downwards movement. 
						Point point0 = PointToClient(touchesDown[0].ScreenMovePoint);
						MtMouseMove(new TouchEventArgs(MouseButtons.Left, 0, point0.X, point0.Y, 0));
					}

					TouchInput[] touches = { touchesDown[1], touchesDown[2], touchesDown[3] };
					MtSpin(touches);
					return;
				}

				double xMove = 0;
				double yMove = 0;
				// touchesDown must hold exactly four entries here. More would overrun
				// screenPoints, and fewer would skew the average divided by 4.
				Point[] screenPoints = new Point[4];
				int index = 0;
				foreach (TouchInput ti in touchesDown)
				{
					screenPoints[index++] = PointToClient(ti.ScreenMovePoint);
					xMove += ti.moveX;
					yMove += ti.moveY;
				}
				Point p = this.GetClientPoint(xMove / 4.0, yMove / 4.0);
				TouchHandlerEventArgs e2 = new TouchHandlerEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0, screenPoints);

				// The first call presses down, and later calls move. This branch returns right
				// after the press, while the alternative branch also moves at once.
				if (this.oldTouchState != TouchState.PickBox)
				{
					newTouchState = TouchState.PickBox;
					this.MtMouseDown(e2);
					oldTouchState = newTouchState;
					return;
				}
				this.MtMouseMove(e2);
				return;
			}
			else // mta
			{
				if (touchesDown[1].downTime - touchesDown[0].downTime > 300)
				{
					if (touchesDown[0].MoveDelta > 100)
					{ // update mouse position of moved mouse
						Point point0 = PointToClient(touchesDown[0].ScreenMovePoint);
						MtMouseMove(new TouchEventArgs(MouseButtons.Left, 0, point0.X, point0.Y, 0));
					}

					TouchInput[] touches = { touchesDown[1], touchesDown[2], touchesDown[3] };
					MtSpin(touches);
					return;
				}
				double xMove = 0;
				double yMove = 0;
				Point[] screenPoints = new Point[4];
				int index = 0;
				foreach (TouchInput ti in touchesDown)
				{
					screenPoints[index++] = PointToClient(ti.ScreenMovePoint);
					xMove += ti.moveX;
					yMove += ti.moveY;
				}
				Point p = this.GetClientPoint(xMove / 4.0, yMove / 4.0);
				TouchHandlerEventArgs e2 = new TouchHandlerEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0, screenPoints);

				if (this.oldTouchState != TouchState.PickBox)
				{
					newTouchState = TouchState.PickBox;
					this.MtMouseDown(e2);
					oldTouchState = newTouchState;
				}
				this.MtMouseMove(e2);
				return;
			}
		}

		/// <summary>
		/// The up timer starts only if it is not already running, so repeated lifts do not restart
		/// it.
		/// </summary>
		private void StartTouchUp()
		{
			if (!mtIsTimerTouchUp)
			{
				StartTimerUp();
			}
		}

		/// <summary>
		/// A flick means moveTime under 300 and more than 500 displacement on either axis. For
		/// example, downDx 600 with moveTime 250 qualifies.
		/// </summary>
		private static bool IsFlicking(ref TouchInput ti)
		{
			return ti.moveTime < 300 && (Math.Abs(ti.downDx) > 500 || Math.Abs(ti.downDy) > 500);
		}

		/// <summary>
		/// Steps forward when the displacement is within 90 degrees of the configured direction,
		/// otherwise backward. Returns false and does nothing for a non-flick.
		/// </summary>
		private bool TryStepThroughPreselection(ref TouchInput ti)
		{
			if (IsFlicking(ref ti))
			{
				// see if we should go forward or backward
				Vector downVector = queryNextDirection[(int)UserSettings.Default.MultiTouchQueryNextDirection];
				Vector moveVector = new Vector(ti.downDx, ti.downDy, 0);
				double angle;
				Vector.TryGetAngleBetween(downVector, moveVector, out angle);
				bool forward = angle < Math.PI / 2;
				StepThroughPreselection(forward);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The duration is the latest moveTime among lifted touches minus gestureDownTime, and
		/// "velocity" is the length of the summed displacement divided by 100. Returns null when no
		/// flick is found.
		/// </summary>
		private UICommand TryFlickUndoRedo()
		{
			UICommand command = null;
			double totalDx = 0;
			double totalDy = 0;
			int totalMoveTime = 0;
			foreach (TouchInput ti in touchesUp)
			{
				if (totalMoveTime < ti.moveTime)
				{
					totalMoveTime = ti.moveTime;
				}
				totalDx += ti.downDx;
				totalDy += ti.downDy;
			}
			totalMoveTime -= gestureDownTime;
			double velocity = Math.Sqrt(totalDx * totalDx + totalDy * totalDy) / 100;
			// velocity in 100 pixels per second
			if (totalMoveTime > 0 && velocity > 20)
			{
				// assume a flick is velocity greater than 20
				// assume that hesitation causes velocity of flick to be averaged..
				if (totalMoveTime < 100 || velocity / totalMoveTime > 2)
				{

					// add observed motion in down and move
					totalDx /= 2;
					// Halving scales both parts equally, so the angle, and with it the choice of
					// command, stays the same.
					totalDy /= 2;
					// see if this is forward or backward
					Vector downVector = new Vector(1, 0, 0);
					Vector moveVector = new Vector(totalDx, totalDy, 0);
					double angle;
					Vector.TryGetAngleBetween(downVector, moveVector, out angle);
					string commandName;

					if (angle < Math.PI / 2)
					{
						commandName = "Redo";
					}
					else
					{
						commandName = "Undo";
					}
					command = UICommandManager.Instance.GetUICommand(commandName);
				}
			}
			return command;
		}

		/// <summary>
		/// Averages the down and move positions of the lifted touches. If the mean moved more than
		/// 300 on either axis, it runs a snap handler's down and up in one step.
		/// </summary>
		private bool TryViewSnap()
		{
			bool snapped = false;
			double totalMoveX = 0;
			double totalMoveY = 0;
			double totalDownX = 0;
			double totalDownY = 0;
			double count = this.touchesUp.Count;
			foreach (TouchInput ti in touchesUp)
			{
				totalMoveX += ti.moveX;
				totalMoveY += ti.moveY;
				totalDownX += ti.downX;
				totalDownY += ti.downY;
			}
			// With no lifted touches, the averages become NaN, every comparison is false, and no
			// snap happens.
			totalDownX /= count;
			totalDownY /= count;
			totalMoveX /= count;
			totalMoveY /= count;
			if (Math.Abs(totalDownX - totalMoveX) > 300 ||
				Math.Abs(totalDownY - totalMoveY) > 300)
			{
				Point p = GetClientPoint(totalDownX, totalDownY);
				CursorRay ray = new CursorRay(this, (double)p.X, (double)p.Y, true);
				this.viewHandler = HostWindow.CreateViewSnapHandler();
				this.viewHandler.MouseDown(ray, EventArgs.Empty);
				p = GetClientPoint(totalMoveX, totalMoveY);
				ray = new CursorRay(this, (double)p.X, (double)p.Y, true);
				this.viewHandler.MouseUp(ray);
				this.viewHandler = null;
				snapped = true;
			}
			return snapped;
		}

	}
}
