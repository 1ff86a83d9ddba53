/*
 * Draws screen-space arrow hints near the cursor and computes the size and placement of the
 * coordinate-system dialog overlay. RenderRotateDirection builds one shared vertex and index
 * buffer holding three arrow shapes the first time it is needed. It then draws two mirrored arrows
 * and their shadows in a temporary orthographic view, and restores the device state it changed.
 * ShowRefImage2DTransformDirection chooses pull directions in the reference image's frame for each
 * transform type and passes them to DrawPullDirection. SetCoordSysDlgLayout stores alignment,
 * margins and scaled radii, which GetCoordSysDlgCenter reads, so the layout must be set before the
 * center is asked for.
 */
using System;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using DxWrapper.Generic;
using OblaLio.Geometry;
using Color = System.Drawing.Color;
using Cursor = System.Windows.Forms.Cursor;
using Keys = System.Windows.Forms.Keys;
using Matrix = OblaLio.Geometry.Matrix;
using Matrix4 = DxWrapper.Matrix4;
using Point = System.Drawing.Point;

namespace OblaLio.UserInterface

{
	public abstract partial class GraphicsScene: ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed
	{
		/// <summary>
		/// Draws a pair of arrows at the cursor, pointing away from the projected location, each
		/// followed by a black shadow. Nothing is drawn when the cursor sits exactly on the
		/// projected location, or when dir is parallel or antiparallel to the inverse projection's
		/// DirX.
		/// </summary>
		private void RenderRotateDirection(Point3D location, Direction dir, double scale, CursorHintFlags flags, Color color)
		{
			// The cursor and the projected location are both taken in client pixels with Z
			// cleared, so the direction between them is purely on screen.
			Point point = this.PointToClient(Cursor.Position);
			Point3D point3D = location;
			this.Project(ref point3D);
			point3D.Z = 0.0;
			Point3D point3D2 = new Point3D((double)point.X, (double)point.Y, 0.0);
			Direction direction = new Direction(point3D, point3D2);
			// The second test is true when |dot| is 1 within tolerance, meaning dir lies along the
			// X axis of the inverse projection.
			bool skip = direction.IsZero || Accuracy.LengthIsZero(Math.Abs(Vector.Dot(this.Projection.Inverse.DirX, dir)) - 1.0);
			if (!skip)
			{
				// CursorHintsTransparency is a percentage mapped onto 0–255 with integer division.
				// For example, 80 gives 80*255/100 = 204 for the arrows and 204/6 = 34 for the
				// shadows.
				int arrowAlpha = UserSettings.Default.CursorHintsTransparency * 255 / 100;
				int shadowAlpha = arrowAlpha / 6;
				// Each arrow mesh has 27 indices, which makes 9 triangles.
				int primitiveCount = 9;
				int firstStartIndex;
				int secondStartIndex;
				// With ReversePreferred, the sign of dir against the screen Z axis decides which
				// arrow of the pair uses the mesh at start index 0 and which uses the one at 27.
				// Without the flag, both arrows use the mesh at 54.
				if ((flags & CursorHintFlags.ReversePreferred) != 0)
				{
					if (Vector.Dot(this.ScreenDirZ, dir) < 0.0)
					{
						firstStartIndex = 27;
						secondStartIndex = 0;
					}
					else
					{
						firstStartIndex = 0;
						secondStartIndex = 27;
					}
				}
				else
				{
					firstStartIndex = 54;
					secondStartIndex = 54;
				}
				// The buffers are static, so every scene shares them. They are rebuilt only when
				// missing or disposed, for example after the device releases them.
				bool buildArrows = GraphicsScene.arcArrowVb == null || GraphicsScene.arcArrowVb.IsDisposed;
				if (buildArrows)
				{
					// All three meshes share their first two vertices and index order, and differ
					// only in the outline of the arrow body and head.
					CustomVertex.PositionOnly[] mediumArrow = new CustomVertex.PositionOnly[11];
					mediumArrow[0] = new CustomVertex.PositionOnly(-5.48, 6.16, 0.0);
					mediumArrow[1] = new CustomVertex.PositionOnly(4.4, 7.7, 0.0);
					mediumArrow[2] = new CustomVertex.PositionOnly(3.4, 12.54, 0.0);
					mediumArrow[3] = new CustomVertex.PositionOnly(1.93, 17.25, 0.0);
					mediumArrow[4] = new CustomVertex.PositionOnly(0.0, 21.8, 0.0);
					mediumArrow[5] = new CustomVertex.PositionOnly(4.5, 23.97, 0.0);
					mediumArrow[6] = new CustomVertex.PositionOnly(-8.08, 27.0, 0.0);
					mediumArrow[7] = new CustomVertex.PositionOnly(-13.5, 15.26, 0.0);
					mediumArrow[8] = new CustomVertex.PositionOnly(-9.0, 17.44, 0.0);
					mediumArrow[9] = new CustomVertex.PositionOnly(-7.46, 13.8, 0.0);
					mediumArrow[10] = new CustomVertex.PositionOnly(-6.28, 10.03, 0.0);
					CustomVertex.PositionOnly[] largeArrow = new CustomVertex.PositionOnly[11];
					largeArrow[0] = new CustomVertex.PositionOnly(-5.48, 6.16, 0.0);
					largeArrow[1] = new CustomVertex.PositionOnly(4.4, 7.7, 0.0);
					largeArrow[2] = new CustomVertex.PositionOnly(3.88, 12.71, 0.0);
					largeArrow[3] = new CustomVertex.PositionOnly(2.79, 17.62, 0.0);
					largeArrow[4] = new CustomVertex.PositionOnly(1.14, 22.34, 0.0);
					largeArrow[5] = new CustomVertex.PositionOnly(6.68, 25.01, 0.0);
					largeArrow[6] = new CustomVertex.PositionOnly(-9.38, 29.08, 0.0);
					largeArrow[7] = new CustomVertex.PositionOnly(-15.9, 14.09, 0.0);
					largeArrow[8] = new CustomVertex.PositionOnly(-10.23, 16.84, 0.0);
					largeArrow[9] = new CustomVertex.PositionOnly(-8.17, 13.5, 0.0);
					largeArrow[10] = new CustomVertex.PositionOnly(-6.71, 6.92, 0.0);
					CustomVertex.PositionOnly[] smallArrow = new CustomVertex.PositionOnly[11];
					smallArrow[0] = new CustomVertex.PositionOnly(-5.48, 6.16, 0.0);
					smallArrow[1] = new CustomVertex.PositionOnly(4.4, 7.7, 0.0);
					smallArrow[2] = new CustomVertex.PositionOnly(2.25, 13.53, 0.0);
					smallArrow[3] = new CustomVertex.PositionOnly(0.44, 17.38, 0.0);
					smallArrow[4] = new CustomVertex.PositionOnly(-1.81, 20.88, 0.0);
					smallArrow[5] = new CustomVertex.PositionOnly(2.27, 22.89, 0.0);
					smallArrow[6] = new CustomVertex.PositionOnly(-7.0, 24.58, 0.0);
					smallArrow[7] = new CustomVertex.PositionOnly(-11.73, 16.11, 0.0);
					smallArrow[8] = new CustomVertex.PositionOnly(-7.55, 18.13, 0.0);
					smallArrow[9] = new CustomVertex.PositionOnly(-6.31, 14.41, 0.0);
					smallArrow[10] = new CustomVertex.PositionOnly(-5.66, 10.56, 0.0);
					short[] arrowIndices = new short[]
					{
						0,
						1,
						10,
						10,
						1,
						2,
						10,
						2,
						3,
						10,
						3,
						9,
						9,
						3,
						4,
						9,
						4,
						8,
						8,
						4,
						6,
						8,
						6,
						7,
						4,
						5,
						6
					};
					// The buffer holds three 11-vertex meshes back to back, in the order largeArrow,
					// smallArrow, mediumArrow; this order fixes which start index (0, 27, 54) selects which
					// shape.
					GraphicsScene.arcArrowVb = Gx.Device.CreateVertexBuffer(mediumArrow.Length * CustomVertex.PositionOnly.StrideSize * 3, Usage.WriteOnly);
					// The lock covers all 33 vertices, so the three Write calls fill the buffer in
					// sequence.
					GraphicsBuffer<CustomVertex.PositionOnly> graphicsBuffer = GraphicsScene.arcArrowVb.Lock<CustomVertex.PositionOnly>(mediumArrow.Length * 3, LockFlags.None);
					graphicsBuffer.Write(largeArrow);
					graphicsBuffer.Write(smallArrow);
					graphicsBuffer.Write(mediumArrow);
					GraphicsScene.arcArrowVb.Unlock();
					short arrowVertexCount = (short)mediumArrow.Length;
					// The byte size is 27 indices × 2 bytes per short × 3 meshes.
					GraphicsScene.arcArrowIb = Gx.Device.CreateIndexBuffer(arrowIndices.Length * 2 * 3, Usage.WriteOnly);
					GraphicsBuffer<short> indexData = GraphicsScene.arcArrowIb.Lock<short>(arrowIndices.Length * 3, LockFlags.None);
					indexData.Write(arrowIndices);
					// The index list is shifted by 11 after each write. The second copy then
					// refers to vertices 11–21 and the third to 22–32, so each copy addresses its
					// own mesh in the shared vertex buffer. The shift changes the local array in
					// place, which works only because the array is rebuilt on each pass through
					// this block.
					for (int i = 0; i < arrowIndices.Length; i++)
					{
						arrowIndices[i] += arrowVertexCount;
					}
					indexData.Write(arrowIndices);
					for (int i = 0; i < arrowIndices.Length; i++)
					{
						arrowIndices[i] += arrowVertexCount;
					}
					indexData.Write(arrowIndices);
					GraphicsScene.arcArrowIb.Unlock();
				}
				// The perpendicular is used with opposite signs for the two arrows, which mirrors
				// the second arrow across the direction line.
				Direction arbitraryPerpendicular = direction.ArbitraryPerpendicular;
				// The negative height flips the Y axis to match client coordinates, which grow
				// downward.
				Transform4 transform = Transform4.OrthoRH((double)this.Width, -(double)this.Height, -10.0, 100.0);
				// offsetAlong is zero, so the terms that add or subtract direction * offsetAlong
				// below leave both arrows of a pair at the same translation.
				scale *= 2.0;
				double offsetAlong = 0.0;
				// This is the cursor's offset from the viewport center in scaled units. For
				// example, Width 800, cursor X 500 and scale 1.2 (2.4 after doubling) give (400 −
				// 500) / 2.4 ≈ −41.7.
				point3D = new Point3D(((double)(Width / 2) - (double)point.X) / scale, ((double)(Height / 2) - (double)point.Y) / scale, 0.0);
				// The current world and view-projection matrices are saved here and restored after
				// drawing, so the scene's own transforms are unaffected.
				Matrix4 savedWorld = this.transWorld.Matrix4();
				Matrix4 savedViewProj = this.transViewProj.Matrix4();
				transform = (Transform4.LookAtRH(this.cameraPosition, Point3D.Origin, this.cameraUp) * transform);
				Gx.Device.SetViewProjTransform(transform.Matrix4());
				this.SetDepthBuffer(DepthBuffer.LineEditCursorHints);
				// SetBlendState and SetDepthState return the previous state so it can be restored
				// at the end.
				int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
				int depthState = Gx.Device.SetDepthState(Device.DepthState3);
				ColorValue diffuse = ColorValue.FromColor(arrowAlpha, color);
				Material material = new Material
				{
					Diffuse = diffuse,
					Ambient = diffuse
				};
				Gx.Device.SetMaterial(material);
				Matrix arrowWorld = Matrix.CreateTranslation(Point3D.Origin - new Point3D(point3D.X, point3D.Y, 50.0) + direction * offsetAlong);
				arrowWorld = (arrowWorld * Matrix.CreateScaleAboutPoint(scale, point3D) * Matrix.CreateRotation(direction, arbitraryPerpendicular));
				Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(arrowWorld));
				EffectHandle program = Gx.Device.SetProgram(Device.ShaderBodyFlat);
				Gx.Device.BeginProgram();
				// This is the vertex count of the whole buffer, 33, because the start index can
				// select any of the three meshes.
				int vertexCount = GraphicsScene.arcArrowVb.Size / CustomVertex.PositionOnly.StrideSize;
				Gx.Device.SetVertexBuffer(0, GraphicsScene.arcArrowVb, 0, CustomVertex.PositionOnly.StrideSize);
				Gx.Device.SetIndexBuffer(GraphicsScene.arcArrowIb);
				Gx.Device.DrawIndexedTriangleList(vertexCount, firstStartIndex, primitiveCount);
				arrowWorld = Matrix.CreateTranslation(Point3D.Origin - new Point3D(point3D.X, point3D.Y, 50.0) - direction * offsetAlong);
				arrowWorld = (arrowWorld * Matrix.CreateScaleAboutPoint(scale, point3D) * Matrix.CreateRotation(direction, -arbitraryPerpendicular));
				Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(arrowWorld));
				Gx.Device.DrawIndexedTriangleList(vertexCount, secondStartIndex, primitiveCount);
				// The shadows reuse the same meshes in translucent black.
				diffuse = ColorValue.FromColor(shadowAlpha, Color.Black);
				material = new Material
				{
					Diffuse = diffuse,
					Ambient = diffuse
				};
				Gx.Device.SetMaterial(material);
				// Shifting by 4 units in X and Y and moving Z from 50 to 51 places each shadow
				// beside and behind its arrow.
				arrowWorld = Matrix.CreateTranslation(Point3D.Origin - new Point3D(point3D.X - 4.0, point3D.Y - 4.0, 51.0) + direction * offsetAlong);
				arrowWorld = (arrowWorld * Matrix.CreateScaleAboutPoint(scale, point3D) * Matrix.CreateRotation(direction, arbitraryPerpendicular));
				Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(arrowWorld));
				Gx.Device.DrawIndexedTriangleList(vertexCount, firstStartIndex, primitiveCount);
				arrowWorld = Matrix.CreateTranslation(Point3D.Origin - new Point3D(point3D.X - 4.0, point3D.Y - 4.0, 51.0) - direction * offsetAlong);
				arrowWorld = (arrowWorld * Matrix.CreateScaleAboutPoint(scale, point3D) * Matrix.CreateRotation(direction, -arbitraryPerpendicular));
				Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(arrowWorld));
				Gx.Device.DrawIndexedTriangleList(vertexCount, secondStartIndex, primitiveCount);
				// The state is restored in the order it was changed, ending with the normal depth
				// buffer.
				Gx.Device.EndProgram();
				Gx.Device.SetBlendState(blendState);
				Gx.Device.SetDepthState(depthState);
				Gx.Device.SetProgram(program);
				Gx.Device.SetWorldTransform(savedWorld);
				Gx.Device.SetViewProjTransform(savedViewProj);
				this.SetDepthBuffer(DepthBuffer.Normal);
			}
		}

		/// <summary>
		/// Shows pull-direction hints at the reference image's anchor for the given transform type.
		/// Any type not listed in the switch draws nothing.
		/// </summary>
		public void ShowRefImage2DTransformDirection(IRefImage refImage, RefImage2DTransformType type)
		{
			// The matrix a maps the image frame to world space. For an occurrence it also applies
			// the transform from the master, so the hints follow the placed copy.
			Matrix a = Matrix.CreateTransformToFrame(refImage.Frame);
			ITransformOcc transformOcc = refImage as ITransformOcc;
			if (transformOcc != null)
			{
				a = transformOcc.TransformFromMaster * a;
			}
			double scale = 0.6;
			CursorHintFlags flags = CursorHintFlags.CameraRelativePreferred;
			Point3D point3D = a * refImage.Anchor;
			bool shiftPressed = ModifierKeyHelper.IsPressed(Keys.Shift);
			bool altPressed = ModifierKeyHelper.IsPressed(Keys.Alt);
			switch (type)
			{
			// The anchor, span and rotate types always use the world Z direction, not transformed
			// by a, and request both directions.
			case RefImage2DTransformType.Anchor:
			case RefImage2DTransformType.Span:
			case RefImage2DTransformType.RotateAnchor:
			case RefImage2DTransformType.RotateBottomLeft:
			case RefImage2DTransformType.RotateBottomRight:
			case RefImage2DTransformType.RotateTopLeft:
			case RefImage2DTransformType.RotateTopRight:
			case RefImage2DTransformType.RotateCenter:
			case RefImage2DTransformType.RotateFree:
				// The remaining cases pass CameraRelativePreferred through flags instead.
				this.DrawPullDirection(point3D, Direction.DirZ, scale, CursorHintFlags.BothDirections);
				break;
			case RefImage2DTransformType.Scale:
				this.DrawPullDirection(point3D, a * Direction.DirY, scale, flags);
				this.DrawPullDirection(point3D, a * Direction.DirX, scale, flags);
				break;
			case RefImage2DTransformType.ResizeLeft:
			case RefImage2DTransformType.ResizeRight:
				this.DrawPullDirection(point3D, a * Direction.DirY, scale, flags);
				break;
			case RefImage2DTransformType.ResizeBottom:
			case RefImage2DTransformType.ResizeTop:
				this.DrawPullDirection(point3D, a * Direction.DirX, scale, flags);
				break;
			// With Shift held, a corner resize shows a single diagonal toward the opposite corner,
			// flattened to z = 0 in the image frame. With Alt also held, the diagonal starts at
			// the anchor instead of the dragged corner. Without Shift, the two axis hints are
			// shown.
			case RefImage2DTransformType.ResizeBottomLeft:
				if (shiftPressed)
				{
					Box box = refImage.Box;
					Point3D pullStart = altPressed ? refImage.Anchor : box.Min;
					Direction direction = new Vector(new Point3D(pullStart.X, pullStart.Y, 0.0), new Point3D(box.Max.X, box.Max.Y, 0.0)).Direction;
					this.DrawPullDirection(point3D, a * direction, scale, flags);
				}
				else
				{
					this.DrawPullDirection(point3D, a * Direction.DirY, scale, flags);
					this.DrawPullDirection(point3D, a * Direction.DirX, scale, flags);
				}
				break;
			case RefImage2DTransformType.ResizeBottomRight:
				if (shiftPressed)
				{
					Box box = refImage.Box;
					Point3D pullStart = altPressed ? refImage.Anchor : box.Max;
					Direction direction = new Vector(new Point3D(pullStart.X, pullStart.Y, 0.0), new Point3D(box.Min.X, box.Min.Y, 0.0)).Direction;
					this.DrawPullDirection(point3D, a * direction, scale, flags);
				}
				else
				{
					this.DrawPullDirection(point3D, a * Direction.DirY, scale, flags);
					this.DrawPullDirection(point3D, a * Direction.DirX, scale, flags);
				}
				break;
			case RefImage2DTransformType.ResizeTopLeft:
				if (shiftPressed)
				{
					Box box = refImage.Box;
					// The top-left handle pulls from the bottom-right corner (Max.X, Min.Y) toward
					// the top-left corner (Min.X, Max.Y). The top-right case below mirrors this.
					Point3D pullStart = altPressed ? refImage.Anchor : new Point3D(box.Max.X, box.Min.Y, 0.0);
					Direction direction = new Vector(new Point3D(pullStart.X, pullStart.Y, 0.0), new Point3D(box.Min.X, box.Max.Y, 0.0)).Direction;
					this.DrawPullDirection(point3D, a * direction, scale, flags);
				}
				else
				{
					this.DrawPullDirection(point3D, a * Direction.DirY, scale, flags);
					this.DrawPullDirection(point3D, a * Direction.DirX, scale, flags);
				}
				break;
			case RefImage2DTransformType.ResizeTopRight:
				if (shiftPressed)
				{
					Box box = refImage.Box;
					Point3D pullStart = altPressed ? refImage.Anchor : new Point3D(box.Min.X, box.Max.Y, 0.0);
					Direction direction = new Vector(new Point3D(pullStart.X, pullStart.Y, 0.0), new Point3D(box.Max.X, box.Min.Y, 0.0)).Direction;
					this.DrawPullDirection(point3D, a * direction, scale, flags);
				}
				else
				{
					this.DrawPullDirection(point3D, a * Direction.DirY, scale, flags);
					this.DrawPullDirection(point3D, a * Direction.DirX, scale, flags);
				}
				break;
			}
		}

		/// <summary>
		/// Returns the dialog center in client pixels from the stored alignments, margins and
		/// radius.
		/// </summary>
		public Point GetCoordSysDlgCenter()
		{
			int x;
			int y;
			switch (this.coordSysDlgValign)
			{
			case GraphicsScene.VerticalAlignment.Top:
				y = this.coordSysDlgRadius + this.coordSysDlgTmargin;
				break;
			case GraphicsScene.VerticalAlignment.Bottom:
				y = this.Height - this.coordSysDlgRadius - this.coordSysDlgBmargin;
				break;
			default:
				// Centering splits the space between the top and bottom margins. For example,
				// Height 600, top margin 20 and bottom margin 40 give (20 − 40 + 600) / 2 = 290,
				// and integer division truncates odd totals.
				y = (this.coordSysDlgTmargin - this.coordSysDlgBmargin + this.Height) / 2;
				break;
			}
			switch (this.coordSysDlgHalign)
			{
			case GraphicsScene.HorizontalAlignment.Left:
				// Left and top alignment place the circle's edge at the margin, which puts the
				// center one radius inside it.
				x = this.coordSysDlgRadius + this.coordSysDlgLmargin;
				break;
			case GraphicsScene.HorizontalAlignment.Right:
				x = this.Width - this.coordSysDlgRadius - this.coordSysDlgRmargin;
				break;
			default:
				x = (this.coordSysDlgLmargin - this.coordSysDlgRmargin + this.Width) / 2;
				break;
			}
			return new Point(x, y);
		}

		/// <summary>
		/// Stores the alignment and margins, and converts each base size into pixels by multiplying
		/// by scale and passing the result through Round. For example, a scale of 2 gives a radius
		/// of 114 and a rim radius of 104. The layout only changes on screen when update is true.
		/// </summary>
		public void SetCoordSysDlgLayout(float scale, GraphicsScene.HorizontalAlignment hAlign, GraphicsScene.VerticalAlignment vAlign, int lMargin, int tMargin, int rMargin, int bMargin, bool update)
		{
			this.coordSysDlgHalign = hAlign;
			this.coordSysDlgValign = vAlign;
			this.coordSysDlgLmargin = lMargin;
			this.coordSysDlgTmargin = tMargin;
			this.coordSysDlgRmargin = rMargin;
			this.coordSysDlgBmargin = bMargin;
			this.coordSysDlgRadius = Round(57f * scale);
			this.coordSysDlgRimRadius = Round(52f * scale);
			this.coordSysDlgTestRadius = Round(45f * scale);
			this.coordSysDlgDiscRadius = Round(48f * scale);
			this.coordSysDlgAxisDiam = Round(4f * scale);
			this.coordSysDlgAxisDiamHot = Round(5f * scale);
			this.coordSysDlgAxisSize = Round(32f * scale);
			this.coordSysDlgCubeSize = Round(19f * scale);
			this.coordSysDlgLabelOffset = Round(38f * scale);
			this.coordSysDlgConeOffset = Round(10f * scale);
			this.coordSysDlgCylOffset = Round(15f * scale);
			this.coordSysDlgCylOffset2 = Round(4f * scale);
			this.coordSysDlgConeDiam = Round(3f * scale);
			this.coordSysDlgCylDiam = Round(1f * scale);
			this.coordSysDlgConeHotDiam = Round(4f * scale);
			this.coordSysDlgCylHotDiam = Round(2f * scale);
			this.coordSysDlgLabelSize = Round(6f * scale);
			this.coordSysDlgLabelHotSize = Round(8f * scale);
			if (update)
			{
				this.UpdateScene(UpdateSceneType.RedrawEtc, false, false);
			}
		}

		/// <summary>
		/// Returns s + 1 points on a circle of radius r around (cx, cy), with the last point
		/// repeating the first so the outline closes. For example, s = 4 gives the points at 0, 90,
		/// 180 and 270 degrees, then the first point again. When s is 0, the loop never runs and
		/// the result is a single default point.
		/// </summary>
		private Vector2[] GetCoordSysDlgRimPoly(float cx, int cy, double r, int s)
		{
			Vector2[] points = new Vector2[s + 1];
			int index = 0;
			double angle = 0.0;
			double step = AngleHelper.TwoPi / s;
			while (index < s)
			{
				float x = (float)(r * Math.Cos(angle));
				float y = (float)(r * Math.Sin(angle));
				points[index++] = new Vector2(cx + x, (float)cy + y);
				// The angle is built up step by step rather than computed as index * step, so
				// small floating-point drift adds up, but the closing point is copied exactly.
				angle += step;
			}
			points[index] = points[0];
			return points;
		}
	}
}
