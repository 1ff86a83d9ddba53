/*
 * Lets the user drag the zoom legend with snapping to the scene edges, draws a 3D gizmo of another
 * scene's camera (cameraScene), and marks this viewport with a numbered corner square. A drag is
 * StartMoveZoomLegendDlg once, then MoveZoomLegendDlg for each pointer move, then
 * EndMoveZoomLegendDlg once. The zoomLegendStartX/Y fields are shared by these three: they hold
 * pixels during the drag and fractions of the scene size after it ends. DrawCamera unprojects
 * cameraScene's screen corners into world space to build its frustum, then draws fills, outlines,
 * the view line, cursor-ray aids and handles, restoring the depth and blend states it changed.
 */
using System;
using Drawing = System.Drawing;
using DxWrapper;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// zoomLegendX is the horizontal centre of the legend text and zoomLegendY sits one pixel
		/// above its top, as MoveZoomLegendDlg places the text rectangle.
		/// </summary>
		public System.Drawing.PointF ZoomLegendLocation => new System.Drawing.PointF(zoomLegendX, zoomLegendY);
		
		/// <summary>
		/// Must run before MoveZoomLegendDlg, because each move adds the pointer offset to these
		/// saved pixels rather than to the live position, so offsets never accumulate.
		/// </summary>
		public void StartMoveZoomLegendDlg()
		{
			zoomLegendStartX = zoomLegendX;
			zoomLegendStartY = zoomLegendY;
		}
		
		public void MoveZoomLegendDlg(System.Drawing.Point downPt, System.Drawing.Point pt)
		{
			// The snap flags are rebuilt on every move, so they describe only the latest pointer
			// position.
			snapZoomLegend = SnapZoomLegend.None;
			
			// Example: start 100, pointer pressed at x 50 and now at 80, gives zoomLegendX 130.
			zoomLegendX = zoomLegendStartX + pt.X - downPt.X;
			zoomLegendY = zoomLegendStartY + pt.Y - downPt.Y;
			
			// Past a limit the legend jumps to the fixed inset (ZoomLegendLeft, or Width -
			// ZoomLegendRight), not to the limit itself, and records which edge it snapped to.
			if (zoomLegendX < ZoomLegendLeftLimit)
			{
				zoomLegendX = ZoomLegendLeft;
				snapZoomLegend = SnapZoomLegend.Left;
			}
			else if (zoomLegendX > Width - ZoomLegendRightLimit)
			{
				zoomLegendX = Width - ZoomLegendRight;
				snapZoomLegend = SnapZoomLegend.Right;
			}
			// The vertical test is independent of the horizontal one and ORs its flag in, so a
			// corner snap carries two flags, such as Left and Top.
			if (zoomLegendY < ZoomLegendTopLimit)
			{
				zoomLegendY = ZoomLegendTop;
				snapZoomLegend |= SnapZoomLegend.Top;
			}
			else if (zoomLegendY > Height - ZoomLegendBottomLimit)
			{
				zoomLegendY = Height - ZoomLegendBottom;
				snapZoomLegend |= SnapZoomLegend.Bottom;				
			}
			
			// The text is measured with the DPI-scaled Arial 9 font so it can be centred on
			// zoomLegendX; the casts to int truncate the float position.
			var font = Gx.Device.GetFont(Device.Arial9, DpiScale);
			var flags = DrawStringFormat.Left;
			
			zoomLegendTextRect = Gx.Device.MeasureString(font, zoomLegendText, flags);
			zoomLegendTextRect.Location = new System.Drawing.Point((int)zoomLegendX - zoomLegendTextRect.Width / 2, (int)zoomLegendY + 1);

			UpdateScene(UpdateSceneType.RedrawMsc, false, false);
		}
		
		/// <summary>
		/// The final move fixes the last position and snap flags; the start fields are then reused
		/// to hold the position as a fraction of the scene size, e.g. y 150 in Height 600 gives
		/// 0.25, or 0 on a snapped axis, so a new drag needs StartMoveZoomLegendDlg again.
		/// </summary>
		public void EndMoveZoomLegendDlg(System.Drawing.Point downPt, System.Drawing.Point pt)
		{
			MoveZoomLegendDlg(downPt, pt);

			if ((snapZoomLegend & SnapZoomLegend.VerticalMask) == 0)
			{
				zoomLegendStartY = zoomLegendY / Height;
			}
			else
			{
				zoomLegendStartY = 0;
			}

			if ((snapZoomLegend & (SnapZoomLegend.Left | SnapZoomLegend.Right)) == 0)
			{
				zoomLegendStartX = zoomLegendX / Width;
			}
			else

			{
				zoomLegendStartX = 0;
			}
		}
		
		/// <summary>
		/// Puts back the default snap flags before UpdateZoomLegend, then asks for a redraw so the
		/// moved legend appears.
		/// </summary>
		public void ResetZoomLegendLocation()
		{
			snapZoomLegend = snapZoomLegendDefault;

			UpdateZoomLegend();

			UpdateScene(UpdateSceneType.RedrawMsc, false, false);
		}
		
		// These properties are multiplied by the DPI settings.
		internal float ZoomLegendTopLimit => zoomLegendTopLimit * DpiScale;
		
		/// <summary>
		/// Where the legend is put once its y falls below ZoomLegendTopLimit; e.g. a base of 10 at
		/// DpiScale 1.5 gives 15 pixels.
		/// </summary>
		internal float ZoomLegendTop => zoomLegendTop * DpiScale;
		
		internal float ZoomLegendLeftLimit => zoomLegendLeftLimit * DpiScale;
		
		internal float ZoomLegendLeft => zoomLegendLeft * DpiScale;
		
		internal float ZoomLegendRightLimit => zoomLegendRightLimit * DpiScale;

		internal float ZoomLegendRight => zoomLegendRight * DpiScale;
		
		/// <summary>
		/// The bottom and right values count in from Height and Width rather than from zero.
		/// </summary>
		internal float ZoomLegendBottomLimit => zoomLegendBottomLimit * DpiScale;
		
		internal float ZoomLegendBottom => zoomLegendBottom * DpiScale;
		
		/// <summary>
		/// Builds the frustum of cameraScene in world space by unprojecting its screen corners;
		/// depth 1 gives the far corners pAn..pDn. A perspective camera is drawn as a pyramid from
		/// the eye c to the far rectangle; an orthographic one as a box whose back rectangle pA..pD
		/// is the far rectangle pulled back toward the camera.
		/// </summary>
		private void DrawCamera()
		{
			// The previous blend state is returned here and put back at the end of the method.
			int prevBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			// The camera position and target are mapped by the inverse of the world projection so
			// they share a space with the unprojected corners.
			Geometry.Matrix iw = cameraScene.WorldProjection.Inverse;
			Geometry.Point3D c = iw * cameraScene.cameraPosition;
			Geometry.Point3D t = iw * cameraScene.cameraTarget;
			Geometry.Vector direction = t - c;

			Geometry.Point3D pItemp = new Geometry.Point3D(cameraScene.Width / 2d, cameraScene.Height / 2d, 0);
			cameraScene.Unproject(ref pItemp);

			// Screen centre at depth 1, the far-plane centre; its distance from c sets how far the
			// orthographic box reaches back.
			Geometry.Point3D pFtemp = new Geometry.Point3D(cameraScene.Width / 2d, cameraScene.Height / 2d, 1);
			cameraScene.Unproject(ref pFtemp);
        
			double z = screenPlaneZ;

			// Corners at screenPlaneZ form the rectangle drawn in red when showNearPlane is set.
			Geometry.Point3D pAtemp = new Geometry.Point3D(0, 0, z);
			cameraScene.Unproject(ref pAtemp);
			Geometry.Point3D pBtemp = new Geometry.Point3D(cameraScene.Width, 0, z);
			cameraScene.Unproject(ref pBtemp);
			Geometry.Point3D pCtemp = new Geometry.Point3D(cameraScene.Width, cameraScene.Height, z);
			cameraScene.Unproject(ref pCtemp);
			Geometry.Point3D pDtemp = new Geometry.Point3D(0, cameraScene.Height, z);
			cameraScene.Unproject(ref pDtemp);

			z = 1;
	
			Geometry.Point3D pAn = new Geometry.Point3D(0, 0, z);
			cameraScene.Unproject(ref pAn);
			Geometry.Point3D pBn = new Geometry.Point3D(cameraScene.Width, 0, z);
			cameraScene.Unproject(ref pBn);
			Geometry.Point3D pCn = new Geometry.Point3D(cameraScene.Width, cameraScene.Height, z);
			cameraScene.Unproject(ref pCn);
			Geometry.Point3D pDn = new Geometry.Point3D(0, cameraScene.Height, z);
			cameraScene.Unproject(ref pDn);
	
			Geometry.Point3D pA;
			Geometry.Point3D pB;
			Geometry.Point3D pC;
			Geometry.Point3D pD;

			int triangles;
			// Perspective uses 6 triangles (far quad plus four sides); orthographic uses 12 (far
			// quad, back quad, eight side triangles). In perspective pA..pD are left at the origin
			// and only the orthographic branches read them.
			if (cameraScene.IsPerspectiveView)
			{
				pA = Geometry.Point3D.Origin;
				pB = Geometry.Point3D.Origin;
				pC = Geometry.Point3D.Origin;
				pD = Geometry.Point3D.Origin;
				triangles = 6;
			}
			else
			{
				// The far corners are moved back along the view direction by the
				// camera-to-far-centre distance, giving the box's back rectangle.
				Geometry.Vector df = direction.Direction * (pFtemp - c).Magnitude;
				pA = pAn - df;
				pB = pBn - df;
				pC = pCn - df;
				pD = pDn - df;
				triangles = 12;
			}
	
			// DepthState2 applies to the fill and the first outline pass; the loop below switches
			// to DepthState0 for the second pass.
			int startDepthState = Gx.Device.SetDepthState(Device.DepthState2);

			// The translucent fill is drawn only when CameraFrustumAlpha is positive, blue during
			// fly-through and gray otherwise.
			if (CameraFrustumAlpha > 0)
			{
				int renderState = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);

				EffectHandle prog = Gx.Device.SetProgram(Device.ShaderBodyPhong);

				var color = (cameraScene.FlyThrough ? System.Drawing.Color.Blue : System.Drawing.Color.Gray);
				SetBodyMaterial(color, FinishStyle.Transparent, CameraFrustumAlpha);
				Gx.Device.SetMaterial(material);
					
				var b = Gx.Device.DynamicPositionNormal;
				// Three vertices per triangle: 18 for perspective, 36 for orthographic, matching
				// the highest index written below.
				Gx.Device.Dynamic.Lock(triangles * 3, b);
		
				Geometry.Direction d;
				d = direction.Direction;
				// The far rectangle as two triangles, with the view direction as normal.
				b[0] = new CustomVertex.PositionNormal(pAn, d);
				b[1] = new CustomVertex.PositionNormal(pDn, d);
				b[2] = new CustomVertex.PositionNormal(pBn, d);
				b[3] = new CustomVertex.PositionNormal(pDn, d);
				b[4] = new CustomVertex.PositionNormal(pCn, d);
				b[5] = new CustomVertex.PositionNormal(pBn, d);

				if (cameraScene.IsPerspectiveView)
				{					
					// Each side triangle runs from the eye to two adjacent far corners; its normal
					// is the cross product of the two edges from c.
					d = Geometry.Vector.Cross(pAn - c, pBn - c).Direction;
					b[6] = new CustomVertex.PositionNormal(c, d);
					b[7] = new CustomVertex.PositionNormal(pAn, d);
					b[8] = new CustomVertex.PositionNormal(pBn, d);

					d = Geometry.Vector.Cross(pBn - c, pCn - c).Direction;
					b[9] = new CustomVertex.PositionNormal(c, d);
					b[10] = new CustomVertex.PositionNormal(pBn, d);
					b[11] = new CustomVertex.PositionNormal(pCn, d);

					d = Geometry.Vector.Cross(pCn - c, pDn - c).Direction;
					b[12] = new CustomVertex.PositionNormal(c, d);
					b[13] = new CustomVertex.PositionNormal(pCn, d);
					b[14] = new CustomVertex.PositionNormal(pDn, d);

					d = Geometry.Vector.Cross(pDn - c, pAn - c).Direction;
					b[15] = new CustomVertex.PositionNormal(c, d);
					b[16] = new CustomVertex.PositionNormal(pDn, d);
					b[17] = new CustomVertex.PositionNormal(pAn, d);
				}
				else
				{
					// The back quad faces from the target toward the camera; each of the four side
					// quads gets a normal from the cross product of two of its edges.
					d = (c - t).Direction;
					b[6] = new CustomVertex.PositionNormal(pA, d);
					b[7] = new CustomVertex.PositionNormal(pB, d);
					b[8] = new CustomVertex.PositionNormal(pD, d);
					b[9] = new CustomVertex.PositionNormal(pD, d);
					b[10] = new CustomVertex.PositionNormal(pB, d);
					b[11] = new CustomVertex.PositionNormal(pC, d);
        
					d = Geometry.Vector.Cross(pB - pA, pAn - pA).Direction;
					b[12] = new CustomVertex.PositionNormal(pA, d);
					b[13] = new CustomVertex.PositionNormal(pAn, d);
					b[14] = new CustomVertex.PositionNormal(pB, d);
					b[15] = new CustomVertex.PositionNormal(pB, d);
					b[16] = new CustomVertex.PositionNormal(pAn, d);
					b[17] = new CustomVertex.PositionNormal(pBn, d);
        
					d = Geometry.Vector.Cross(pBn - pB, pCn - pB).Direction;
					b[18] = new CustomVertex.PositionNormal(pB, d);
					b[19] = new CustomVertex.PositionNormal(pBn, d);
					b[20] = new CustomVertex.PositionNormal(pCn, d);
					b[21] = new CustomVertex.PositionNormal(pCn, d);
					b[22] = new CustomVertex.PositionNormal(pC, d);
					b[23] = new CustomVertex.PositionNormal(pB, d);
        
					d = Geometry.Vector.Cross(pCn - pC, pDn - pC).Direction;
					b[24] = new CustomVertex.PositionNormal(pC, d);
					b[25] = new CustomVertex.PositionNormal(pCn, d);
					b[26] = new CustomVertex.PositionNormal(pDn, d);
					b[27] = new CustomVertex.PositionNormal(pDn, d);
					b[28] = new CustomVertex.PositionNormal(pD, d);
					b[29] = new CustomVertex.PositionNormal(pC, d);
					
					d = Geometry.Vector.Cross(pDn - pD, pAn - pD).Direction;
					b[30] = new CustomVertex.PositionNormal(pD, d);
					b[31] = new CustomVertex.PositionNormal(pDn, d);
					b[32] = new CustomVertex.PositionNormal(pAn, d);
					b[33] = new CustomVertex.PositionNormal(pAn, d);
					b[34] = new CustomVertex.PositionNormal(pA, d);
					b[35] = new CustomVertex.PositionNormal(pD, d);
				}
				Gx.Device.Dynamic.Unlock();
				Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionNormal.StrideSize);

				Gx.Device.BeginProgram();
				Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, triangles * 3);
				Gx.Device.EndProgram();

				// Restores the shader program and render state that were replaced for the fill.
				Gx.Device.SetProgram(prog);
				Gx.Device.SetRenderState(renderState);
			}
	
			Gx.Device.BeginThickLine(false, false, false);
	
			int clr = 60;
			var drawColor = System.Drawing.Color.FromArgb(50, System.Drawing.Color.Gray);
			
			// Draws every outline twice: first gray at alpha 50 under DepthState2, then purple at
			// alpha 20 under DepthState0. clr never changes, so the orange focus colour is the
			// same in both passes.
			for (int i = 0; i < 2; i++)
			{
				var anColor = System.Drawing.Color.FromArgb(clr, System.Drawing.Color.Orange);

				// When the camera width or height has focus, a wider orange line is drawn under
				// the matching pair of edges before the normal -3 line.
				if (GraphicsSceneContext.cameraWidthHasFocus)
				{
					Gx.Device.DrawThickLine(pAn, pBn, -4, anColor);
					Gx.Device.DrawThickLine(pCn, pDn, -4, anColor);
				}
				Gx.Device.DrawThickLine(pAn, pBn, -3, drawColor);
				Gx.Device.DrawThickLine(pCn, pDn, -3, drawColor);
				if (GraphicsSceneContext.cameraHeightHasFocus)
				{	
					Gx.Device.DrawThickLine(pBn, pCn, -4, anColor);
					Gx.Device.DrawThickLine(pDn, pAn, -4, anColor);
				}
				Gx.Device.DrawThickLine(pBn, pCn, -3, drawColor);
				Gx.Device.DrawThickLine(pDn, pAn, -3, drawColor);
				if (showNearPlane)
				{
					Gx.Device.DrawThickLine(pAtemp, pBtemp, -3, System.Drawing.Color.FromArgb(50, System.Drawing.Color.Red));
					Gx.Device.DrawThickLine(pBtemp, pCtemp, -3, System.Drawing.Color.FromArgb(50, System.Drawing.Color.Red));
					Gx.Device.DrawThickLine(pCtemp, pDtemp, -3, System.Drawing.Color.FromArgb(50, System.Drawing.Color.Red));
					Gx.Device.DrawThickLine(pDtemp, pAtemp, -3, System.Drawing.Color.FromArgb(50, System.Drawing.Color.Red));
				}
				// Perspective adds the four lines from the eye to the far corners; orthographic
				// draws the back rectangle and the four edges joining it to the far one.
				if (cameraScene.IsPerspectiveView)
				{
					Gx.Device.DrawThickLine(c, pAn, -3, drawColor);
					Gx.Device.DrawThickLine(c, pBn, -3, drawColor);
					Gx.Device.DrawThickLine(c, pCn, -3, drawColor);
					Gx.Device.DrawThickLine(c, pDn, -3, drawColor);
				}
				else
				{
					if (GraphicsSceneContext.cameraWidthHasFocus)
					{
						Gx.Device.DrawThickLine(pA, pB, -4, anColor);
						Gx.Device.DrawThickLine(pC, pD, -4, anColor);
					}
					Gx.Device.DrawThickLine(pA, pB, -3, drawColor);
					Gx.Device.DrawThickLine(pC, pD, -3, drawColor);
					if (GraphicsSceneContext.cameraHeightHasFocus)
					{	
						Gx.Device.DrawThickLine(pB, pC, -4, anColor);
						Gx.Device.DrawThickLine(pD, pA, -4, anColor);
					}
					Gx.Device.DrawThickLine(pB, pC, -3, drawColor);
					Gx.Device.DrawThickLine(pD, pA, -3, drawColor);
					Gx.Device.DrawThickLine(pAn, pA, -3, drawColor);
					Gx.Device.DrawThickLine(pBn, pB, -3, drawColor);
					Gx.Device.DrawThickLine(pCn, pC, -3, drawColor);
					Gx.Device.DrawThickLine(pDn, pD, -3, drawColor);
				}
				// The batch is flushed before the colour and depth state change, so the first pass
				// is drawn with the settings it was built under.
				Gx.Device.FlushThickLine();
				drawColor = System.Drawing.Color.FromArgb(20, System.Drawing.Color.Purple);
				Gx.Device.SetDepthState(Device.DepthState0);
			}
			
			// View-line width and alpha by selection of the camera proxy: preselected and selected
			// -4.5, preselected only -3.5, selected only -4, otherwise -3; alpha is 100 in the
			// first three cases and 50 otherwise.
			bool selected = false;
			
			double llimit = -3;
			int acolor = 50;
			
			if (this.cameraProxyInstance!=null) {
				var preselected = ((IHasSelection)((IHasRootContext) HostWindow).RootContext).Preselection == this.cameraProxyInstance;
				selected = ((IHasSelection)((IHasRootContext) HostWindow).RootContext).SingleSelection == this.cameraProxyInstance;
				
				if (preselected)
				{
					if (selected)
					{
						llimit = -4.5;
						acolor = 100;
					}
					else
					{
						llimit = -3.5;
						acolor = 100;
					}
				}
				else if (selected)
				{
					llimit = -4;
					acolor = 100;
				}
			}
			else
			{
				llimit = -3;
			}

			var lineColor = (cameraScene.FlyThrough ? System.Drawing.Color.Blue : System.Drawing.Color.Gray);

			// The view line from camera position to target, blue in fly-through and gray
			// otherwise.
			Gx.Device.DrawThickLine(c, t, llimit, System.Drawing.Color.FromArgb(acolor, lineColor));
		
			Gx.Device.EndThickLine();
			
			// World size of one pixel at the camera, used to keep the up stub and position handle
			// a steady size on screen.
			var pixelSize = GetPixelSize(c);
			// A green stub 15 pixels long shows the camera up direction; while the mouse is inside
			// cameraScene a red line joins the saved cursor point at depth 0 and depth 1.
			if (showCursorRay)
			{
				Geometry.Direction upDir = iw * cameraScene.CameraUp.Direction;
				Geometry.Point3D topPoint = c + upDir * pixelSize * 15;

				Gx.Device.DrawThickLine(c, topPoint, -3, System.Drawing.Color.FromArgb(80, System.Drawing.Color.Green));
			
				if (cameraScene.mouseIn && cameraScene.savedCursorRay!=null)
				{
					Geometry.Point3D pFtemp2 = new Geometry.Point3D(cameraScene.savedCursorRay.CursorPoint.X, cameraScene.savedCursorRay.CursorPoint.Y, 0);
					cameraScene.Unproject(ref pFtemp2);

					Geometry.Point3D pV = new Geometry.Point3D(cameraScene.savedCursorRay.CursorPoint.X, cameraScene.savedCursorRay.CursorPoint.Y, 1);
					cameraScene.Unproject(ref pV);

					Gx.Device.DrawThickLine(pFtemp2, pV, -2, System.Drawing.Color.FromArgb(80, System.Drawing.Color.Red));
				}
			
				Gx.Device.EndThickLine();
				
				// The hit points are projected onto the saved cursor ray as origin plus dot(p -
				// origin, dir) times dir; e.g. origin at 0, dir (0,0,1), p (2,1,5) gives (0,0,5).
				// The green sphere marks the refined hit, the black one the approximate hit.
				if (cameraScene.mouseIn && cameraScene.savedCursorRay!=null)
				{
					Geometry.Point3D pFsavedTemp2 = new Geometry.Point3D(cameraScene.savedCursorRay.CursorPoint.X, cameraScene.savedCursorRay.CursorPoint.Y, 0);
					cameraScene.Unproject(ref pFsavedTemp2);

					Geometry.Point3D pVsave = new Geometry.Point3D(cameraScene.savedCursorRay.CursorPoint.X, cameraScene.savedCursorRay.CursorPoint.Y, 1);
					cameraScene.Unproject(ref pVsave);

					double savedHitRadius = cameraScene.savedCursorRay.HitRadius;
					Geometry.Point3D bc = cameraScene.savedCursorRay.Ray.Origin;

					Geometry.Point3D center;
					if (!hostWindow.CurrentHit.IsEmpty)
					{
						center = hostWindow.CurrentHit.RefinedPoint;
						center = bc + Geometry.Vector.Dot(center - bc, cameraScene.savedCursorRay.Ray.Direction) * cameraScene.savedCursorRay.Ray.Direction;
						double size = GetPixelSize(center);
						DrawSphere(center, size * 1.5, System.Drawing.Color.FromArgb(150, System.Drawing.Color.Green), DepthBuffer.None, false, false, true);
						center = hostWindow.CurrentHit.ApproximatePoint;
						center = bc + Geometry.Vector.Dot(center - bc, cameraScene.savedCursorRay.Ray.Direction) * cameraScene.savedCursorRay.Ray.Direction;
						size = GetPixelSize(center);
						DrawSphere(center, size * 1.5, System.Drawing.Color.FromArgb(100, System.Drawing.Color.Black), DepthBuffer.None, false, false, true);
		
						// The green circle uses the pixel size at the approximate hit times
						// Session.HitRadius, lying in the plane normal to the cursor ray.
						double radius = cameraScene.GetPixelSize(center) * Session.HitRadius;
						Geometry.Circle cirA = new Geometry.Circle(center, (pVsave - pFsavedTemp2).Direction, radius);
						Geometry.Point3D[] polylineA = cirA.GetPolyline(new Geometry.Interval(0, Math.PI * 2), new Geometry.PolylineAccuracy(Math.PI / 80, 10, 10));
						DrawLines((new Geometry.Point3D[][] {polylineA}), 0, System.Drawing.Color.FromArgb(150, System.Drawing.Color.Green));
					}
					else
					{
						// With no current hit the red circle is centred on the cursor point at
						// depth 0.
						center = pFsavedTemp2;
					}

					// The red circle shows the HitRadius saved with the cursor ray, around the
					// chosen centre.
					Geometry.Circle cir = new Geometry.Circle(center, (pVsave - pFsavedTemp2).Direction, savedHitRadius);
					Geometry.Point3D[] polyline = cir.GetPolyline(new Geometry.Interval(0, Math.PI * 2), new Geometry.PolylineAccuracy(Math.PI / 80, 10, 10));
					DrawLines((new Geometry.Point3D[][] {polyline}), 0, System.Drawing.Color.FromArgb(150, System.Drawing.Color.Red));
				}
			}
			
			// Position and target handles are 5 pixels across when preselected or selected and 3
			// otherwise, scaled by the pixel size at each point.
			int? bw;
			if (this.cameraPositionProxyInstance!=null) {
				var preselected = ((IHasSelection)((IHasRootContext) HostWindow).RootContext).Preselection == this.cameraPositionProxyInstance;
				selected = ((IHasSelection)((IHasRootContext) HostWindow).RootContext).SingleSelection == this.cameraPositionProxyInstance;
				
				if (preselected || selected)
				{
					bw = 5;
				}
				else
				{
					bw = 3;
				}
			}
			else
			{
				bw = 3;
			}

			lineColor = cameraScene.FlyThrough ? System.Drawing.Color.Green : System.Drawing.Color.Gray;
			DrawSphere(c, pixelSize * bw.Value, System.Drawing.Color.FromArgb(180, lineColor), DepthBuffer.PrepassStencilClear, true, false, true);
			
			// The target handle is sized by the pixel size at the target, not at the camera.
			pixelSize = GetPixelSize(t);

			if (this.cameraTargetProxyInstance!=null) {
				var preselected = ((IHasSelection)((IHasRootContext) HostWindow).RootContext).Preselection == this.cameraTargetProxyInstance;
				selected = ((IHasSelection)((IHasRootContext) HostWindow).RootContext).SingleSelection == this.cameraTargetProxyInstance;
				
				if (preselected || selected)
				{
					bw = 5;
				}
				else
				{
					bw = 3;
				}
			}
			else
			{
				bw = 3;
			}
			
			lineColor = cameraScene.FlyThrough ? System.Drawing.Color.Blue : System.Drawing.Color.Gray;
			DrawSphere(t, pixelSize * bw.Value, System.Drawing.Color.FromArgb(180, lineColor), DepthBuffer.PrepassStencilClear, true, false, true);

			// Puts back the depth and blend states saved at the start.
			Gx.Device.SetDepthState(startDepthState);
			Gx.Device.SetBlendState(prevBlend);
		}
		
		/// <summary>
		/// Fills an 18-pixel square in the bottom-left corner, highlighted when this scene is
		/// HostWindow.SelectedView, and centres SceneIndex in it.
		/// </summary>
		void IdentifyViewPort()
		{
			int startDepthState = Gx.Device.SetDepthState(Device.DepthState0);
			int startBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

			var b = Gx.Device.DynamicTransformedColored;

			int aArgb;

			if (HostWindow.SelectedView == this)
				aArgb = System.Drawing.Color.FromArgb(254, 188, 97).ToArgb();
			else
				aArgb = System.Drawing.Color.FromArgb(255, 237, 233, 212).ToArgb();

			// Four pre-transformed vertices in strip order (bottom-left, bottom-right, top-left,
			// top-right) make two triangles; the -0.5 offset aligns them to pixel centres.
			Gx.Device.DynamicSmall.Lock(4, b);
			var x = 0;
			var y = Height;
			var width = 18;
			int a = aArgb;

			int z = 0;
			b[z++] = new CustomVertex.TransformedColored(x - 0.5f, y - 0.5f, 0.0f, 1.0f, a);
			b[z++] = new CustomVertex.TransformedColored(x + width - 0.5f, y - 0.5f, 0.0f, 1.0f, a);
			b[z++] = new CustomVertex.TransformedColored(x - 0.5f, y - width - 0.5f, 0.0f, 1.0f, a);
			b[z++] = new CustomVertex.TransformedColored(x + width - 0.5f, y - width - 0.5f, 0.0f, 1.0f, a);

			Gx.Device.DynamicSmall.Unlock();

			var prev = Gx.Device.SetProgram(Device.ShaderTransformedColored);

			Gx.Device.BeginProgram();
			Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
			Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
			Gx.Device.EndProgram();

			Gx.Device.SetProgram(prev);
	
			System.Drawing.Color color;
			
			if (HostWindow.SelectedView == this)
				color = System.Drawing.Color.White;
			else
				color = System.Drawing.Color.Gray;
	
			var font = Gx.Device.GetFont(Device.Arial10, DpiScale);

			var sceneNum = SceneIndex.ToString();
			
			System.Drawing.Rectangle bounds = Gx.Device.MeasureString(font, sceneNum, DrawStringFormat.Left);
				
			// Centres the text with integer division: width 8 and height 14 with Height 400 give x
			// 5 and y 384.
			bounds.Location = new System.Drawing.Point((width-bounds.Width) / 2, Height - (width + bounds.Height) / 2);

			Gx.Device.DrawString(font, sceneNum, bounds, DrawStringFormat.Left, color);
			
			// Restores the depth and blend states changed at the start.
			Gx.Device.SetDepthState(startDepthState);
			Gx.Device.SetBlendState(startBlendState);
		}
	}
}
