/*
 * Hosts a Windows Forms control that loads 3D models from package documents, STL files and OBJ
 * files, and draws their bodies through the DxWrapper graphics device, with rotate, pan and zoom
 * driven by the mouse and the Shift and Ctrl keys. Loaders fill incompleteBodyDisplays and
 * renderListsIncomplete, both keyed by document. BuildRenderList turns them into renderList and
 * sceneBox, after which UpdateWorldScale and ZoomExtents fit the view. View state lives in
 * projection, worldProjection, zoom and worldScale, and the derived view transforms change only
 * when SetupCameraInternal runs. Painting runs BeginScene, SetupRenderMatrices, the opaque, edge
 * and transparent passes, then EndScene, with world transforms nested on a fixed 32-slot push/pop
 * stack. TryFindSpinPoint reuses the same passes off screen to pick a rotation centre under the
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Globalization;

using System.Windows.Threading;
using System.Xml;
using System.IO.Packaging;
using System.Threading;
using System.Runtime.InteropServices;

using DxWrapper;
using Preview;
using OblaLio;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using Vector = OblaLio.Geometry.Vector;
using Plane = OblaLio.Geometry.Plane;
using Line = OblaLio.Geometry.Line;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using D3DHelper = OblaLio.D3DHelper;
using ObjReader = DxWrapper.ObjReader;
using BinaryStreamReader = OblaLio.BinaryStreamReader;
using IDocument = Preview.IDocument;
using FinishStyle = Preview.FinishStyle;

namespace BrasaLia
{
	/// <summary>
	/// User-painted, opaque control: the constructor turns off double buffering and background
	/// erasing because each frame is drawn by graphicsDevice and presented into the window handle,
	/// and ResizeRedraw makes every resize repaint the whole client area.
	/// </summary>
	public class Scene : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Rebuilt from the pointer position on every mouse event; when a key switches mode
		/// mid-drag, the key handlers reuse the last value, so the new handler starts where the
		/// cursor last was.
		/// </summary>
		private CursorRay cursorRay;
		/// <summary>
		/// Taking focus on press lets Shift and Ctrl presses during the drag reach OnKeyDown, which
		/// is how a drag switches mode; cursorRay is refreshed before the navigation handler reads
		/// it.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Focus();
			cursorRay = new CursorRay(this, e.Location);
			UpdateViewNavigationOnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			cursorRay = new CursorRay(this, e.Location);
			UpdateViewNavigationOnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			cursorRay = new CursorRay(this, e.Location);
			UpdateViewNavigationOnMouseUp(e);
		}

		/// <summary>
		/// Only Shift and Control change navigation; the base call still raises KeyDown for every
		/// key.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
				UpdateViewNavigationOnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
				UpdateViewNavigationOnKeyUp(e);
		}

		/// <summary>
		/// Z in either case fits the whole scene to the view and reports the character as handled;
		/// other characters take the normal mnemonic path.
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			if (charCode == 'z' || charCode == 'Z')
			{
				ZoomExtents();
				return true;
			}

			return base.ProcessMnemonic(charCode);
		}

		/// <summary>
		/// Modes suspended by pressing Shift or Ctrl during a drag; each key release pops one to
		/// resume it. Setting the mode to None empties the stack.
		/// </summary>
		private Stack<ViewNavigationType> viewNavigationStack = new Stack<ViewNavigationType>();

		/// <summary>
		/// Current navigation mode; the ViewNavigationType setter keeps viewNavigationHandler
		/// matching it, and the handler is null while the mode is None.
		/// </summary>
		private ViewNavigationType viewNavigation;
		private NavigationHandler viewNavigationHandler;

		/// <summary>
		/// Zooms about a screen point. A33 of the old projection divided by scale gives the new
		/// zoom term, clamped to [0.00001, 100000]; when clamped, scale is recomputed to land
		/// exactly on the bound. Example: A33 = 1 and scale = 0.000001 give 1000000, clamped to
		/// 100000, so scale becomes 0.00001. The scaled projection is applied without a redraw, the
		/// cursor pixel is unprojected through it, and a translation by the gap between that point
		/// and downModelPoint brings the point grabbed at mouse-down back under the cursor before
		/// the single redraw.
		/// </summary>
		public void ZoomView(double scale, Point downScreenPoint, Point3D downModelPoint, Matrix oldProjection)
		{
			bool clampedValue = false;
			double maxZoom = oldProjection.A33 / scale;
			if (maxZoom <= 0.00001)
			{
				maxZoom = 0.00001;
				clampedValue = true;
			}
			else if (maxZoom >= 100000)
			{
				maxZoom = 100000;
				clampedValue = true;
			}
			if (clampedValue)
				scale = oldProjection.A33 / maxZoom;

			// set project with kees zoom.extents false
			SetProjectionInternal(oldProjection * Matrix.CreateScale(scale), false, false);

			// Depth 0 unprojects the cursor pixel through the just-scaled projection, so p is
			// where the cursor now points in model space.
			Point3D p = new Point3D(downScreenPoint.X, downScreenPoint.Y, 0.0);
			Unproject(ref p);

			// set projection and update the scene.
			SetProjectionInternal(Projection * Matrix.CreateTranslation(p - downModelPoint), false, true);
		}

		/// <summary>
		/// Finds the point to spin about. When the near-test chain exists, the scene is drawn off
		/// screen with the SetPoint technique into level 0, reduced level by level with the
		/// find-min shader down to a single pixel, and read back as four floats: a key and a model
		/// point. If that fails, the scene box centre is used when it projects inside the client
		/// rectangle. Returns false for an empty scene or when neither source gives a point,
		/// leaving point at the origin.
		/// </summary>
		public bool TryFindSpinPoint(CursorRay cursorRay, out Point3D point)
		{
			point = Point3D.Origin;
			bool success = false;
			Box sceneBox = SceneBox;
			if (!sceneBox.IsEmpty)
			{
				if (nearTestSurface != null)
				{
					EnsureSceneBoxAndMatrices();
					// drawOffScreen stops EndScene from presenting this hidden pass. The resource
					// flag is saved because BeginScene may rebuild resources and clear it; it is
					// put back afterwards, so a pending rebuild still happens on the next paint.
					drawOffScreen = true;
					redrawAll = true;
					bool restore = updateGxResources;

                    if (BeginScene(false))
					{
						SetupRenderMatrices();

						// set the render targets
						Gx.Device.SetRenderTarget(0, nearTestSurface[0]);
						Surface oldDepthTarget =
							Gx.Device.SetDepthTarget(mainDepthBuffer);
						// The depth pass covers the full client size, matching level 0 of the
						// near-test chain and mainDepthBuffer.
						int x = clientRect.Width;
						int y = clientRect.Height;
						Viewport r = new Viewport(x, y);
						Gx.Device.Viewport = r;

						// clear the depth and color
						Vector4 colorBase = new Vector4(256 * 256 * 256, 256 * 256 * 256, 256 * 256 * 256, 256 * 256 * 256);
						// Every channel is cleared to 256*256*256, the value the readback below
						// treats as no hit, and depth is cleared to 1.0.
						Gx.Device.Clear(ClearFlags.All, colorBase, 1.0f, 0);

						// bias setup
						Vector2 cursorPoint = new Vector2(cursorRay.CursorPoint.X, cursorRay.CursorPoint.Y);
						Gx.Device.SetCursor(cursorPoint);

						// draw the scene for zbuffer depths
						techniqueInternal = Technique.SetPoint;
						// With techniqueInternal set to SetPoint, the body passes bind
						// ShaderSetPoint and skip their Phong blending states.
						if (renderList.bodies.Count > 0)
							RenderOpaqueBodies();
						if (renderList.transparentBodies.Count > 0)
							RenderTransparentBodies();

						// draw a pixel shader plane to max filter each cursor position
						Gx.Device.SetDepthTarget(null);
						// The reduction passes need no depth buffer; resetting the technique makes
						// later passes draw normally.
						techniqueInternal = Technique.Empty;

						// One reduction pass per level after the first, with four strip vertices
						// each, so maxLevel * 4 vertices are locked. An 800 x 600 client has 11
						// levels, so 10 passes and 40 vertices.
						int maxLevel = nearTestSurface.Length - 1;
						GraphicsBufferPositionTextured4 f = Gx.Device.DynamicPositionTextured4;
						Gx.Device.Dynamic.Lock(maxLevel * 4, f);
						int level = 0;
						float value0 = -1.0f;
						float value1 = 1.0f;
						int i = 0;
						for (; level < maxLevel; ++level)
						{
							// Half a texel of the source level. Each vertex carries four texture
							// coordinates at the diagonal half-texel offsets around its corner, so
							// each output pixel samples the 2 x 2 source block beneath it. A
							// 1024-wide source gives w = 0.5 / 1024.
							float w = 0.5f / nearTestSurface[level].Width;       // this maka fine image
							float h = 0.5f / nearTestSurface[level].Height;      // this is needed to simulate correct filter effects

							Vector2 uv0 = new Vector2(0 - w, 0 - h);
							Vector2 uv1 = new Vector2(0 + w, 0 - h);
							Vector2 uv2 = new Vector2(0 - w, 0 + h);
							Vector2 uv3 = new Vector2(0 + w, 0 + h);

							// Corners at clip-space -1 and +1 with texture coordinates 0 and 1
							// make a four-vertex triangle strip covering the whole target.
							f[i++] = new CustomVertex.PositionTextured4(
								value0, value0, 0,
								uv0.X, uv0.Y, uv1.X, uv1.Y, uv2.X, uv2.Y, uv3.X, uv3.Y);
							uv0 = new Vector2(1 - w, 0 - h);
							uv1 = new Vector2(1 + w, 0 - h);
							uv2 = new Vector2(1 - w, 0 + h);
							uv3 = new Vector2(1 + w, 0 + h);
							f[i++] = new CustomVertex.PositionTextured4(
								value1, value0, 0,
								uv0.X, uv0.Y, uv1.X, uv1.Y, uv2.X, uv2.Y, uv3.X, uv3.Y);
							uv0 = new Vector2(0 - w, 1 - h);
							uv1 = new Vector2(0 + w, 1 - h);
							uv2 = new Vector2(0 - w, 1 + h);
							uv3 = new Vector2(0 + w, 1 + h);
							f[i++] = new CustomVertex.PositionTextured4(
								value0, value1, 0,
								uv0.X, uv0.Y, uv1.X, uv1.Y, uv2.X, uv2.Y, uv3.X, uv3.Y);
							uv0 = new Vector2(1 - w, 1 - h);
							uv1 = new Vector2(1 + w, 1 - h);
							uv2 = new Vector2(1 - w, 1 + h);
							uv3 = new Vector2(1 + w, 1 + h);
							f[i++] = new CustomVertex.PositionTextured4(
								value1, value1, 0,
								uv0.X, uv0.Y, uv1.X, uv1.Y, uv2.X, uv2.Y, uv3.X, uv3.Y);
						}
						Gx.Device.Dynamic.Unlock();

						// setup to render the light plane
						EffectHandle oldProgram =
							Gx.Device.SetProgram(Device.ShaderFindMin);
						// Old program and sampler state are returned by the setters so they can be
						// restored after the passes.
						int oldSamplerState =
							Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFpA1);

						Gx.Device.BeginProgram();
						Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0,
							CustomVertex.PositionTextured4.StrideSize);
						// Pass level reads texture level and writes surface level + 1 at that
						// surface's size. A disposed surface or texture stops the chain early,
						// which leaves level below maxLevel so nothing is read back.
						for (level = 0; level < maxLevel; ++level)
						{
							if (nearTestSurface[level + 1].IsDisposed ||
								nearTestTexture[level].IsDisposed)
							{
								break;
							}
							Gx.Device.SetRenderTarget(0, nearTestSurface[level + 1]);
							Gx.Device.SetTexture(0, nearTestTexture[level]);
							Gx.Device.Viewport = new Viewport(
								nearTestSurface[level + 1].Width,
								nearTestSurface[level + 1].Height);
							Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip,
								level * 4, 4);
						}
						Gx.Device.EndProgram();
						Gx.Device.SetProgram(oldProgram);
						Gx.Device.SetSamplerState(0, oldSamplerState);
						Gx.Device.SetTexture(0, null);
						// Back to the presenting back buffer and the full viewport before the
						// readback and EndScene.
						Gx.Device.SetRenderTarget(0, deviceSurface);
						Gx.Device.Viewport = r;

						// get the cursor depth info
						if (level == maxLevel)
						{
							// The last level is copied into a 1 x 1 off-screen plain surface so
							// that it can be locked read-only.
							using (Surface temp =
								Gx.Device.CreateOffscreenPlainSurface(1, 1, hitTestFormat))
							{
								Gx.Device.GetRenderTargetData(
									nearTestSurface[level], temp);
								using (GraphicsBuffer buffer =
									temp.Lock(null, LockFlags.ReadOnly))
								{
									// A zero pitch means the lock gave no usable memory, so
									// nothing is read.
									if (buffer.Pitch != 0)
									{
										float[] floats = new float[4];
										// Reads 16 bytes as four floats: floats[0] is the key
										// tested below and floats[1] to floats[3] are the
										// candidate point.
										buffer.Read(floats, 16);
										// If the single remaining pixel still holds the clear
										// value, no body wrote a smaller one, so the result is
										// rejected; negative keys are rejected too.
										if (floats[0] < 256 * 256 * 256 &&
											floats[0] >= 0.0f)
										{
											point = new Point3D(floats[1], floats[2],
												floats[3]);
											// A zero key accepts the point as read. A positive key
											// falls back to the box centre when that centre is on
											// screen and the found point projects more than 80
											// pixels from the cursor: a hit 100 pixels away gives
											// 10000 > 6400, so boxCenter is used.
											if (floats[0] > 0.0f)
											{
												// check if point is behind the bounding box
												Point3D boxCenter = sceneBox.Center;
												Point3D boxScreenPoint = boxCenter;
												Project(ref boxScreenPoint);
												if (boxScreenPoint.X >= clientRect.Left && boxScreenPoint.X <=
													clientRect.Right && boxScreenPoint.Y >= clientRect.Top &&
													boxScreenPoint.Y <= clientRect.Bottom)
												{
													Point3D spinCenterScreenPoint = point;
													Project(ref spinCenterScreenPoint);
													double dx = spinCenterScreenPoint.X -
														cursorRay.CursorPoint.X;
													double dy = spinCenterScreenPoint.Y -
														cursorRay.CursorPoint.Y;
													if (dx * dx + dy * dy > 80 * 80)
														point = boxCenter;
												}
											}
                                            success = true;
										}
									}
									temp.Unlock();
								}
							}
						}
						// Restores the depth target swapped out before the depth pass.
						Gx.Device.SetDepthTarget(oldDepthTarget);
						EndScene();
					}
					// Flags are reset whether or not BeginScene succeeded; redrawAll stays false
					// until UpdateScene or DeleteGxResources sets it again.
					drawOffScreen = false;
					this.updateGxResources = restore;
					redrawAll = false;
				}

				// Fallback for when the chain is absent, the device is lost, a pass stopped early
				// or the key showed no hit.
				if (!success)
				{
					// tri didn't work, at least try to center on the center
					Point3D boxCenter = sceneBox.Center;
					Point3D boxScreenPoint = boxCenter;
					Project(ref boxScreenPoint);
					if (boxScreenPoint.X >= clientRect.Left && boxScreenPoint.X <= clientRect.Right && boxScreenPoint.Y >= clientRect.Top && boxScreenPoint.Y <= clientRect.Bottom)
					{
						point = boxCenter;
						success = true;
					}
				}
			}
			return success;
		}

		/// <summary>
		/// Shared by drag enter, drag over and drop, so cursor feedback and acceptance use one
		/// test. Only the first dropped path counts: its lowercased extension must be in
		/// supportedFiles and the file must exist. An accepted path sets Copy and is returned;
		/// otherwise the effect is None and the result is null.
		/// </summary>
		public string CheckDrag(DragEventArgs e)
		{
			string file = null;
			e.Effect = DragDropEffects.None;
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (files.Length != 0)
				{
					string path = files[0];
					string ext = Path.GetExtension(path).ToLower();
					if (supportedFiles.Contains(ext) && (File.Exists(path)))
					{
						e.Effect = DragDropEffects.Copy;
						file = path;
					}
				}
			}
			return file;
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			CheckDrag(e);
			base.OnDragEnter(e);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			CheckDrag(e);
			base.OnDragOver(e);
		}

		/// <summary>
		/// The load is queued with BeginInvoke so that it runs after the drop notification returns.
		/// Clear runs first so the new file's bodies do not mix with the previous scene.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			string file = CheckDrag(e);
			if (file != null)
				BeginInvoke(new MethodInvoker(() =>
					{
						Clear();
						LoadFile(file);
					}));
		}

		private bool IsAnimating()
		{
			return false;
		}


		// SceneBox

		public Box SceneBox
		{
			// Box of the current render list, or Box.Empty after Clear or before any load; callers
			// test IsEmpty before fitting.
			get { return sceneBox; }
		}

		/// <summary>
		/// Expects the extension with its dot and in lower case, as stored: ".stl" matches, ".STL"
		/// does not, because the set uses the default case-sensitive comparer.
		/// </summary>
		public static bool IsFileSupported(string ext)
		{
			return supportedFiles.Contains(ext);
		}

		/// <summary>
		/// Started once in the static constructor and shared by all instances; LoadFile reads it to
		/// time a load.
		/// </summary>
		public static Stopwatch Stopwatch;
		private static int _id = 0;
		/// <summary>
		/// Taken from the static counter, so instances are numbered 0, 1, 2 in construction order.
		/// </summary>
		public readonly int Id;
		/// <summary>
		/// Cached scene bounds: replaced by BuildRenderList, emptied by Clear and recomputed after
		/// InvalidateSceneBox.
		/// </summary>
		internal Box sceneBox = Box.Empty;
		/// <summary>
		/// Shared parent passed to every BodyDisplay this control creates.
		/// </summary>
		internal PartDisplay partDisplay = new PartDisplay(null);
		/// <summary>
		/// Bodies read from files, keyed by owning document and object id; a later body with the
		/// same key replaces the earlier entry. Clear disposes all values.
		/// </summary>
		internal Dictionary<TargetId<ObjectId>, BodyDisplay> incompleteBodyDisplays =
			new Dictionary<TargetId<ObjectId>, BodyDisplay>();
		/// <summary>
		/// One pending render list per document; BuildRenderList looks up the list of the document
		/// just loaded.
		/// </summary>
		internal Dictionary<IDocument, RenderListIncomplete> renderListsIncomplete =
			new Dictionary<IDocument, RenderListIncomplete>();
		/// <summary>
		/// When true, BeginScene reallocates the back buffer, the depth buffer and the near-test
		/// chain before drawing. Resize and DeleteGxResources set it; a successful allocation
		/// clears it.
		/// </summary>
		internal bool updateGxResources = true;

		/// <summary>
		/// Square root of 3. trimetric builds its rotation from two orthogonal unit directions made
		/// from it, for example 3/4 + 1/16 + 3/16 = 1 for the first, and the constructor assigns
		/// that rotation to projection and worldProjection.
		/// </summary>
		private const double root3 = 1.73205080756887719318;
		private static readonly Matrix trimetric = Matrix.CreateRotation(
			new Direction(root3 / 2.0, -0.25, root3 / 4.0), new Direction(0.5,
			root3 / 4.0, -0.75));
		/// <summary>
		/// PaintInternal draws only while this is true; UpdateScene with RedrawAll and
		/// DeleteGxResources set it.
		/// </summary>
		private bool redrawAll = true;
		private bool redrawEtc = true;
		/// <summary>
		/// Single-channel 32-bit float format used for every near-test level and for the 1 x 1
		/// readback surface.
		/// </summary>
		private Format hitTestFormat = Format.R32F;

		/// <summary>
		/// Created in the constructor and set to null on Disposed; BeginScene and OnResize do
		/// nothing while it is null.
		/// </summary>
		internal GraphicsDevice graphicsDevice;
		/// <summary>
		/// True only between a successful UpdateGxResources and the next DeleteGxResources, so
		/// resources are released once.
		/// </summary>
		private bool deleteGxResources;
		private bool setupMatricesDone;
		/// <summary>
		/// Empty for normal drawing and SetPoint during the spin-point depth pass; the body passes
		/// choose their shader from it.
		/// </summary>
		private Technique techniqueInternal;
		private Surface deviceSurface;
		private Surface mainDepthBuffer;
		/// <summary>
		/// Parallel arrays. Index 0 has the client size, and each next level halves both sides,
		/// rounding up, down to 1 x 1.
		/// </summary>
		private Surface[] nearTestSurface;
		private Texture[] nearTestTexture;
		internal Material material;
		internal D3DHelper d3dHelper;
		/// <summary>
		/// Set only around the spin-point pass, so that EndScene skips Present.
		/// </summary>
		private bool drawOffScreen;
		/// <summary>
		/// Lets SetupCameraInternal compute the normalized sizes on first use if NormalizeViewSize
		/// has not run yet.
		/// </summary>
		private bool normalizeViewSizeDone;
		/// <summary>
		/// Size of the longer view side relative to the shorter one, which counts as 1; canvasWidth
		/// and canvasHeight hold the pixel size used by Project and Unproject.
		/// </summary>
		private double normalizedWidth;
		private double normalizedHeight;
		private double canvasWidth;
		private double canvasHeight;
		private bool perspectiveView;
		/// <summary>
		/// Client rectangle captured at the start of each paint; BeginScene, EndScene and
		/// TryFindSpinPoint size their targets and viewports from it.
		/// </summary>
		private Rectangle clientRect;
		private bool keepSelectedZoomExtents;
		internal static bool isMultiTouchPresent;
		/// <summary>
		/// Re-entrancy guard for PaintInternal.
		/// </summary>
		private bool insidePaintInternal;
		private static bool showBoxes = false;
		/// <summary>
		/// Current world transform used by Project and the render passes, together with its
		/// inverse; PushTransform and PopTransform save and restore both together.
		/// </summary>
		private Transform4 transWorld;
		private Transform4 transWorldInv;
		private Transform4 transCam;
		/// <summary>
		/// transView is worldProjection followed by the camera look-at, and transProj is the
		/// frustum. transViewProj is their product and transViewProjInv its inverse;
		/// SetupCameraInternal rebuilds all of them.
		/// </summary>
		private Transform4 transView;
		private Transform4 transProj;
		private Transform4 transViewProj;
		private Transform4 transViewProjInv;
		/// <summary>
		/// Copy of projection whose last row is replaced by DxWrapper.Matrix.A30 to A32 and
		/// worldScale; the camera, the lights and nearPlaneW are derived from it.
		/// </summary>
		private Matrix worldProjection;
		/// <summary>
		/// The view matrix callers see through Projection; its A33 divided by worldScale gives
		/// zoom.
		/// </summary>
		private Matrix projection;
		private Point3D cameraPosition;
		private Direction cameraDirection;
		/// <summary>
		/// Set on every SetupRenderMatrices: screenMinZ to 0 and nearPlaneW to nearPlane times
		/// worldProjection.A33.
		/// </summary>
		internal double screenMinZ;
		internal double nearPlaneW;
		private float nearPlane;
		private float farPlane;
		/// <summary>
		/// World length that one pixel spans at the origin, recomputed by SetupCameraInternal;
		/// SkipBody culls bodies whose box diameter is smaller.
		/// </summary>
		protected double pixelSize;
		/// <summary>
		/// Set by InvalidateSceneBox; EnsureSceneBoxAndMatrices and CheckAdjustProjection refresh
		/// sceneBox and clear it.
		/// </summary>
		private bool updateSceneBox;
		private DxWrapper.LightInfo[] lights;
		public static int SelectedLight;
		/// <summary>
		/// Light directions, mapped through the inverse of worldProjection for every scene by
		/// SetupDefaultLights; index 3 is the only light given diffuse and ambient colour.
		/// </summary>
		public static Direction[] DefaultLight = new Direction[] {
			new Direction(-0.239, -0.87, -0.431),
			new Direction(-0.636, 0.638, -0.434),
			new Direction(0.87, 0.236, -0.433),
			new Direction(0.319, -0.324, -0.891) };
		/// <summary>
		/// At most 32 pushes may be outstanding at once, since PushTransform writes at
		/// projectionSavedStack with no bounds check.
		/// </summary>
		private const int projectionSavedStackSize = 32;
		/// <summary>
		/// Index of the next free slot; PushTransform increments it and each PopTransform overload
		/// decrements it, so pushes and pops must pair.
		/// </summary>
		private int projectionSavedStack;
		/// <summary>
		/// Screen centre unprojected from depth -100 in SetupRenderMatrices and passed to the
		/// device together with nearPlaneW.
		/// </summary>
		internal Point3D Eye;
		private IContainer components;

		/// <summary>
		/// Scene box diameter set by UpdateWorldScale; it starts at 1, so zoom equals
		/// projection.A33 before any load.
		/// </summary>
		protected double worldScale = 1.0;
		/// <summary>
		/// Frustum scale. SetupCameraInternal multiplies the normalized view size by it, so a
		/// larger zoom shows more of the scene; it equals projection.A33 / worldScale after each
		/// projection change.
		/// </summary>
		private double zoom = 1.0;
		private double zoomOld = -1.0;
		internal double zoomFit = -1.0;
		/// <summary>
		/// When true, OnResize refits the scene. SetProjectionInternal overwrites it with its
		/// keepZoom argument, so navigation turns it off and ZoomExtents turns it on.
		/// </summary>
		private bool keepZoomExtents = true;
		/// <summary>
		/// Up vector for SetupCameraInternal; WorldToScreen uses a fixed (0, 1, 0) instead.
		/// </summary>
		private Vector cameraUp = new Vector(0.0, 1.0, 0.0);
		/// <summary>
		/// Saved stack of world transforms and their inverses, each also cached as a Matrix4 so
		/// SetTransform(int) can hand it to the device without conversion.
		/// </summary>
		private Transform4[] savedTransformWorld = new Transform4[projectionSavedStackSize];
		private Transform4[] savedTransformWorldInverse = new Transform4[projectionSavedStackSize];
		private Matrix4[] savedTransformWorldDx = new Matrix4[projectionSavedStackSize];
		private Matrix4[] savedTransformWorldInverseDx = new Matrix4[projectionSavedStackSize];

		// XAML Graphics Bodies
		private static double xamlStreamVersion = 1.4;

		/// <summary>
		/// Lower-case extensions accepted for drop and load; LoadFile sends the package types, .stl
		/// and .obj to separate loaders.
		/// </summary>
		private static readonly HashSet<string> supportedFiles =
			new HashSet<string>() { ".scdoc", ".scdocx", ".rsdoc", ".rsdocx",
				".dsco", ".obj", ".stl" };

		// Facets bin stream
		private static Pair<int, int> FacetsBinStreamId = new Pair<int, int>(
			1701011814, 0x20207374);
		/// <summary>
		/// FacetsBinStreamId holds the two integers a binary facets stream must start with. The
		/// next integer is the version: 11 to 14 are read, and 13 and 14 both go to
		/// LoadFacetsBinV3.
		/// </summary>
		private static int FacetsBinStreamVersion1 = 11;
		private static int FacetsBinStreamVersion2 = 12;
		private static int FacetsBinStreamVersion3 = 13;
		private static int FacetsBinStreamVersion4 = 14;

		/// <summary>
		/// Runs once before the first Scene is built: starts the shared stopwatch and records
		/// multi-touch support when Etc.IsWin7 holds.
		/// </summary>
		static Scene()
		{
			Stopwatch = new Stopwatch();
			Stopwatch.Start();
			isMultiTouchPresent = Etc.IsWin7 && Etc.IsMultiTouchPresent();
		}

		/// <summary>
		/// NormalizeViewSize must run before SetCamera, whose setupMatrices argument builds all
		/// transforms from the trimetric projection and the initial control size. The device is
		/// bound to this control, and its lost and destroying events release the size-dependent
		/// resources.
		/// </summary>
		public Scene()
		{
			Id = _id++;
			InitializeComponent();
			SetStyle(ControlStyles.DoubleBuffer, false);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Opaque, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			d3dHelper = new D3DHelper();
			if (graphicsDevice == null)
			{
				graphicsDevice = new GraphicsDevice(this);
				graphicsDevice.DeviceLost += new EventHandler(DeviceLost);
				graphicsDevice.DeviceDestroying += new EventHandler(DeviceDestroying);
			}
			projection = worldProjection = trimetric;
			NormalizeViewSize(Width, Height);
			SetCamera(false, false, true);
			Disposed += new EventHandler(Scene_Disposed);
		}

		/// <summary>
		/// Destroys the device and helper once and nulls graphicsDevice, so later BeginScene and
		/// OnResize calls skip drawing.
		/// </summary>
		private void Scene_Disposed(object sender, EventArgs e)
		{
			if (graphicsDevice != null)
			{
				graphicsDevice.DestroyDevice();
				d3dHelper.Dispose();
				graphicsDevice = null;
			}
		}

		public void Initialize()
		{
		}

		public void Reset()
		{
		}

		/// <summary>
		/// Binary facets stream: two identifier integers, a version, then that version's body
		/// records, read through a 65536-byte buffer. A wrong identifier or an unknown version
		/// loads nothing and raises no error.
		/// </summary>
		private void LoadFacetsBin(Stream stream, IDocument doc)
		{
			using (BinaryStreamReader reader =
				new BinaryStreamReader(stream, 65536))
			{
				Pair<int, int> guid = new Pair<int, int>(
					reader.ReadInt32(), reader.ReadInt32());
				if (guid.First == FacetsBinStreamId.First &&
					guid.Second == FacetsBinStreamId.Second)
				{
					int version = reader.ReadInt32();
					if (version == FacetsBinStreamVersion1)
						LoadFacetsBinV1(reader, doc);
					else if (version == FacetsBinStreamVersion2)
						LoadFacetsBinV2(reader, doc);
					else if (version == FacetsBinStreamVersion3)
						LoadFacetsBinV3(reader, doc);
					else if (version == FacetsBinStreamVersion4)
						LoadFacetsBinV3(reader, doc);
				}
			}
		}

		/// <summary>
		/// Version 11 layout: a count, then that many bodies. Reading stops at the first body
		/// ReadBodyInfoV1 rejects; the bodies read before it stay registered.
		/// </summary>
		private void LoadFacetsBinV1(BinaryStreamReader reader, IDocument document)
		{
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);
				ObjectId id;
				if (!bodyDisplay.ReadBodyInfoV1(reader, out id)) break;
				TargetId<ObjectId> targetId = new TargetId<ObjectId>(document, id);
				incompleteBodyDisplays[targetId] = bodyDisplay;
			}
		}

		/// <summary>
		/// Same loop as version 11, using the version 12 body record.
		/// </summary>
		private void LoadFacetsBinV2(BinaryStreamReader reader, IDocument document)
		{
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);
				ObjectId id;
				if (!bodyDisplay.ReadBodyInfoV2(reader, out id)) break;
				TargetId<ObjectId> targetId = new TargetId<ObjectId>(document, id);
				incompleteBodyDisplays[targetId] = bodyDisplay;
			}
		}

		/// <summary>
		/// Each entry starts with flags and an id pair. When bit value 8 is set, a second id pair
		/// names an earlier entry of the same document; that BodyDisplay is shared under the new
		/// key and its refCount raised. Otherwise a new body is read using the flags. The earlier
		/// entry must already be registered: if it is not, instance is null and the increment
		/// throws, which LoadFile handles by clearing the scene.
		/// </summary>
		private void LoadFacetsBinV3(BinaryStreamReader reader, IDocument document)
		{
			int bodyDisplayCount = reader.ReadInt32();
			if (bodyDisplayCount > 0)
			{
				for (int i = 0; i < bodyDisplayCount; i++)
				{
					int flags = reader.ReadInt32();
					int bodyDisplayId0 = reader.ReadInt32();
					int bodyDisplayId1 = reader.ReadInt32();
					ObjectId bodyDisplayId = new ObjectId(bodyDisplayId0, bodyDisplayId1);
					TargetId<ObjectId> targetId =
						new TargetId<ObjectId>(document, bodyDisplayId);
					if ((flags & 8) != 0)
					{
						bodyDisplayId0 = reader.ReadInt32();
						bodyDisplayId1 = reader.ReadInt32();
						TargetId<ObjectId> original = new TargetId<ObjectId>(
							document, new ObjectId(bodyDisplayId0, bodyDisplayId1));
						BodyDisplay instance;
						incompleteBodyDisplays.TryGetValue(original, out instance);
						instance.refCount++;
						incompleteBodyDisplays[targetId] = instance;
					}
					else
					{
						BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);
						bodyDisplay.ReadBodyInfoV3(flags, reader);
						incompleteBodyDisplays[targetId] = bodyDisplay;
					}
				}
			}
		}

		/// <summary>
		/// XAML facets. The first s:String attribute must read Version:&lt;v&gt; with v equal to
		/// xamlStreamVersion, and its text must be Bodies:&lt;count&gt;. Each body needs an
		/// s:String whose attribute is Body:x:&lt;id0&gt;:&lt;id1&gt; and whose text is the body
		/// info, then a MeshGeometry3D whose first attribute starts with Mesh and whose next three
		/// attributes hold positions, normals and indices. A malformed body ends the loop, and
		/// bodies whose ReadFacets fails are left out.
		/// </summary>
		private void LoadFacetsXaml(Stream stream, IDocument doc)
		{
			using (XmlReader reader = XmlReader.Create(stream))
			{
				reader.ReadToFollowing("s:String");
				if (reader.HasAttributes)
				{
					string[] items = reader[0].Split(new char[] { ':' });
					if (items[0] == "Version" && XmlConvert.ToDouble(items[1]) ==
						xamlStreamVersion)
					{
						items = reader.ReadString().Split(new char[] { ':' });
						if (items.Length == 2 && items[0] == "Bodies")
						{
							int count = XmlConvert.ToInt32(items[1]);
							for (int i = 0; i < count; i++)
							{
								BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);

								reader.ReadToFollowing("s:String");
								items = reader[0].Split(new char[] { ':' });
								if (items[0] != "Body")
									break;
								int id0 = XmlConvert.ToInt32(items[2]);
								int id1 = XmlConvert.ToInt32(items[3]);
								ObjectId id = new ObjectId(id0, id1);
								bodyDisplay.BodyInfoString = reader.ReadString();

								reader.ReadToFollowing("MeshGeometry3D");
								items = reader[0].Split(new char[] { ':' });
								if (items[0] != "Mesh")
									break;
								bodyDisplay.PositionsString = reader[1];
								bodyDisplay.NormalsString = reader[2];
								bodyDisplay.IndicesString = reader[3];

								if (bodyDisplay.ReadFacets())
								{
									TargetId<ObjectId> targetId =
										new TargetId<ObjectId>(doc, id);
									incompleteBodyDisplays[targetId] = bodyDisplay;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Render-list XML: a RenderList element with Version exactly 0.5 and a view count in its
		/// second attribute, then View elements carrying guid:index and a body count. Each view
		/// with bodies is read into a RenderListIncomplete stored under the document, so when
		/// several views qualify the last one read wins.
		/// </summary>
		private void LoadRenderList(Stream stream, IDocument doc)
		{
			using (XmlReader reader = XmlReader.Create(stream))
			{
				reader.ReadToFollowing("RenderList");
				if (reader.HasAttributes)
				{
					double v = XmlConvert.ToDouble(reader.GetAttribute("Version"));
					if (v == 0.5)
					{
						int count = XmlConvert.ToInt32(reader[1]);
						for (int i = 0; i < count; i++)
						{
							reader.ReadToFollowing("View");
							string[] items = reader[0].Split(new char[] { ':' });
							Guid guid = new Guid(items[0]);
							int index = XmlConvert.ToInt32(items[1]);
							new PersistentId(guid, index);
							int bodyCount = XmlConvert.ToInt32(reader[1]);
							if (bodyCount > 0)
							{
                                RenderListIncomplete incomplete = RenderListIncomplete.CreateForRetrieval(doc);
								if (incomplete.FromStream(this, reader, bodyCount))
									renderListsIncomplete[doc] = incomplete;
							}
						}
					}
				}
			}
		}

		private RenderList renderList;

		/// <summary>
		/// Builds the drawable list from the document's pending list with an identity root
		/// transform and takes its box as sceneBox. If the document has no pending list, the old
		/// renderList stays.
		/// </summary>
		private void BuildRenderList(IDocument doc)
		{
			RenderListIncomplete incomplete;
			if (renderListsIncomplete.TryGetValue(doc, out incomplete))
			{
				renderList = new RenderList();
				renderList.BuildRenderList(this, incomplete, Matrix.Identity);
				sceneBox = renderList.sceneBox;
			}
		}

		/// <summary>
		/// Loads one file without clearing the scene first; the extension picks the loader. A
		/// render list is built only when both maps are non-empty, and the view is then scaled and
		/// fitted. Any exception is traced, the scene is cleared and a garbage collection is
		/// forced. A redraw is always queued. The result is the load duration only when a render
		/// list was built; otherwise it is the stopwatch reading taken on entry.
		/// </summary>
		public long LoadFile(string path)
		{
			Trace.WriteLine("· loading \"" + path + "\"");
			long time = Stopwatch.ElapsedMilliseconds;
			try
			{
				IDocument doc = new Document(path);
				string ext = Path.GetExtension(doc.Path).ToLower();
				if (ext == ".scdoc" || ext == ".scdocx" || ext == ".rsdoc" ||
					ext == ".rsdocx" || ext == ".dsco")
				{
					LoadSCdocGraphics(doc);
				}
				else if (ext == ".stl")
				{
					LoadStlGraphics(doc);
				}
				else if (ext == ".obj")
				{
					LoadObjGraphics(doc);
				}
				if (incompleteBodyDisplays.Count > 0 && renderListsIncomplete.Count > 0)
				{
					BuildRenderList(doc);
					time = Stopwatch.ElapsedMilliseconds - time;
					if (!sceneBox.IsEmpty)
					{
						UpdateWorldScale(sceneBox);
						ZoomExtents();
                    }
				}
				else
					Trace.WriteLine("· empty scene");
			}
			catch (Exception ex)
			{
				Trace.WriteLine("· " + ex.Message);
				Clear();
				GC.Collect();
			}
			UpdateScene(UpdateSceneType.RedrawAll, false, false);
			return time;
		}

		public void UnloadFile()
		{
			Clear();
		}

		/// <summary>
		/// Any exception from the existence check is traced and counted as a missing file.
		/// </summary>
		private static bool CheckPath(string path)
		{
			try
			{
				return File.Exists(path);
			}
			catch (Exception ex)
			{
				Trace.WriteLine("· " + ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Opens the document as a read-only package and follows the first main-document
		/// relationship. For each relationship of that part: an external target with a document id
		/// is decoded, tried by relative path and then by absolute path, and attached to doc; an
		/// internal facets relationship goes to ReadFacets; a render-list relationship goes to
		/// ReadRenderList. Each external document is then loaded the same way from its own package.
		/// The package is closed even when loading throws.
		/// </summary>
		private void LoadSCdocGraphics(IDocument doc)
		{
			Package pkg = Package.Open(doc.Path,
				FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
			PackagePart source = null;
			foreach (PackageRelationship rel in
					 pkg.GetRelationshipsByType("http://www.oblalio.com/relationships/internal/mainDocument"))
			{
				Uri uri = GetTargetUri(rel);
				source = pkg.GetPart(uri);
				break;
			}
			if (source != null)
			{
				string path = Path.GetDirectoryName(doc.Path);
				foreach (PackageRelationship rel in source.GetRelationships())
				{
					if (rel.TargetMode == TargetMode.External)
					{
						string relativePath, absolutePath;
						Guid docId, docVersion;
						int pathStepsUp, pathStepsDown;
						DecodeTargetUri(path, rel.TargetUri, out relativePath,
							out absolutePath, out docId, out docVersion,
							out pathStepsUp, out pathStepsDown);
						if (docId != Guid.Empty)
						{
							string externalPath = null;
							if (CheckPath(relativePath))
								externalPath = relativePath;
							else if (CheckPath(absolutePath))
								externalPath = absolutePath;
							else
								Trace.WriteLine(
									"· cannot resolve path: " + absolutePath);
							if (externalPath != null)
							{
								Document external = new Document(externalPath);
								doc.AddExternalDocument(rel.Id, external);
							}
						}
					}
					else if (rel.RelationshipType ==
						"http://www.oblalio.com/relationships/internal/bodyFacets")
					{
						ReadFacets(rel, doc);
					}
					if (rel.RelationshipType == "http://www.oblalio.com/relationships/internal/renderlists")
					{
						ReadRenderList(rel, doc);
					}
				}
				foreach (IDocument external in doc.ExternalDocuments)
				{
					LoadSCdocGraphics(external);
				}
			}
			}
			finally
			{
				pkg.Close();
			}
		}

		/// <summary>
		/// The fixed XAML part name selects LoadFacetsXaml; any other part is read as the binary
		/// format. Each part stream is disposed after reading.
		/// </summary>
		private void ReadFacets(PackageRelationship rel, IDocument doc)
		{
			Uri uri = GetTargetUri(rel);
			PackagePart source = rel.Package.GetPart(uri);
			const string xaml = "/OblaLio/Graphics/facets.xaml";
			if (uri.OriginalString != null)
			{
				if (uri.OriginalString == xaml)
				{
					using (Stream stream = source.GetStream(
						FileMode.Open, FileAccess.Read))
					{
						LoadFacetsXaml(stream, doc);
					}
				}
				else
				{
					using (Stream stream = source.GetStream(
						FileMode.Open, FileAccess.Read))
					{
						LoadFacetsBin(stream, doc);
					}
				}
			}
		}

		/// <summary>
		/// Reads the render-list part named by the relationship, with the target resolved against
		/// its source part.
		/// </summary>
		private void ReadRenderList(PackageRelationship rel, IDocument doc)
		{
			Uri uri = GetTargetUri(rel);
			PackagePart source = rel.Package.GetPart(uri);
			if (source != null)
			{
				using (Stream stream = source.GetStream(
					FileMode.Open, FileAccess.Read))
				{
					LoadRenderList(stream, doc);
				}
			}
		}

		/// <summary>
		/// Resolves a relationship target to a part URI. A target starting with / is already
		/// absolute, a target from the package root gets a leading /, and any other target is
		/// joined to the source part's folder. Example: source /a/doc.xml and target b.bin give
		/// \a\b.bin from Path.Combine, then /a/b.bin after the slash replacement.
		/// </summary>
		private static Uri GetTargetUri(PackageRelationship rel)
		{
			Uri targetUri = rel.TargetUri;
			string target = targetUri.OriginalString;
			if (target.StartsWith("/"))
				return targetUri;
			string source = rel.SourceUri.OriginalString;
			if (source == "/")
				return new Uri("/" + target, UriKind.Relative);
			return new Uri(Path.Combine(Path.GetDirectoryName(source),
				target).Replace('\\', '/'), UriKind.Relative);
		}

		/// <summary>
		/// External target format: a path, then after the last # a comma list of document id,
		/// document version and, optionally, steps up and steps down. Both paths start as the part
		/// before #. With four or more items and steps up of 0 or more, the last steps-down + 1
		/// components of that path get one ..\ per step up (or .\ for zero) and are joined to the
		/// containing folder. Example: C:\p\q\r\m.scdoc with up 2 and down 1 keeps r\m.scdoc and
		/// gives ..\..\r\m.scdoc under path. With three items, relativePath stays equal to
		/// absolutePath.
		/// </summary>
		private static void DecodeTargetUri(string path, Uri targetUri,
			out string relativePath, out string absolutePath, out Guid docId,
			out Guid docVersion, out int pathStepsUp, out int pathStepsDown)
		{
			int hashIndex = targetUri.OriginalString.LastIndexOf("#");
			relativePath = absolutePath =
				targetUri.OriginalString.Substring(0, hashIndex);
			string correlation = targetUri.OriginalString.Substring(hashIndex + 1);
			string[] items = correlation.Split(new char[] { ',' });
			docId = new Guid(items[0]);
			docVersion = new Guid(items[1]);
			if (items.Length > 3)
			{
				pathStepsUp = int.Parse(items[2],
					CultureInfo.InvariantCulture);
				pathStepsDown = int.Parse(items[3],
					CultureInfo.InvariantCulture);
			}
			else
			{
				pathStepsUp = pathStepsDown = -1;
			}
			if (pathStepsUp >= 0)
			{
				string pathOut;
				int separatorIndex = absolutePath.Length - 1;
				for (int i = 0; i < pathStepsDown + 1; i++)
				{
					separatorIndex = absolutePath.LastIndexOf(
						Path.DirectorySeparatorChar, separatorIndex - 1);
				}
				string tail = absolutePath.Substring(separatorIndex + 1);
				if (pathStepsUp == 0)
				{
					pathOut = string.Format(
						CultureInfo.InvariantCulture, ".{0}{1}",
						Path.DirectorySeparatorChar, tail);
				}
				else
				{
					StringBuilder builder = new StringBuilder();
					string str = string.Format(CultureInfo.InvariantCulture,
						"..{0}", Path.DirectorySeparatorChar);
					for (int j = 0; j < pathStepsUp; j++)
					{
						builder.Append(str);
					}
					builder.Append(tail);
					pathOut = builder.ToString();
				}
				relativePath = PathHelper.Simplify(Path.Combine(path, pathOut));
			}
		}

		/// <summary>
		/// Creates a body for callers that register bodies themselves through AddBodyDisplay;
		/// perFaceInfoIncomplete starts as an empty map.
		/// </summary>
		public BodyDisplay CreateIncompleteBodyDisplay()
		{
			BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);
			bodyDisplay.perFaceInfoIncomplete =
				new Dictionary<ObjectId, FaceInfo>();
			return bodyDisplay;
		}

		/// <summary>
		/// Registers the body under id, replacing any earlier one; CompleteLoad later turns the
		/// registered bodies into a render list.
		/// </summary>
		public void AddBodyDisplay(TargetId<ObjectId> id, BodyDisplay bodyDisplay)
		{
			incompleteBodyDisplays[id] = bodyDisplay;
		}

		/// <summary>
		/// Finishes a load done by a caller. It builds and stores the pending list for doc from
		/// bodyDisplayList, then builds the render list and fits the view when the box is not
		/// empty. An empty list changes nothing.
		/// </summary>
		public void CompleteLoad(IDocument doc,
			List<Pair<BodyDisplay, ObjectId>> bodyDisplayList)
		{
			if (bodyDisplayList.Count > 0)
			{
				RenderListIncomplete incomplete = new RenderListIncomplete(doc);
				incomplete.BuildRenderList(bodyDisplayList);
				new TargetId<PersistentId>(doc, PersistentId.Empty);

				renderListsIncomplete[doc] = incomplete;

				if (incompleteBodyDisplays.Count > 0 &&
					renderListsIncomplete.Count > 0)
				{
					BuildRenderList(doc);
					if (!sceneBox.IsEmpty)
					{
						UpdateWorldScale(sceneBox);
						ZoomExtents();
					}
				}
			}
		}

		/// <summary>
		/// Setting the current value does nothing, so a handler survives repeated requests for the
		/// same mode. A real change creates a fresh handler, and None also empties the mode stack.
		/// </summary>
		public ViewNavigationType ViewNavigationType
		{
			get { return viewNavigation; }
			set
			{
				if (viewNavigation == value)
					return;
				viewNavigation = value;
				switch (value)
				{
					case ViewNavigationType.None:
						viewNavigationHandler = null;
						viewNavigationStack.Clear();
						break;
					case ViewNavigationType.Rotate:
						viewNavigationHandler = new NavigationSpinHandler(this);
						break;
					case ViewNavigationType.Pan:
						viewNavigationHandler = new NavigationPanHandler(this);
						break;
					case ViewNavigationType.Zoom:
						viewNavigationHandler = new NavigationZoomHandler(this);
						break;
				}
			}
		}

		/// <summary>
		/// A left or middle press starts a drag: Shift means pan, otherwise Ctrl means zoom,
		/// otherwise rotate; Shift wins when both are held. Other buttons are ignored.
		/// </summary>
		private void UpdateViewNavigationOnMouseDown(MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left:
				case MouseButtons.Middle:
					if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
						ViewNavigationType = ViewNavigationType.Pan;
					else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
						ViewNavigationType = ViewNavigationType.Zoom;
					else
						ViewNavigationType = ViewNavigationType.Rotate;
					viewNavigationHandler.MouseDown(cursorRay);
					break;
			}
		}

		/// <summary>
		/// Ends the drag and returns to None, which also drops any suspended modes.
		/// </summary>
		private void UpdateViewNavigationOnMouseUp(MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left:
				case MouseButtons.Middle:
					if (ViewNavigationType != ViewNavigationType.None)
					{
						viewNavigationHandler.MouseUp(cursorRay);
						ViewNavigationType = ViewNavigationType.None;
					}
					break;
			}
		}

		/// <summary>
		/// Moves are forwarded only during a drag.
		/// </summary>
		private void UpdateViewNavigationOnMouseMove(MouseEventArgs e)
		{
			if (viewNavigation != ViewNavigationType.None)
				viewNavigationHandler.MouseMove(cursorRay);
		}

		/// <summary>
		/// Pressing Shift or Ctrl mid-drag ends the current handler at the cursor, pushes its mode
		/// and starts the pan or zoom handler at the same point, so the drag carries on in the new
		/// mode. Pressing the key of the current mode changes nothing.
		/// </summary>
		private void UpdateViewNavigationOnKeyDown(KeyEventArgs e)
		{
			if (ViewNavigationType != ViewNavigationType.None)
			{
				if (e.KeyCode == Keys.ShiftKey)
				{
					if (ViewNavigationType != ViewNavigationType.Pan)
					{
						viewNavigationHandler.MouseUp(cursorRay);
						viewNavigationStack.Push(ViewNavigationType);
						ViewNavigationType = ViewNavigationType.Pan;
						viewNavigationHandler.MouseDown(cursorRay);
					}
				}
				else if (e.KeyCode == Keys.ControlKey)
				{
					if (ViewNavigationType != ViewNavigationType.Zoom)
					{
						viewNavigationHandler.MouseUp(cursorRay);
						viewNavigationStack.Push(ViewNavigationType);
						ViewNavigationType = ViewNavigationType.Zoom;
						viewNavigationHandler.MouseDown(cursorRay);
					}
				}
				else
				{
					if (ViewNavigationType != ViewNavigationType.Rotate)
					{
						viewNavigationHandler.MouseUp(cursorRay);
						viewNavigationStack.Push(ViewNavigationType);
						ViewNavigationType = ViewNavigationType.Rotate;
						viewNavigationHandler.MouseDown(cursorRay);
					}
				}
			}
		}

		/// <summary>
		/// Releasing Shift or Ctrl mid-drag ends the temporary mode and resumes the one beneath it.
		/// While the other modifier is still held, the handler is not ended and the popped mode is
		/// discarded. Example: rotate, press Shift (pan, stack Rotate), press Ctrl (zoom, stack
		/// Rotate, Pan), then release Shift with Ctrl held: Pan is popped and dropped, and zoom
		/// restarts. With an empty stack, the mode falls to zoom, pan or rotate according to the
		/// remaining modifier.
		/// </summary>
		private void UpdateViewNavigationOnKeyUp(KeyEventArgs e)
		{
			if (ViewNavigationType != ViewNavigationType.None)
			{
				if (e.KeyCode == Keys.ShiftKey)
				{
					if (ViewNavigationType != ViewNavigationType.None &&
						!e.Control)
					{
						viewNavigationHandler.MouseUp(cursorRay);
					}
					if (viewNavigationStack.Count > 0)
					{
						ViewNavigationType t = viewNavigationStack.Pop();
						if (!e.Control)
						{
							ViewNavigationType = t;
							viewNavigationHandler.MouseDown(cursorRay);
						}
					}
					else
					{
						if (e.Control)
							ViewNavigationType = ViewNavigationType.Zoom;
						else
							ViewNavigationType = ViewNavigationType.Rotate;
					}
					if (viewNavigationHandler != null)
					{
						viewNavigationHandler.MouseDown(cursorRay);
					}
				}
				else if (e.KeyCode == Keys.ControlKey)
				{
					if (ViewNavigationType != ViewNavigationType.None &&
						!e.Shift)
					{
						viewNavigationHandler.MouseUp(cursorRay);
					}
					if (viewNavigationStack.Count > 0)
					{
						ViewNavigationType t = viewNavigationStack.Pop();
						if (!e.Shift)
						{
							ViewNavigationType = t;
							viewNavigationHandler.MouseDown(cursorRay);
						}
					}
					else
					{
						if (e.Shift)
							ViewNavigationType = ViewNavigationType.Pan;
						else
							ViewNavigationType = ViewNavigationType.Rotate;
					}
					if (viewNavigationHandler != null)
					{
						viewNavigationHandler.MouseDown(cursorRay);
					}
				}
			}
		}

		/// <summary>
		/// Clearing this also clears KeepSelectedZoomExtents.
		/// </summary>
		public bool KeepZoomExtents
		{
			get
			{
				return keepZoomExtents;
			}
			set
			{
				keepZoomExtents = value;
				if (keepZoomExtents == false)
					keepSelectedZoomExtents = false;
			}
		}

		public bool KeepSelectedZoomExtents
		{
			get { return keepSelectedZoomExtents; }
			set { keepSelectedZoomExtents = value; }
		}

		/// <summary>
		/// Reads the whole OBJ file as a single body registered under id (1, 1) and queues a
		/// one-body render list for doc. Returns false when the reader or the facet conversion
		/// fails; LoadFile ignores the result and decides by the map counts.
		/// </summary>
		private bool LoadObjGraphics(IDocument doc)
		{
			using (ObjReader reader = new ObjReader(1.0))
			{
				if (reader.ReadObj(doc.Path))
				{
					int count = 0;
					var bodyDisplayList = new List<Pair<BodyDisplay, ObjectId>>();

					BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);
					if (bodyDisplay.ReadFacets(reader))
					{
						ObjectId id = new ObjectId(1, 1 + count++);
						TargetId<ObjectId> targetId = new TargetId<ObjectId>(doc, id);
						incompleteBodyDisplays[targetId] = bodyDisplay;
						bodyDisplayList.Add(
							new Pair<BodyDisplay, ObjectId>(bodyDisplay, id));
					}
					if (bodyDisplayList.Count > 0)
					{
						RenderListIncomplete incomplete =
							new RenderListIncomplete(doc);
						incomplete.BuildRenderList(bodyDisplayList);
						new TargetId<PersistentId>(doc, PersistentId.Empty);
						renderListsIncomplete[doc] = incomplete;
						return true;
					}
				}
			}
			return false;
		}

		// Load STL 

		public class StlReader
			: IDisposable
		{
			/// <summary>
			/// Call order: Create opens the file, CheckFormat scans it as ASCII and sizes the
			/// arrays, ReadAscii or ReadBinary fills allVertices, and Dispose closes the stream.
			/// </summary>
			public static Scene.StlReader Create(string file,
				LengthType lengthType)
			{
				return new StlReader(file, lengthType);
			}

			/// <summary>
			/// Resets all counters, reads the first 4096 bytes so the ASCII scan starts from a
			/// filled buffer, then runs IsAscii. The result is false for an empty file or when the
			/// scan threw. isAscii is IsAscii's own result, false on any grammar mismatch, so such
			/// files go to the binary reader.
			/// </summary>
			internal bool CheckFormat(out bool isAscii)
			{
				bool check = false;
				lineCount = 0;
				solidCount = 0;
				vertexCount = 0;
				facetCountAscii = 0;
				facetCountBin = 0;
				bytes = 0;
				streamBufferIndex = 0;
				tokenBufferIndex = 0;
				isAscii = false;
				if (stlStream != null)
				{
					bytes = stlStream.Read(streamBuffer, 0, Scene.StlReader.streamBufferSize);
					if (bytes > 0)
						isAscii = IsAscii(out check);
				}
				return check;
			}

			/// <summary>
			/// First ASCII pass, a state machine: pass 0 is outside a solid, 1 inside a solid, 2
			/// inside a facet and 3 inside a loop, and a keyword out of order returns false. Only
			/// triangles with three distinct vertices are counted. Each endsolid allocates that
			/// solid's arrays of vertexCount points and vertexCount / 3 normals, for ReadAscii to
			/// fill in place. Example: two facets, one with a repeated vertex, give arrays of 3 and
			/// 1, and the bad facet is traced once. An exception discards all arrays.
			/// </summary>
			private bool IsAscii(out bool result)
			{
				int pass = 0;
				int facetPointCount = 0;
				int normalIndex = 0;
				int vertexIndex = 0;
				bool handled = true;
				Scene.StlReader.StlTokens token;
				string name = null;
				double[] vertex = new double[3];
				Point3D[] tri = new Point3D[3];
				done = false;
				result = true;
				try
				{
					while (!done)
					{
						Scene.StlReader.StlTokens t0 = ReadNext();
						Scene.StlReader.StlTokens t1;
						// Two-word keywords are joined here: end facet, end loop, end solid, facet
						// normal and outer loop; one-word forms such as endfacet come straight
						// from the token map.
						if (t0 == Scene.StlReader.StlTokens.end)
						{
							t1 = ReadNext();
							if (t1 == Scene.StlReader.StlTokens.facet)
								token = Scene.StlReader.StlTokens.endfacet;
							else if (t1 == Scene.StlReader.StlTokens.loop)
								token = Scene.StlReader.StlTokens.endloop;
							else if (t1 == Scene.StlReader.StlTokens.solid)
								token = Scene.StlReader.StlTokens.endsolid;
							else
								return false;
						}
						else if (t0 == Scene.StlReader.StlTokens.facet)
						{
							t1 = ReadNext();
							if (t1 == Scene.StlReader.StlTokens.normal)
								token = Scene.StlReader.StlTokens.facetnormal;
							else
								return false;
						}
						else if (t0 == Scene.StlReader.StlTokens.outer)
						{
							t1 = ReadNext();
							if (t1 == Scene.StlReader.StlTokens.loop)
								token = Scene.StlReader.StlTokens.outerloop;
							else
								return false;
						}
						else
						{
							token = t0;
						}
						switch (token)
						{
							case Scene.StlReader.StlTokens.solid: // 1
								if (pass != 0)
									return false;
								if (ReadName(0, out name))
									pass = 1;
								else
									return false;
								break;

							case Scene.StlReader.StlTokens.endsolid: // 1
								if (pass != 1)
									return false;
								pass = 0;
								if ((vertexCount % 3) == 0)
								{
									if (allVertices == null)
										allVertices = new List<Pair<Point3D[], Direction[]>>();
									Point3D[] v = new Point3D[vertexCount];
									Direction[] n = new Direction[vertexCount / 3];
									allVertices.Add(new Pair<Point3D[], Direction[]>(v, n));
								}
								vertexCount = 0;
								solidCount++;
								break;

							// The three normal components are skipped in this pass; only their
							// presence is checked.
							case Scene.StlReader.StlTokens.facetnormal: // 2
								if (pass != 0 && pass != 1)
									return false;
								pass = 2;
								normalIndex = 0;
								for (; normalIndex < 3; ++normalIndex)
								{
									ReadNext();
									if (done)
										return false;
								}
								break;

							case Scene.StlReader.StlTokens.endfacet: // 2
								if (pass != 2)
									return false;
								pass = 1;
								facetCountAscii++;
								break;

							case Scene.StlReader.StlTokens.outerloop: // 3
								if (pass != 2)
									return false;
								pass = 3;
								vertexIndex = 0;
								facetPointCount = 0;
								break;

							case Scene.StlReader.StlTokens.endloop: // 3
								if (pass != 3)
									return false;
								pass = 2;
								break;

							case Scene.StlReader.StlTokens.vertex: // 3
								if (pass != 3)
									return false;
								// A fourth vertex in one loop rejects the file.
								if (vertexIndex++ >= 3)
									return false;
								bool parseError = false;
								for (normalIndex = 0; normalIndex < 3; ++normalIndex)
								{
									ReadNext();
									if (done)
										return false;
									double value;
									// After one bad number the rest of the coordinates are still
									// consumed, but the vertex is dropped, so its facet never
									// reaches three points.
									if (!parseError && double.TryParse(tokenString,
										style, culture, out value))
									{
										vertex[normalIndex] = value;
									}
									else
									{
										parseError = true;
									}
								}
								if (!parseError)
								{
									tri[facetPointCount++] = new Point3D(vertex[0],
										vertex[1], vertex[2]);
									if (facetPointCount == 3)
									{
										// Degenerate triangles are left out of the count so the
										// array sizes match what ReadAscii stores.
										if (tri[0] != tri[1] && tri[0] != tri[2]
											&& tri[1] != tri[2])
										{
											vertexCount += 3;
										}
										else
										{
											if (handled)
											{
												Trace.WriteLine(string.Format(
													"· bad facet, line {0}",
													lineCount));
												handled = false;
											}
										}
									}
								}
								break;
						}
					}
				}
				catch
				{
					allVertices = null;
					result = false;
				}
				return allVertices != null;
			}

			/// <summary>
			/// Second pass. It rewinds the stream and resets the buffer counters so ReadNext
			/// refills from the start, then walks the same grammar, storing into the arrays IsAscii
			/// allocated. Any mismatch returns quietly and leaves unfilled entries at their
			/// defaults. IsAscii returning true guarantees at least one pair, which the initial
			/// lookup of solid 0 needs.
			/// </summary>
			internal void ReadAscii()
			{
				int pass = -1;
				int facetPointCount = 0;
				int normalIndex = 0;
				int vertexIndex = 0;
				lineCount = 0;
				solidCount = 0;
				vertexCount = 0;
				facetCountAscii = 0;
				bytes = 0;
				streamBufferIndex = 0;
				Scene.StlReader.StlTokens token;
				Scene.StlReader.StlTokens t1;
				string name = null;
				double[] normal = new double[3];
				double[] vertex = new double[3];
				Point3D[] tri = new Point3D[3];
				tokenBufferIndex = 0;
				done = false;
				Point3D[] v = allVertices[solidCount].First;
				Direction[] n = allVertices[solidCount].Second;
				if (stlStream != null)
				{
					stlStream.Seek(0L, System.IO.SeekOrigin.Begin);
					while (!done)
					{
						Scene.StlReader.StlTokens t0 = ReadNext();
						if (t0 == Scene.StlReader.StlTokens.end)
						{
							t1 = ReadNext();
							if (t1 == Scene.StlReader.StlTokens.facet)
								token = Scene.StlReader.StlTokens.endfacet;
							else if (t1 == Scene.StlReader.StlTokens.loop)
								token = Scene.StlReader.StlTokens.endloop;
							else if (t1 == Scene.StlReader.StlTokens.solid)
								token = Scene.StlReader.StlTokens.endsolid;
							else
								return;
						}
						else if (t0 == Scene.StlReader.StlTokens.facet)
						{
							t1 = ReadNext();
							if (t1 == Scene.StlReader.StlTokens.normal)
								token = Scene.StlReader.StlTokens.facetnormal;
							else
								return;
						}
						else if (t0 == Scene.StlReader.StlTokens.outer)
						{
							t1 = ReadNext();
							if (t1 == Scene.StlReader.StlTokens.loop)
								token = Scene.StlReader.StlTokens.outerloop;
							else
								return;
						}
						else
						{
							token = t0;
						}
						switch (token)
						{
							case Scene.StlReader.StlTokens.solid: // 1
								// Stops at a solid opened inside another or at more solids than
								// the first pass sized.
								if (pass > 0 || solidCount >= allVertices.Count)
									return;
								if (ReadName(1, out name))
								{
									v = allVertices[solidCount].First;
									n = allVertices[solidCount].Second;
									pass = 1;
								}
								else
								{
									return;
								}
								break;

							case Scene.StlReader.StlTokens.endsolid: // 1
								if (pass == 0)
									return;
								pass = 0;
								vertexCount = 0;
								solidCount++;
								break;

							case Scene.StlReader.StlTokens.facetnormal: // 2
								if (pass != -1 && pass != 1)
									return;
								pass = 2;
								normalIndex = 0;
								for (; normalIndex < 3; ++normalIndex)
								{
									ReadNext();
									if (done)
										return;
									// A component that fails to parse is left at 0, since TryParse
									// outputs zero on failure; an all-zero normal is rebuilt
									// below.
									double.TryParse(tokenString, style, culture, out normal[normalIndex]);
								}
								break;

							case Scene.StlReader.StlTokens.endfacet: // 2
								if (pass != 2)
									return;
								pass = 1;
								facetCountAscii++;
								break;

							case Scene.StlReader.StlTokens.outerloop: // 3
								if (pass != 2)
									return;
								pass = 3;
								vertexIndex = 0;
								facetPointCount = 0;
								break;

							case Scene.StlReader.StlTokens.endloop: // 3
								if (pass != 3)
									return;
								pass = 2;
								break;

							case Scene.StlReader.StlTokens.vertex: // 3
								if (pass != 3)
									return;
								if (vertexIndex++ >= 3)
									return;
								bool parseError = false;
								for (normalIndex = 0; normalIndex < 3; ++normalIndex)
								{
									ReadNext();
									if (done)
										return;
									double result;
									if (!parseError && double.TryParse(tokenString,
										style, culture, out result))
									{
										vertex[normalIndex] = result;
									}
									else
									{
										parseError = true;
									}
								}
								if (!parseError)
								{
									tri[facetPointCount++] = new Point3D(vertex[0],
										vertex[1], vertex[2]);
									if (facetPointCount == 3)
									{
										// Same distinct-vertex filter as IsAscii, so exactly the
										// counted triangles are stored. A zero normal is replaced
										// by the direction of (p1 - p0) x (p2 - p0).
										if (tri[0] != tri[1] && tri[0] != tri[2]
											&& tri[1] != tri[2])
										{
											Direction dir = new Direction(
												normal[0], normal[1], normal[2]);
											if (dir.IsZero)
											{
												Vector vec = Vector.Cross(
													tri[1] - tri[0], tri[2] - tri[0]);
												dir = vec.Direction;
											}
											// The normal goes at facet index vertexCount / 3
											// before the three points advance vertexCount: the
											// third stored facet writes n[2] and v[6] to v[8].
											n[vertexCount / 3] = dir;
											v[vertexCount++] = tri[0];
											v[vertexCount++] = tri[1];
											v[vertexCount++] = tri[2];
										}
									}
								}
								break;
						}
					}
				}
			}

			/// <summary>
			/// Opens the file for reading, which throws if it cannot be opened, and builds the
			/// keyword map. Keys are lower case and ReadNext lowercases every token, so keywords
			/// match in any case.
			/// </summary>
			private StlReader(string file, LengthType lengthType)
			{
				this.lengthType = lengthType;
				stlStream = File.OpenRead(file);
				if (stlStream != null)
				{
					stlTokenMap = new Dictionary<string, Scene.StlReader.StlTokens>();
					stlTokenMap.Add("solid", Scene.StlReader.StlTokens.solid);
					stlTokenMap.Add("facet", Scene.StlReader.StlTokens.facet);
					stlTokenMap.Add("normal", Scene.StlReader.StlTokens.normal);
					stlTokenMap.Add("vertex", Scene.StlReader.StlTokens.vertex);
					stlTokenMap.Add("outer", Scene.StlReader.StlTokens.outer);
					stlTokenMap.Add("loop", Scene.StlReader.StlTokens.loop);
					stlTokenMap.Add("end", Scene.StlReader.StlTokens.end);
					stlTokenMap.Add("endloop", Scene.StlReader.StlTokens.endloop);
					stlTokenMap.Add("endsolid", Scene.StlReader.StlTokens.endsolid);
					stlTokenMap.Add("endfacet", Scene.StlReader.StlTokens.endfacet);
				}
			}

			/// <summary>
			/// facetnormal and outerloop never come from the map; the readers make them from two
			/// consecutive tokens. unknown marks numbers and any other word.
			/// </summary>
			private enum StlTokens
			{
				unknown = -1,
				delimiter,
				solid,
				facet,
				normal,
				outer,
				loop,
				vertex,
				end,
				endloop,
				endfacet,
				endsolid,
				facetnormal,
				outerloop,
			}

			private LengthType lengthType;
			private Dictionary<string, Scene.StlReader.StlTokens> stlTokenMap;
			/// <summary>
			/// Numbers parse with NumberStyles.Any in the invariant culture, so signs, exponents
			/// and a '.' decimal point are accepted; ReadNext has already turned commas into
			/// points.
			/// </summary>
			private static NumberStyles style = NumberStyles.Any;
			private static CultureInfo culture = CultureInfo.InvariantCulture;
			private FileStream stlStream;
			private int solidCount;
			private int vertexCount;
			private int facetCountAscii;
			private int facetCountBin;
			private int lineCount;
			private bool done;
			private int streamBufferIndex;
			private int bytes;
			/// <summary>
			/// The stream is read 4096 bytes at a time; a token or solid name that reaches 512
			/// characters ends the scan.
			/// </summary>
			private byte[] streamBuffer = new byte[streamBufferSize];
			private const int streamBufferSize = 4096;
			private int tokenBufferIndex;
			private char[] tokenBuffer = new char[tokenBufferSize];
			private const int tokenBufferSize = 512;
			private string tokenString;
			/// <summary>
			/// One pair per solid: the points, three per facet, and the normals, one per facet.
			/// </summary>
			internal IList<Pair<Point3D[], Direction[]>> allVertices;

			/// <summary>
			/// Tokenizer over streamBuffer. It collects characters until a space, tab or newline
			/// ends a non-empty token, skips carriage returns, counts lines and maps the lowercased
			/// text through stlTokenMap, leaving the text in tokenString so callers can parse
			/// numbers. A blank right after a - or + does not end the token, so "- 1.5" reads as
			/// -1.5. At end of stream a pending token is still returned and done is set. Example:
			/// vertex 1,5 2 3 yields vertex, then 1.5, 2 and 3 as unknown tokens.
			/// </summary>
			private Scene.StlReader.StlTokens ReadNext()
			{
				var token = Scene.StlReader.StlTokens.unknown;
				for (; ; )
				{
					if (streamBufferIndex == bytes)
					{
						streamBufferIndex = 0;
						bytes = stlStream.Read(streamBuffer, 0,
							Scene.StlReader.streamBufferSize);
						if (bytes == 0)
						{
							token = Scene.StlReader.StlTokens.unknown;
							if (tokenBufferIndex != 0)
							{
								tokenString = new string(tokenBuffer, 0,
									tokenBufferIndex).ToLower(culture);
								if (!stlTokenMap.TryGetValue(tokenString,
									out token))
								{
									token = Scene.StlReader.StlTokens.unknown;
								}
							}
							done = true;
							break;
						}
					}
					char ch = (char)streamBuffer[streamBufferIndex];
					if (ch != '\r')
					{
						if (ch == '\n')
						{
							lineCount++;
							if (tokenBufferIndex != 0)
							{
								tokenString = new string(tokenBuffer, 0,
									tokenBufferIndex).ToLower(culture);
								if (!stlTokenMap.TryGetValue(
									tokenString, out token))
								{
									token =
										Scene.StlReader.StlTokens.unknown;
								}
								streamBufferIndex++;
								tokenBufferIndex = 0;
								done = false;
								return token;
							}
						}
						else if (ch == ' ' || ch == '\t')
						{
							if (tokenBufferIndex != 0 &&
								tokenBuffer[tokenBufferIndex - 1] != '-' &&
								tokenBuffer[tokenBufferIndex - 1] != '+')
							{
								tokenString = new string(tokenBuffer, 0,
									tokenBufferIndex).ToLower(culture);
								if (!stlTokenMap.TryGetValue(
									tokenString, out token))
								{
									token =
										Scene.StlReader.StlTokens.unknown;
								}
								streamBufferIndex++;
								tokenBufferIndex = 0;
								done = false;
								return token;
							}
						}
						else
						{
							if (ch == ',')
								ch = '.';

							tokenBuffer[tokenBufferIndex++] = ch;
							// A 512-character token stops the reading and is returned as unknown.
							if (tokenBufferIndex == Scene.StlReader.tokenBufferSize)
							{
								done = true;
								return Scene.StlReader.StlTokens.unknown;
							}
						}
					}
					++streamBufferIndex;
				}
				return token;
			}

			/// <summary>
			/// Consumes the rest of a solid line. If the byte before the current position is a
			/// newline, solid ended its line and there is nothing to read. Leading blanks are
			/// skipped and the text is gathered into tokenBuffer up to the newline. Returns false
			/// at end of stream or when the name reaches 512 characters.
			/// </summary>
			private bool ReadName(int pass, out string name)
			{
				name = string.Empty;
				bool noLeadingSpace = true;
				if (streamBuffer[streamBufferIndex - 1] == '\n')
					return true;
				for (; ; )
				{
					if (streamBufferIndex == bytes)
					{
						streamBufferIndex = 0;
						bytes = stlStream.Read(streamBuffer, 0,
							Scene.StlReader.streamBufferSize);
						if (bytes == 0)
							return false;
					}
					char ch = (char)streamBuffer[streamBufferIndex];
					if (ch != '\r')
					{
						if (ch == '\n')
						{
							lineCount++;
							streamBufferIndex++;
							tokenBufferIndex = 0;
							return true;
						}
						else if (ch == ' ' || ch == '\t')
						{
							if (noLeadingSpace)
							{
								++streamBufferIndex;
								continue;
							}
						}
						else
						{
							noLeadingSpace = false;
						}
						tokenBuffer[tokenBufferIndex++] = ch;
						if (tokenBufferIndex == Scene.StlReader.tokenBufferSize)
						{
							// Stl token name is too long.
							return false;
						}
					}
					++streamBufferIndex;
				}
			}

			/// <summary>
			/// Binary STL: an 80-byte header, a 32-bit facet count at offset 80, then 50-byte
			/// records holding a normal and three vertices as 32-bit floats plus a 2-byte
			/// attribute. The count is clamped to what the length can hold: a 584-byte file has
			/// room for (584 - 84) / 50 = 10 records, so a header count of 1000 reads 10. Files
			/// shorter than 134 bytes load nothing. All facets form one solid, and disposing the
			/// BinaryReader also closes stlStream.
			/// </summary>
			internal void ReadBinary()
			{
				if (((stlStream.Length - 84L) / 50L) >= 1L)
				{
					using (BinaryReader reader = new BinaryReader(stlStream))
					{
						stlStream.Seek(84 - 4, SeekOrigin.Begin);
						facetCountBin = reader.ReadInt32();
						if (facetCountBin < 0)
							facetCountBin = 0;
						else
						{
							int maxFacetCountBin = (int)((stlStream.Length - 84L) / 50L);
							if (facetCountBin > maxFacetCountBin)
								facetCountBin = maxFacetCountBin;
						}
						if (facetCountBin > 0)
						{
							int count = facetCountBin * 3;
							allVertices = new List<Pair<Point3D[], Direction[]>>();
							Point3D[] v = new Point3D[count];
							Direction[] n = new Direction[facetCountBin];
							int index = 0;

							while (index < count)
							{
								Direction d;
								double x, y, z;
								double x0, y0, z0, x1, y1, z1, x2, y2, z2;
								x = reader.ReadSingle();
								y = reader.ReadSingle();
								z = reader.ReadSingle();
								d = new Direction(x, y, z);
								x0 = reader.ReadSingle();
								y0 = reader.ReadSingle();
								z0 = reader.ReadSingle();
								x1 = reader.ReadSingle();
								y1 = reader.ReadSingle();
								z1 = reader.ReadSingle();
								x2 = reader.ReadSingle();
								y2 = reader.ReadSingle();
								z2 = reader.ReadSingle();
								Point3D p0 = new Point3D(x0, y0, z0);
								Point3D p1 = new Point3D(x1, y1, z1);
								Point3D p2 = new Point3D(x2, y2, z2);

								if (d.IsZero)
								{
									Vector vec = Vector.Cross(p1 - p0, p2 - p0);
									d = vec.Direction;
								}
								n[index / 3] = d;
								v[index++] = p0;
								v[index++] = p1;
								v[index++] = p2;
								reader.ReadInt16();
							}
							allVertices.Add(new Pair<Point3D[], Direction[]>(v, n));
						}
					}
				}
			}

			/// <summary>
			/// Closes the stream once; a second call finds stlStream null and does nothing.
			/// </summary>
			public void Dispose()
			{
				if (stlStream != null)
				{
					stlTokenMap.Clear();
					stlStream.Close();
					stlStream.Dispose();
					stlStream = null;
				}
			}
		}

		/// <summary>
		/// Loads each usable solid as its own body, numbered (1, 1), (1, 2) and so on in file
		/// order, and queues one render list for doc. Returns false when the format check fails or
		/// no solid converts.
		/// </summary>
		private bool LoadStlGraphics(IDocument doc)
		{
			using (Scene.StlReader reader = Scene.StlReader.Create(doc.Path, LengthType.M))
			{
				var bodyDisplayList = new List<Pair<BodyDisplay, ObjectId>>();
				bool isAscii;
				bool result = reader.CheckFormat(out isAscii);
				if (result)
				{
					if (isAscii)
						reader.ReadAscii();
					else
						reader.ReadBinary();
					if (reader.allVertices != null)
					{
						int count = 0;
						foreach (var pair in reader.allVertices)
						{
							// A pair counts only with at least one normal and exactly three points
							// per normal; a solid whose facets were all degenerate has empty
							// arrays and is skipped.
							if (pair.First != null && pair.Second != null &&
								pair.Second.Length > 0 &&
								(pair.Second.Length * 3 == pair.First.Length))
							{
								BodyDisplay bodyDisplay = BodyDisplay.CreateBodyDisplay(partDisplay, false);
								if (bodyDisplay.ReadFacets(pair))
								{
									ObjectId id = new ObjectId(1, 1 + count++);
									TargetId<ObjectId> targetId =
										new TargetId<ObjectId>(doc, id);
									incompleteBodyDisplays[targetId] = bodyDisplay;
									bodyDisplayList.Add(new Pair<BodyDisplay,
										ObjectId>(bodyDisplay, id));
								}
							}
						}
						if (bodyDisplayList.Count > 0)
						{
							RenderListIncomplete incomplete =
								new RenderListIncomplete(doc);
							incomplete.BuildRenderList(bodyDisplayList);
							new TargetId<PersistentId>(doc, PersistentId.Empty);
							renderListsIncomplete[doc] = incomplete;
							return true;
						}
					}
				}
			}
			return false;
		}

		// Painting

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// In the designer the control only fills grey and never touches the device.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (DesignMode)
			{
				e.Graphics.FillRectangle(Brushes.Gray, ClientRectangle);
				return;
			}
			PaintInternal(e.Graphics);
		}

		/// <summary>
		/// Scales the shorter side to 1 and the longer to the aspect ratio: 800 x 600 gives 1.333
		/// by 1, and a square gives 1 by 1. The pixel size is kept for Project and Unproject.
		/// </summary>
		public void NormalizeViewSize(int viewWidth, int viewHeight)
		{
			normalizedWidth = viewWidth < viewHeight ? 1.0 : (double)viewWidth / viewHeight;
			normalizedHeight = viewHeight < viewWidth ? 1.0 : (double)viewHeight / viewWidth;
			canvasWidth = viewWidth;
			canvasHeight = viewHeight;
			normalizeViewSizeDone = true;
		}

		/// <summary>
		/// Recomputes the aspect and refits the scene when KeepZoomExtents is on. setupMatricesDone
		/// is cleared first so that the camera is still rebuilt for the new size when the fitted
		/// projection equals the old one, because SetProjectionInternal skips equal matrices.
		/// Resources are flagged for reallocation at the new size.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			if (graphicsDevice != null)
			{
				NormalizeViewSize(Width, Height);
				setupMatricesDone = false;
				if (KeepZoomExtents)
				{
					Matrix proj = GetZoomExtentsProjection(sceneBox, Projection, true);
					KeepZoomExtents = true;
					SetProjectionInternal(proj, true, false);
				}
				if (!setupMatricesDone)
					SetupCameraInternal(Vector.Zero);
			}
			redrawAll = true;
			updateGxResources = true;
			base.OnResize(e);
		}

		/// <summary>
		/// Draws only when redrawAll is set and no paint is already running. clientRect is captured
		/// first because BeginScene sizes the device from it. The passes run opaque, edges,
		/// transparent, then optional boxes, each restoring the device state it changed.
		/// </summary>
		private void PaintInternal(Graphics graphics)
		{
			if (!insidePaintInternal && redrawAll)
			{
				insidePaintInternal = true;
				try
				{
					clientRect = ClientRectangle;
					if (BeginScene(true))
					{
						if (renderList != null &&
							renderList.bodies.Count + renderList.transparentBodies.Count > 0)
						{
							SetupRenderMatrices();
							if (renderList.bodies.Count > 0)
								RenderOpaqueBodies();
							RenderEdges();
							if (renderList.transparentBodies.Count > 0)
								RenderTransparentBodies();
							if (showBoxes && techniqueInternal == Technique.Empty)
								RenderBoxes();
						}
						EndScene();
					}
				}
				finally
				{
					insidePaintInternal = false;
				}
			}
		}

		/// <summary>
		/// Consecutive items of one part share its transform, so the device is updated only when
		/// the part changes. A transformed part replaces the world transform; returning to an
		/// untransformed part restores the entry the pass pushed at its start, because
		/// SetTransform(1) reads the most recent push.
		/// </summary>
		private void UpdatePartTransform(RenderBodyItem item, ref RenderPartItem partItem,
			ref bool transformed)
		{
			if (partItem != item.item)
			{
				partItem = item.item;
				if (partItem.isTransformed)
				{
					transformed = true;
					SetTransform(partItem.transform);
				}
				else if (transformed)
				{
					transformed = false;
					SetTransform(1);
				}
			}
		}

		/// <summary>
		/// The mesh is built before culling because SkipBody reads its box. The material changes
		/// only when the colour differs from the previous body's, so each pass starts with
		/// ColorValue.Empty to force the first set.
		/// </summary>
		private void DrawBodyMesh(RenderBodyItem item, ref ColorValue color)
		{
			BodyDisplay bodyDisplay = item.bodyDisplay;
			bodyDisplay.EnsureBodyMesh(this, false);
			if (!SkipBody(bodyDisplay))
			{
				if (color != item.bodyColor)
				{
					SetBodyMaterial(item.bodyColor, FinishStyle.MediumGloss, item.bodyColor.A);
					Gx.Device.SetMaterial(material);
					color = item.bodyColor;
				}
				bodyDisplay.DrawMesh();
			}
		}

		/// <summary>
		/// Opaque pass with slope-biased depth and no culling. The pass pushes the world transform
		/// on entry and pops with transformed, so the device is reset only if a part changed it. An
		/// item with its own transform nests a push, composes the transform, draws and pops.
		/// Program and render state are restored at the end.
		/// </summary>
		private void RenderOpaqueBodies()
		{
			int oldRenderState = Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
			EffectHandle program;
			if (techniqueInternal == Technique.Empty)
				program = Device.ShaderBodyPhong;
			else
				program = Device.ShaderSetPoint;
			EffectHandle oldProgram = Gx.Device.SetProgram(program);
			Gx.Device.BeginProgram();
			Gx.Device.BeginDrawTriangleList();
			ColorValue color = ColorValue.Empty;
			RenderPartItem partItem = null;
			bool transformed = false;
			PushTransform();
			foreach (RenderBodyItem item in renderList.bodies)
			{
				bool pushed = false;
				UpdatePartTransform(item, ref partItem, ref transformed);
				if (item.transform != null)
				{
					pushed = true;
					PushTransform();
					AddTransform(item.transform);
				}
				DrawBodyMesh(item, ref color);
				if (pushed)
					PopTransform();
			}
			Gx.Device.EndDrawPrimitives();
			PopTransform(transformed);
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(oldProgram);
			Gx.Device.SetRenderState(oldRenderState);
		}

		/// <summary>
		/// Transparent bodies are drawn twice from the same list. In normal drawing the first pass
		/// culls one winding and the second the other, with blending and a separate depth state;
		/// during the spin-point pass both passes draw without culling. Blend, depth and render
		/// states are saved first and restored at the end.
		/// </summary>
		private void RenderTransparentBodies()
		{
			EffectHandle program;
			int oldBlendState = Gx.Device.BlendState;
			int oldDepthState = Gx.Device.DepthState;
			int oldRenderState = Gx.Device.RenderState;
			if (techniqueInternal == Technique.Empty)
			{
				program = Device.ShaderBodyPhong;
				Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullccw);
				Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
				Gx.Device.SetDepthState(Device.DepthState2);
			}
			else
			{
				program = Device.ShaderSetPoint;
				Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullnone);
			}
			// SetProgram returns the previous program, which is kept in the same variable for the
			// restore below.
			program = Gx.Device.SetProgram(program);
			Gx.Device.BeginProgram();
			// back faces first, then front faces
			for (int pass = 0; pass < 2; pass++)
			{
				Gx.Device.BeginDrawTriangleList();
				ColorValue color = ColorValue.Empty;
				RenderPartItem partItem = null;
				bool transformed = false;
				PushTransform();
				foreach (RenderBodyItem item in renderList.transparentBodies)
				{
					UpdatePartTransform(item, ref partItem, ref transformed);
					DrawBodyMesh(item, ref color);
				}
				Gx.Device.EndDrawPrimitives();
				PopTransform(transformed);
				if (techniqueInternal == Technique.Empty)
					Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullcw);
			}
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(program);
			Gx.Device.SetRenderState(oldRenderState);
			Gx.Device.SetBlendState(oldBlendState);
			Gx.Device.SetDepthState(oldDepthState);
		}

		/// <summary>
		/// Like DrawBodyMesh, but draws the body's box with a fixed alpha of 80.
		/// </summary>
		private void DrawBodyBox(RenderBodyItem item, ref ColorValue color)
		{
			BodyDisplay bodyDisplay = item.bodyDisplay;
			bodyDisplay.EnsureBodyMesh(this, false);
			if (!SkipBody(bodyDisplay))
			{
				if (color != item.bodyColor)
				{
					SetBodyMaterial(item.bodyColor, FinishStyle.MediumGloss, 80);
					Gx.Device.SetMaterial(material);
					color = item.bodyColor;
				}
				bodyDisplay.DrawBox();
			}
		}

		/// <summary>
		/// Overlay drawn only when showBoxes is set and outside the spin-point pass: the boxes of
		/// every opaque and transparent body, with blending and the shared part-transform tracking.
		/// </summary>
		private void RenderBoxes()
		{
			EffectHandle program;
			int oldBlendState = Gx.Device.BlendState;
			int oldDepthState = Gx.Device.DepthState;
			int oldRenderState = Gx.Device.RenderState;
			program = Device.ShaderBodyPhong;
			Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullnone);
			Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			Gx.Device.SetDepthState(Device.DepthState2);
			program = Gx.Device.SetProgram(program);
			ColorValue color = ColorValue.Empty;
			RenderPartItem partItem = null;
			bool transformed = false;
			PushTransform();
			foreach (RenderBodyItem item in renderList.bodies)
			{
				UpdatePartTransform(item, ref partItem, ref transformed);
				DrawBodyBox(item, ref color);
			}
			foreach (RenderBodyItem item in renderList.transparentBodies)
			{
				UpdatePartTransform(item, ref partItem, ref transformed);
				DrawBodyBox(item, ref color);
			}
			PopTransform(transformed);
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(program);
			Gx.Device.SetRenderState(oldRenderState);
			Gx.Device.SetBlendState(oldBlendState);
			Gx.Device.SetDepthState(oldDepthState);
		}

		/// <summary>
		/// Edges are not culled by SkipBody. The line colour is set when the item's edge colour
		/// differs from the last one, then each kind of edge the body has is drawn.
		/// </summary>
		private void DrawBodyEdges(RenderBodyItem item, ref ColorValue color)
		{
			if (color != item.edgeColor)
			{
				ColorValue edgeColor = ColorValue.FromColorValue(item.edgeColor.A, item.edgeColor);
				color = edgeColor;
				Gx.Device.SetLineColor(edgeColor);
			}
			BodyDisplay bodyDisplay = item.bodyDisplay;
			bodyDisplay.EnsureBodyMesh(this, false);
			if (bodyDisplay.HasRegularEdges)
				bodyDisplay.DrawRegularEdges();
			if (bodyDisplay.HasLaminarEdges)
				bodyDisplay.DrawLaminarEdges();
			if (bodyDisplay.HasTangentEdges)
				bodyDisplay.DrawTangentEdges();
			if (bodyDisplay.HasSoftEdges)
				bodyDisplay.DrawSoftEdges();
			if (bodyDisplay.HasOtherEdges)
				bodyDisplay.DrawOtherEdges();
		}

		/// <summary>
		/// One line-list batch over opaque and then transparent bodies, with blending and
		/// DepthState3, drawn after the opaque pass so the depth buffer already holds those bodies.
		/// </summary>
		private void RenderEdges()
		{
			int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			int oldDepthState = Gx.Device.SetDepthState(Device.DepthState3);
			EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderEdge);
			Gx.Device.BeginProgram();
			ColorValue color = ColorValue.Empty;
			RenderPartItem partItem = null;
			bool transformed = false;
			Gx.Device.BeginDrawLineList();
			PushTransform();
			foreach (RenderBodyItem item in renderList.bodies)
			{
				UpdatePartTransform(item, ref partItem, ref transformed);
				DrawBodyEdges(item, ref color);
			}
			foreach (RenderBodyItem item in renderList.transparentBodies)
			{
				UpdatePartTransform(item, ref partItem, ref transformed);
				DrawBodyEdges(item, ref color);
			}
			Gx.Device.EndDrawPrimitives();
			PopTransform(transformed);
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(oldProgram);
			Gx.Device.SetBlendState(oldBlendState);
			Gx.Device.SetDepthState(oldDepthState);
		}

		/// <summary>
		/// Diffuse takes the body colour with the given alpha; specular is a fixed grey.
		/// </summary>
		public void SetBodyMaterial(ColorValue color, FinishStyle finishStyle, int alpha)
		{
			material.Diffuse = ColorValue.FromColorValue(alpha, color);
			material.Specular = new ColorValue(40, 91, 91, 91);
		}

		/// <summary>
		/// Prepares a frame. It rebuilds size-dependent resources if flagged, then, unless the
		/// device is lost, starts the scene at the client size and zoom, sets the viewport and
		/// sampler, clears to BackColor when asked and loads the lights. Returns false when there
		/// is no device or it is or becomes lost; callers call EndScene only after a true result.
		/// </summary>
		protected bool BeginScene(bool clear)
		{
			bool success = false;
			if (graphicsDevice != null)
			{
				if (updateGxResources)
					UpdateGxResources(clientRect);
				if (!graphicsDevice.IsDeviceLost)
				{
					Gx.Device.BeginScene(clientRect.Width, clientRect.Height, zoom);
					Gx.Device.SetSamplerState(0, Device.SamplerStateUwVwFlA1);
					Vector2 viewSize = new Vector2(clientRect.Width, clientRect.Height);
					Gx.Device.SetViewSize(viewSize);
					Gx.Device.Viewport = new Viewport(clientRect.Size);
					if (clear)
					{
						Gx.Device.SetRenderTarget(0, deviceSurface);
						Gx.Device.SetDepthTarget(mainDepthBuffer);
						Color backColor = BackColor;
						Gx.Device.Clear(ClearFlags.All, backColor.ToArgb(), 1.0f, 0);
					}
					SetupEnvironment();
					success = !graphicsDevice.IsDeviceLost;
				}
			}
			return success;
		}

		/// <summary>
		/// Unbinds program, depth target, texture and sampler, ends the scene and presents to the
		/// window unless the pass was off screen. A failed Present starts device recovery instead
		/// of throwing out of the paint.
		/// </summary>
		protected void EndScene()
		{
			if (!graphicsDevice.IsShut)
			{
				Gx.Device.SetProgram(null);
				Gx.Device.SetDepthTarget(null);
				Gx.Device.SetTexture(0, null);
				Gx.Device.SetSamplerState(0, -1);
				Gx.Device.EndScene();
				if (!drawOffScreen)
				{
					try
					{
						Gx.Device.Present(Handle, clientRect, null);
					}
					catch (Exception ex)
					{
						Trace.WriteLine("· " + ex.Message);
						graphicsDevice.StartDeviceRecovery();
					}
				}
			}
		}

		/// <summary>
		/// Resizes the device, then allocates the back buffer, the depth buffer and the near-test
		/// chain. The level count is the ceiling of log2 of the larger side plus one, and each
		/// level halves both sides, rounding up: 800 x 600 gives 11 levels, down through 400x300,
		/// 200x150, 100x75, 50x38, 25x19, 13x10, 7x5, 4x3 and 2x2 to 1x1. Success clears
		/// updateGxResources and arms DeleteGxResources. An allocation failure starts device
		/// recovery with the flag left set, so the next BeginScene retries. Other failures are
		/// rethrown.
		/// </summary>
		protected void UpdateGxResources(Rectangle rect)
		{
			try
			{
				int width = rect.Width;
				int height = rect.Height;
				graphicsDevice.TryResizeDevice(width, height);
				if (!graphicsDevice.IsDeviceLost)
				{
					int quality = Gx.Device.Quality;
					try
					{
						deviceSurface = Gx.Device.GetBackBuffer(Handle, width, height);
						mainDepthBuffer = Gx.Device.CreateDepthTarget(width, height, quality);
						int levelsX = (int)Math.Ceiling(Math.Log(width, 2.0));
						int levelsY = (int)Math.Ceiling(Math.Log(height, 2.0));
						int levels = levelsX;
						if (levels < levelsY)
							levels = levelsY;
						levels++;
						nearTestTexture = new Texture[levels];
						nearTestSurface = new Surface[levels];
						int level = 1;
						int levelWidth = width;
						int levelHeight = height;
						nearTestTexture[0] = Gx.Device.CreateTexture(levelWidth, levelHeight, 1,
							Usage.RenderTarget, hitTestFormat);
						nearTestSurface[0] = nearTestTexture[0].GetSurfaceLevel(0);
						do
						{
							levelWidth = (levelWidth + 1) / 2;
							levelHeight = (levelHeight + 1) / 2;
							nearTestTexture[level] = Gx.Device.CreateTexture(levelWidth, levelHeight, 1,
								Usage.RenderTarget, hitTestFormat);
							nearTestSurface[level] = nearTestTexture[level].GetSurfaceLevel(0);
							level++;
						} while (level < levels);
						updateGxResources = false;
						deleteGxResources = true;
					}
					catch (Exception ex)
					{
						Trace.WriteLine("· " + ex.Message);
						graphicsDevice.StartDeviceRecovery();
					}
				}
				else
				{
					Trace.WriteLine("· Device is lost");
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("· " + ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Releases the size-dependent resources once after they were built, and sets the flags so
		/// that the next BeginScene reallocates them and the next paint redraws. The device lost
		/// and destroying events call it.
		/// </summary>
		internal void DeleteGxResources()
		{
			if (deleteGxResources)
			{
				Gx.Delete(ref deviceSurface);
				Gx.Delete(ref mainDepthBuffer);
				Gx.Delete(ref nearTestSurface);
				Gx.Delete(ref nearTestTexture);
				redrawAll = true;
				deleteGxResources = false;
				updateGxResources = true;
			}
		}

		// Projection

		public double GetPixelSize(Point3D point)
		{
			// Builds the view ray through the pixel one to the right of the point's projection by
			// unprojecting at depths 0 and 1, then returns the distance from the world origin to
			// that ray. For the origin, which GetPixelSizeAtOrigin passes, this is the world
			// length of one pixel there.
			Project(ref point);
			Point3D near = new Point3D(point.X + 1.0, point.Y, 0.0);
			Point3D far = new Point3D(point.X + 1.0, point.Y, 1.0);
			Unproject(ref near);
			Unproject(ref far);
			Vector v = far - near;
			v = Vector.Cross(v.Direction, new Vector(near.X, near.Y, near.Z));
			return v.Magnitude;
		}

		public double GetPixelSizeAtOrigin()
		{
			return GetPixelSize(Point3D.Origin);
		}

		/// <summary>
		/// Maps a world point to pixels. World and view-projection give coordinates in -1 to 1;
		/// then x grows right and y is flipped to grow down. Example: (0, 0) maps to the canvas
		/// centre and y = 1 to the top row. Z keeps the projected depth.
		/// </summary>
		public void Project(ref Point3D point)
		{
			point = transWorld * transViewProj * point;
			point.X = (1.0 + point.X) * canvasWidth / 2.0;
			point.Y = (1.0 - point.Y) * canvasHeight / 2.0;
		}

		/// <summary>
		/// Converts a world length to pixels with the projection's x scale, divided by the A33
		/// terms of view-projection and world; SkipBody uses it for a body's screen radius.
		/// </summary>
		public double Project(double length)
		{
			return length * transProj.A00 / transViewProj.A33 / transWorld.A33 * canvasWidth / 2.0;
		}

		/// <summary>
		/// Inverse of Project: pixels go back to -1 to 1 and then through the inverse transforms; z
		/// is the depth to unproject at, such as the 0 and 1 used in GetPixelSize.
		/// </summary>
		public void Unproject(ref Point3D point)
		{
			point.X = 2.0 * point.X / canvasWidth - 1.0;
			point.Y = 1.0 - 2.0 * point.Y / canvasHeight;
			point = transViewProjInv * transWorldInv * point;
		}

		/// <summary>
		/// Camera-and-frustum transform for a given world matrix at unit zoom with a fixed up
		/// vector; GetZoomExtentsProjection measures the box with it before choosing the zoom.
		/// </summary>
		private Transform4 WorldToScreen(Matrix worldTrans)
		{
			Transform4 trans = new Transform4(worldTrans);
			Transform4 view = Transform4.LookAtRH(cameraPosition, Point3D.Origin, new Vector(0.0, 1.0, 0.0));
			Transform4 proj;
			if (perspectiveView)
				proj = Transform4.PerspectiveRH(normalizedWidth, normalizedHeight, nearPlane, farPlane);
			else
				proj = Transform4.OrthoRH(normalizedWidth, normalizedHeight, nearPlane, farPlane);
			trans *= view * proj;
			return trans;
		}

		/// <summary>
		/// Same pixel mapping as Project, through an explicit transform.
		/// </summary>
		private void Project(ref Point3D point, Transform4 trans)
		{
			point = trans * point;
			point.X = (1.0 + point.X) * canvasWidth / 2.0;
			point.Y = (1.0 - point.Y) * canvasHeight / 2.0;
		}

		private void UnProject(ref Point3D point, Transform4 trans)
		{
			point.X = 2.0 * point.X / canvasWidth - 1.0;
			point.Y = 1.0 - 2.0 * point.Y / canvasHeight;
			point = trans * point;
		}

		/// <summary>
		/// A projective transform does not map directions linearly, so the start and a point one
		/// unit along the direction are unprojected separately and the direction is rebuilt from
		/// them.
		/// </summary>
		private void UnprojectRay(ref Point3D point, ref Direction dir, Transform4 trans)
		{
			Point3D end = point + dir.UnitVector;
			UnProject(ref point, trans);
			UnProject(ref end, trans);
			dir = (end - point).Direction;
		}

		/// <summary>
		/// Both cameras sit on +z looking at the origin, which lies inside their depth range:
		/// perspective at 3 with planes 1 to 5, orthographic at 10 with planes 1 to 20. With
		/// setupMatrices false, the transforms keep their old values until the next camera rebuild.
		/// </summary>
		public void SetCamera(bool perspective, bool adjustProj, bool setupMatrices)
		{
			perspectiveView = perspective;
			if (perspectiveView)
			{
				cameraPosition = new Point3D(0.0, 0.0, 3.0);
				cameraDirection = new Direction(cameraPosition, Point3D.Origin);
				nearPlane = 1.0f;
				farPlane = 5.0f;
			}
			else
			{
				cameraPosition = new Point3D(0.0, 0.0, 10.0);
				cameraDirection = new Direction(cameraPosition, Point3D.Origin);
				nearPlane = 1.0f;
				farPlane = 20.0f;
			}
			if (setupMatrices)
				SetupCameraInternal(Vector.Zero);
		}

		/// <summary>
		/// Rebuilds every view transform from worldProjection, the camera, zoom and the normalized
		/// size. The frustum spans the normalized size times zoom, so zoom 2 shows twice the
		/// extent. It resets transWorld to identity, which discards any transform applied by
		/// AddTransform. pixelSize is computed last because it uses the new transforms.
		/// </summary>
		private void SetupCameraInternal(Vector offsetView)
		{
			if (!normalizeViewSizeDone)
				NormalizeViewSize(Width, Height);
			Transform4 offset = new Transform4(Matrix.CreateTranslation(offsetView));
			transWorld = Transform4.Identity;
			transWorldInv = Transform4.Identity;
			Transform4 world = new Transform4(worldProjection);
			transCam = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp);
			transView = world * transCam;
			if (perspectiveView)
				transProj = Transform4.PerspectiveRH(normalizedWidth * zoom, normalizedHeight * zoom, nearPlane, farPlane) * offset;
			else
				transProj = Transform4.OrthoRH(normalizedWidth * zoom, normalizedHeight * zoom, nearPlane, farPlane) * offset;
			transViewProjInv = transViewProj = transView * transProj;
			transViewProjInv.Invert();
			pixelSize = GetPixelSizeAtOrigin();
			setupMatricesDone = true;
		}

		/// <summary>
		/// Both device events drop the size-dependent resources, so they are rebuilt for the new
		/// device.
		/// </summary>
		private void DeviceLost(object sender, EventArgs e)
		{
			DeleteGxResources();
		}

		private void DeviceDestroying(object sender, EventArgs e)
		{
			DeleteGxResources();
		}

		/// <summary>
		/// Only flags the box; EnsureSceneBoxAndMatrices or CheckAdjustProjection recompute it
		/// later.
		/// </summary>
		public void InvalidateSceneBox()
		{
			updateSceneBox = true;
		}

		/// <summary>
		/// Returns the cached sceneBox; trans is not applied.
		/// </summary>
		public Box GetSceneBox(Matrix trans)
		{
			return sceneBox;
		}

		/// <summary>
		/// Called by TryFindSpinPoint before drawing. When the flagged box has a new diameter,
		/// worldProjection and zoom are rescaled and the camera rebuilt.
		/// </summary>
		public void EnsureSceneBoxAndMatrices()
		{
			if (updateSceneBox)
			{
				sceneBox = GetSceneBox(Matrix.Identity);
				updateSceneBox = false;
				UpdateProjectionScale(sceneBox);
			}
		}

		/// <summary>
		/// Besides refreshing the box, moves the projection along z so that the box centre maps to
		/// depth 0; a shift within the Accuracy length tolerance is skipped.
		/// </summary>
		private void CheckAdjustProjection()
		{
			if (updateSceneBox)
			{
				sceneBox = GetSceneBox(Matrix.Identity);
				updateSceneBox = false;
				UpdateWorldScale(sceneBox);
			}
			if (!sceneBox.IsEmpty)
			{
				Point3D center = projection * sceneBox.Center;
				if (!Accuracy.LengthIsZero(center.Z))
				{
					Matrix shift = Matrix.CreateTranslation(Point3D.Origin - new Point3D(0.0, 0.0, center.Z));
					projection = shift * projection;
					projection = projection.WellFormed;
				}
			}
		}

		/// <summary>
		/// When the box diameter changes, recomputes zoom from the current projection, rewrites
		/// worldProjection's last row with worldScale and rebuilds the camera.
		/// </summary>
		internal void UpdateProjectionScale(Box box)
		{
			if (UpdateWorldScale(box))
			{
				zoom = projection.A33 / worldScale;
				worldProjection = new Matrix(
					worldProjection.A00, worldProjection.A01,
					worldProjection.A02, worldProjection.A03,
					worldProjection.A10, worldProjection.A11,
					worldProjection.A12, worldProjection.A13,
					worldProjection.A20, worldProjection.A21,
					worldProjection.A22, worldProjection.A23,
					DxWrapper.Matrix.A30, DxWrapper.Matrix.A31, DxWrapper.Matrix.A32, worldScale);
				SetupCameraInternal(Vector.Zero);
			}
		}

		/// <summary>
		/// Sets worldScale to the box diameter and returns true only when the value changed,
		/// compared exactly, so callers rebuild the projection only then.
		/// </summary>
		public bool UpdateWorldScale(Box box)
		{
			double newWorldScale = box.Diameter;
			if (worldScale != newWorldScale)
			{
				worldScale = newWorldScale;
				return true;
			}
			return false;
		}

		/// <summary>
		/// World-space tolerance for picking: the point 10 pixels right of the ray origin's screen
		/// position is unprojected at depth 0, and the result is the squared cross product of the
		/// ray direction with that point's offset from the ray origin.
		/// </summary>
		public double GetHitRadiusSquared(Line3D ray)
		{
			double s = 10;
			Point3D p = ray.Origin;
			Project(ref p);
			Point3D q = new Point3D(p.X + s, p.Y, 0);
			Unproject(ref q);
			return Vector.Cross(ray.Direction, q - ray.Origin).MagnitudeSquared;
		}

		internal void SetProjectionInternal(Matrix proj, bool keepZoom,
			bool updateScene)
		{
			SetProjectionInternal(proj, keepZoom, updateScene, false);
		}

		/// <summary>
		/// Does nothing when proj equals the current projection, so no redraw happens either.
		/// Otherwise it normalizes the matrix, stores keepZoom in KeepZoomExtents, rebuilds
		/// worldProjection with worldScale in A33, derives zoom and the camera, and redraws if
		/// asked, synchronously when now is set. Example: A33 = 2 and worldScale = 4 give zoom 0.5.
		/// </summary>
		internal void SetProjectionInternal(Matrix proj, bool keepZoom,
			bool updateScene, bool now)
		{
			if (proj != projection)
			{
				projection = proj;
				projection = projection.WellFormed;
				KeepZoomExtents = keepZoom;
				worldProjection = new Matrix(projection.A00, projection.A01,
					projection.A02, projection.A03, projection.A10,
					projection.A11, projection.A12, projection.A13,
					projection.A20, projection.A21, projection.A22,
					projection.A23, DxWrapper.Matrix.A30, DxWrapper.Matrix.A31, DxWrapper.Matrix.A32,
					worldScale);
				zoom = projection.A33 / worldScale;
				SetupCameraInternal(Vector.Zero);
				if (updateScene)
					UpdateScene(UpdateSceneType.RedrawAll, false, now);
            }
        }

		/// <summary>
		/// Updates projection, zoom and worldProjection only: no normalization, no camera rebuild
		/// and no redraw, so the Transform4 fields keep their old values until SetupCameraInternal
		/// runs.
		/// </summary>
		internal void SetProjection(Matrix proj)
		{
			projection = proj;
			zoom = projection.A33 / worldScale;
			worldProjection = new Matrix(projection.A00, projection.A01,
				projection.A02, projection.A03, projection.A10,
				projection.A11, projection.A12, projection.A13,
				projection.A20, projection.A21, projection.A22,
				projection.A23, DxWrapper.Matrix.A30, DxWrapper.Matrix.A31, DxWrapper.Matrix.A32,
				worldScale);
		}

		public Matrix Projection
		{
			get { return projection; }
		}

		/// <summary>
		/// Grey of brightness v: 0 gives black, 1 gives white and 0.5 gives 127 per channel. Values
		/// outside 0 to 1 give channels that Color.FromArgb rejects.
		/// </summary>
		public static Color ValueToColor(float v)
		{
			return Color.FromArgb((int)(v * 255.0f), (int)(v * 255.0f),
				(int)(v * 255.0f));
		}

		// Lights

		private void SetupEnvironment()
		{
			// Mapping the light directions through the inverse of worldProjection on every frame
			// cancels the model rotation, so the lights stay fixed relative to the view.
			Matrix inverse = worldProjection.Inverse;
			SetupDefaultLights(inverse);
			Gx.Device.SetLight(lights, lights.Length);
		}

		/// <summary>
		/// Allocates four lights per frame: lights 0 to 2 are specular only at 0.75, and light 3
		/// adds diffuse 0.7 and ambient 0.75 with specular 0.3.
		/// </summary>
		private void SetupDefaultLights(Matrix trans)
		{
			lights = new DxWrapper.LightInfo[4];
			for (int i = 0; i < 3; i++)
				SetupLight(i, trans, 0.0f, 0.0f, 0.75f);
			SetupLight(3, trans, 0.7f, 0.75f, 0.3f);
		}

		/// <summary>
		/// Zero hue and zero saturation make each HSV colour a grey whose brightness is the given
		/// value.
		/// </summary>
		private void SetupLight(int index, Matrix trans, float diffuse, float ambient, float specular)
		{
			Direction direction = trans * DefaultLight[index];
			lights[index].Diffuse = ColorValue.FromColor((Color)new ColorHsv(0.0f, 0.0f, diffuse));
			lights[index].Ambient = ColorValue.FromColor((Color)new ColorHsv(0.0f, 0.0f, ambient));
			lights[index].Specular = ColorValue.FromColor((Color)new ColorHsv(0.0f, 0.0f, specular));
			lights[index].Direction = new Vector3(direction.X, direction.Y, direction.Z);
		}

		// Transforms

		public void PushTransform()
		{
			// Saves the world transform and its inverse in the next free slot, plus their device
			// matrices for SetTransform(int); at most 32 levels may be outstanding.
			savedTransformWorld[projectionSavedStack] = transWorld;
			savedTransformWorldInverse[projectionSavedStack] = transWorldInv;
			savedTransformWorldDx[projectionSavedStack] = transWorld.Matrix4();
			savedTransformWorldInverseDx[projectionSavedStack] = transWorldInv.Matrix4();
			projectionSavedStack++;
		}

		/// <summary>
		/// Always pops the slot but restores it only when update is true, so a pass whose parts
		/// never changed the transform skips the device call.
		/// </summary>
		internal void PopTransform(bool update)
		{
			projectionSavedStack--;
			if (update)
			{
				transWorld = savedTransformWorld[projectionSavedStack];
				transWorldInv = savedTransformWorldInverse[projectionSavedStack];
				Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
			}
		}

		public void PopTransform()
		{
			projectionSavedStack--;
			transWorld = savedTransformWorld[projectionSavedStack];
			transWorldInv = savedTransformWorldInverse[projectionSavedStack];
			Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
		}

		/// <summary>
		/// Composes matrix with the current world transform, inverts the product anew and sends
		/// both to the device; a PushTransform before it and a PopTransform after it undo it.
		/// </summary>
		public void AddTransform(Matrix matrix)
		{
			transWorld = new Transform4(matrix) * transWorld;
			transWorldInv = transWorld;
			transWorldInv.Invert();
			Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
		}

		public void AddTransform(Transform4 matrix)
		{
			transWorld = matrix * transWorld;
			transWorldInv = transWorld;
			transWorldInv.Invert();
			Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
		}

		/// <summary>
		/// Replaces the world transform instead of composing with it, because part transforms are
		/// absolute; any nested transform is lost.
		/// </summary>
		private void SetTransform(Matrix matrix)
		{
			transWorldInv = transWorld = new Transform4(matrix);
			transWorldInv.Invert();
			Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
		}

		/// <summary>
		/// index counts back from the top of the stack, so 1 is the most recent push; with three
		/// pushes outstanding, index 1 reads slot 2.
		/// </summary>
		internal void SetTransform(int index)
		{
			index = projectionSavedStack - index;
			transWorld = savedTransformWorld[index];
			transWorldInv = savedTransformWorldInverse[index];
			Gx.Device.SetWorldTransform(savedTransformWorldDx[index], savedTransformWorldInverseDx[index]);
		}

		/// <summary>
		/// Sends camera, environment scale, transforms and pixel size to the device for the frame.
		/// The camera position is brought into model space with the inverse of worldProjection, and
		/// its rotation part alone gives the direction. envScale is the camera's distance from the
		/// origin divided by twice the diameter of the box grown to include the origin: distance 10
		/// and diameter 5 give 1. A zero diameter counts as 1 to avoid dividing by zero.
		/// </summary>
		private void SetupRenderMatrices()
		{
			Matrix4 world = transWorld.Matrix4();
			Matrix4 worldInverse = transWorldInv.Matrix4();
			float envScale;
			Matrix inverse = worldProjection.Inverse;
			Point3D camera = inverse.RotationElement * cameraPosition;
			Vector3 cameraDir = new Vector3((float)camera.X, (float)camera.Y, (float)camera.Z);
			camera = inverse * cameraPosition;
			Box box = sceneBox;
			box += Point3D.Origin;
			Vector cameraVector = new Vector(camera.X, camera.Y, camera.Z);
			double diameter = box.Diameter;
			if (diameter == 0.0)
				diameter = 1.0;
			envScale = (float)(cameraVector.Magnitude / diameter / 2.0);
			Vector4 cameraPos = new Vector4((float)camera.X, (float)camera.Y, (float)camera.Z, 0.0f);
			Eye = new Point3D(canvasWidth / 2.0, canvasHeight / 2.0, -100.0);
			Unproject(ref Eye);
			screenMinZ = 0.0;
			nearPlaneW = nearPlane * worldProjection.A33;
			Vector4 eye = new Vector4((float)Eye.X, (float)Eye.Y, (float)Eye.Z, (float)nearPlaneW);
			Gx.Device.SetCamera(cameraDir, cameraPos, eye);
			Gx.Device.SetEnvScale(envScale);
			Gx.Device.SetWorldTransform(world, worldInverse);
			Gx.Device.SetViewProjTransform(transViewProj.Matrix4(), transViewProjInv.Matrix4());
			Gx.Device.SetPixelSize((float)pixelSize);
		}

		// Zoom extents

		public void ZoomExtents()
		{
			// Fits the whole scene box, turns KeepZoomExtents on and redraws if the projection
			// changed.
			Matrix proj = GetZoomExtentsProjection(sceneBox, Projection, true);
			SetProjectionInternal(proj, true, true);
		}

		/// <summary>
		/// Removes the current scale from projection, keeping rotation and translation divided by
		/// worldScale, centres the box and projects its corners at unit zoom to get a pixel
		/// rectangle. The limiting side gives scale = canvas side / rectangle side: a 400 x 100
		/// rectangle on an 800 x 600 canvas is width-limited, so scale is 2, or 1.8 with the
		/// margin. The projection is then shifted so that the rectangle sits mid-screen. An insane
		/// box returns projection unchanged, and an empty box or zero canvas returns it times a
		/// unit scale.
		/// </summary>
		public Matrix GetZoomExtentsProjection(Box box, Matrix projection, bool addMargin)
		{
			if (!box.IsSane)
				return projection;
			double scale = 1.0;
			Matrix trans = projection;
			if (canvasHeight != 0.0 && canvasWidth != 0.0 && !box.IsEmpty)
			{
				trans = Matrix.CreateScale(1.0 / worldScale) * trans.TranslationElement * trans.RotationElement;
				Box viewBox = trans * box;
				trans = Matrix.CreateTranslation(Point3D.Origin - viewBox.Center) * trans;
				Point3D min = new Point3D(double.MaxValue, double.MaxValue, 0.0);
				Point3D max = new Point3D(double.MinValue, double.MinValue, 0.0);
				Transform4 toScreen = WorldToScreen(trans);
				Transform4 fromScreen = toScreen;
				fromScreen.Invert();
				Point3D center = box.Center;
				Project(ref center, toScreen);
				foreach (Point3D corner in box.Corners)
				{
					Point3D p = corner;
					Project(ref p, toScreen);
					min.X = Math.Min(p.X, min.X);
					min.Y = Math.Min(p.Y, min.Y);
					max.X = Math.Max(p.X, max.X);
					max.Y = Math.Max(p.Y, max.Y);
				}
				double width = max.X - min.X;
				double height = max.Y - min.Y;
				// A projection that is flat in either direction keeps scale 1 instead of dividing
				// by zero.
				if (Accuracy.LengthIsZero(width) || Accuracy.LengthIsZero(height))
				{
					scale = 1.0;
				}
				else
				{
					double canvasSize, boxSize;
					// Picks the limiting side by comparing aspect ratios. A rectangle wider than
					// tall is width-limited unless its height-to-width ratio reaches the canvas's,
					// and the same holds the other way round for tall rectangles.
					if (width > height)
					{
						if (canvasHeight > canvasWidth)
						{
							canvasSize = canvasWidth;
							boxSize = width;
						}
						else if (height / width < canvasHeight / canvasWidth)
						{
							canvasSize = canvasWidth;
							boxSize = width;
						}
						else
						{
							canvasSize = canvasHeight;
							boxSize = height;
						}
					}
					else if (canvasWidth > canvasHeight)
					{
						canvasSize = canvasHeight;
						boxSize = height;
					}
					else if (width / height < canvasWidth / canvasHeight)
					{
						canvasSize = canvasHeight;
						boxSize = height;
					}
					else
					{
						canvasSize = canvasWidth;
						boxSize = width;
					}
					scale = canvasSize / boxSize;
				}
				// Pixel offset between the centre of the projected rectangle and the projected box
				// centre. Rays cast through the screen centre, and through the centre shifted by
				// this offset, meet a plane through the origin, and the gap between the two hits
				// becomes the world translation.
				double offsetX = width / 2.0 - (center.X - min.X);
				double offsetY = height / 2.0 - (center.Y - min.Y);
				Point3D viewCenter = new Point3D(Width / 2.0, Height / 2.0, 0.0);
				Direction viewDir = new Direction(0.0, 0.0, 1.0);
				UnprojectRay(ref viewCenter, ref viewDir, fromScreen);
				Line3D viewRay = new Line3D(viewCenter, viewDir);
				Point3D boxCenter = new Point3D(Width / 2.0 - offsetX, Height / 2.0 - offsetY, 0.0);
				Direction boxDir = new Direction(0.0, 0.0, 1.0);
				UnprojectRay(ref boxCenter, ref boxDir, fromScreen);
				Line3D boxRay = new Line3D(boxCenter, boxDir);
				Plane3D plane = new Plane3D(Point3D.Origin, trans.Inverse.DirZ);
				plane.TryGetPointInPlane(viewRay, out viewCenter);
				plane.TryGetPointInPlane(boxRay, out boxCenter);
				trans *= Matrix.CreateTranslation(boxCenter - viewCenter);
				if (addMargin)
					scale *= 0.9;
			}
			return Matrix.CreateScale(scale) * trans;
		}

		/// <summary>
		/// The 0x400 bit is masked off before choosing the case. RedrawAll sets the flag
		/// PaintInternal needs, RedrawEtc sets redrawEtc, RedrawMsc only repaints, and
		/// RedrawPending repaints only if a flag is already set. When now is set, Refresh paints
		/// synchronously; otherwise the client rectangle of the last paint is invalidated.
		/// </summary>
		public void UpdateScene(UpdateSceneType updateSceneType, bool clearRenderList, bool now)
		{
			bool redraw = false;
			switch ((UpdateSceneType)((int)updateSceneType & ~0x400))
			{
				case UpdateSceneType.RedrawAll:
					redrawAll = true;
					redraw = true;
					break;
				case UpdateSceneType.RedrawEtc:
					redrawEtc = true;
					redraw = true;
					break;
				case UpdateSceneType.RedrawMsc:
					redraw = true;
					break;
				case UpdateSceneType.RedrawPending:
					redraw = redrawAll || redrawEtc;
					break;
			}
			if (redraw)
			{
				if (now)
					base.Refresh();
				else
					Invalidate(clientRect);
			}
		}

		/// <summary>
		/// Culls a body whose mesh box is empty, smaller than one pixel at the origin, or whose
		/// screen circle of half the diameter lies wholly off the canvas. Example: a centre at x =
		/// -30 with radius 20 gives -30 + 20 &lt; 0, so the body is skipped.
		/// </summary>
		private bool SkipBody(BodyDisplay bodyDisplay)
		{
			Box box = bodyDisplay.meshBox;
			if (box.IsEmpty)
				return true;
			double size = box.Diameter;
			if (size < pixelSize)
				return true;
			size = Project(size / 2.0);
			Point3D center = box.Center;
			Project(ref center);
			if (center.X + size < 0.0 || center.X - size > canvasWidth)
				return true;
			if (center.Y + size < 0.0 || center.Y - size > canvasHeight)
				return true;
			return false;
		}

		/// <summary>
		/// Drops the render list, disposes every registered body and empties both maps and the box;
		/// the projection and worldScale keep their values until the next load refits them.
		/// </summary>
		public void Clear()
		{
			renderList = null;
			foreach (BodyDisplay bodyDisplay in incompleteBodyDisplays.Values)
				bodyDisplay.Dispose();
			incompleteBodyDisplays.Clear();
			renderListsIncomplete.Clear();
			sceneBox = Box.Empty;
		}

		/// <summary>
		/// Disposes the designer container; the device is torn down in Scene_Disposed, through the
		/// Disposed event.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the container that Dispose releases and sets font-based auto-scaling.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
		}
    }
}
