/*
 * Extends GraphicsScene with three jobs: hooks that draw special results, a facade over the host
 * window, and analysis UV grids. Each special-results hook saves the device state, ends the scene,
 * hands the drawing to GraphicsSceneContext.SpecialResultsProxy, then begins the scene again and
 * restores the state. The host members forward size, focus, capture, cursor and coordinate calls
 * to the WinForms Host or, when wpfInterop is set, to wpfImage. ComputeUVGrid turns a face's
 * evaluated point grid into paired line vertices in an AnalysisGridFaceDrawInfo and journals its
 * size. DrawAnalysisGrid dims the scene and then draws those faces either shaded or as wires.
 */
using DxWrapper;
using Microsoft.Win32;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Shapes;
using Image = System.Drawing.Image;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// Draws opaque and then transparent special-result bodies into the current render target,
		/// depending on which flags are set. The loop ends in break, so its body runs at most once
		/// and only when drawSpecialResults is true.
		/// </summary>
		private void SpecialResultsDrawBodies(Texture aoMap)
		{
			while (drawSpecialResults)
			{
				// The target and states are read before EndScene so they can be put back once
				// BeginScene has reopened the scene.
				Surface renderTarget = Gx.Device.RenderTarget;
				int renderState = Gx.Device.RenderState;
				int blendState = Gx.Device.BlendState;
				int depthState = Gx.Device.DepthState;
				Gx.Device.EndScene();
				ISpecialResultsProxy specialResultsProxy = GraphicsSceneContext.SpecialResultsProxy;
				if (drawSpecialResultsOpaque)
				{
					specialResultsProxy.DrawOpaqueBodiesToColor(renderTarget, mainDepthBuffer, aoMap);
				}
				if (drawSpecialResultsTransparent)
				{
					specialResultsProxy.DrawTransparentBodiesToColor(renderTarget, mainDepthBuffer);
				}
				// BeginScene is called before the target, viewport and states are reapplied.
				Gx.Device.BeginScene(viewRect.Width, viewRect.Height, zoom);
				Gx.Device.SetRenderTarget(0, renderTarget);
				Gx.Device.Viewport = viewPort;
				Gx.Device.SetDepthState(depthState);
				Gx.Device.SetRenderState(renderState);
				Gx.Device.SetBlendState(blendState);
				break;
			}
		}

		private void SpecialResultsDrawComposite(Surface colorBuffer)
		{
			while (drawSpecialResults)
			{
				Surface renderTarget = Gx.Device.RenderTarget;
				int renderState = Gx.Device.RenderState;
				int blendState = Gx.Device.BlendState;
				int depthState = Gx.Device.DepthState;
				// SetDepthBuffer returns the depth buffer it replaced, and that value is put back
				// after the proxy has drawn.
				OblaLio.DepthBuffer overrideDepthBufferValueNoRestore = SetDepthBuffer(DepthBuffer.None);
				Gx.Device.EndScene();
				GraphicsSceneContext.SpecialResultsProxy.OnPaintComposite(colorBuffer, mainDepthBuffer);
				Gx.Device.BeginScene(viewRect.Width, viewRect.Height, zoom);
				Gx.Device.SetRenderTarget(0, renderTarget);
				Gx.Device.Viewport = viewPort;
				SetDepthBuffer(overrideDepthBufferValueNoRestore);
				Gx.Device.SetDepthState(depthState);
				Gx.Device.SetRenderState(renderState);
				Gx.Device.SetBlendState(blendState);
				break;
			}
		}

		private void SpecialResultsDrawUI()
		{
			while (drawSpecialResults)
			{
				Surface renderTarget = Gx.Device.RenderTarget;
				int renderState = Gx.Device.RenderState;
				int blendState = Gx.Device.BlendState;
				int depthState = Gx.Device.DepthState;
				OblaLio.DepthBuffer overrideDepthBufferValueNoRestore = SetDepthBuffer(DepthBuffer.None);
				Gx.Device.EndScene();
				GraphicsSceneContext.SpecialResultsProxy.OnDrawUI(deviceSurface, mainDepthBuffer);
				Gx.Device.BeginScene(viewRect.Width, viewRect.Height, zoom);
				Gx.Device.SetRenderTarget(0, renderTarget);
				Gx.Device.Viewport = viewPort;
				SetDepthBuffer(overrideDepthBufferValueNoRestore);
				Gx.Device.SetDepthState(depthState);
				Gx.Device.SetRenderState(renderState);
				Gx.Device.SetBlendState(blendState);
				break;
			}
		}

		/// <summary>
		/// Draws two screen-aligned textured quads, one at the physics minimum and one at the
		/// maximum. Nothing is drawn unless both the marker texture and the host's
		/// PhysicsMinMaxInternal exist. The loop runs exactly once because it ends in break.
		/// </summary>
		private void SpecialResultsShowPhysicsMinMaxMarkers()
		{
			while (true)
			{
				Texture physicsMinMaxMarkers = GraphicsSceneContext.physicsMinMaxMarkers;
				PhysicsMinMax physicsMinMaxInternal = hostWindow.PhysicsMinMaxInternal;
				if ((object)physicsMinMaxMarkers != null && physicsMinMaxInternal != null)
				{
					GraphicsBufferPositionTextured dynamicPositionTextured = Gx.Device.DynamicPositionTextured;
					Gx.Device.DynamicSmall.Lock(12, dynamicPositionTextured);
					double markerHalfHeight = physicsMinMaxMarkers.Height / 2;
					OblaLio.Geometry.Matrix projectionInverse = ProjectionInverse;
					// The inverse projection's X and Y directions span the screen plane, so the
					// quads built on them face the viewer.
					Direction dirX = projectionInverse.DirX;
					Direction dirY = projectionInverse.DirY;
					// Half a quad side is the world size of a pixel at the point, times half the
					// texture height, halved again, times DpiScale. The full side therefore covers
					// half the texture height in pixels: a 32-pixel-high texture gives 16 pixels,
					// or 32 pixels at DpiScale 2.
					double halfSide = GetPixelSize(physicsMinMaxInternal.Min) * markerHalfHeight / 2.0 * DpiScale;
					Point3D pt = physicsMinMaxInternal.Min - dirX * halfSide;
					Point3D pt2 = pt + dirY * halfSide;
					Point3D pt3 = pt - dirY * halfSide;
					Point3D pt4 = physicsMinMaxInternal.Min + dirX * halfSide;
					Point3D pt5 = pt4 - dirY * halfSide;
					Point3D pt6 = pt4 + dirY * halfSide;
					double x = 0.0;
					double x2 = 0.5;
					double y = 0.0;
					double y2 = 1.0;
					// Each quad is two triangles, top-left, bottom-left and bottom-right, then
					// bottom-right, top-right and top-left. The minimum marker samples the left
					// half of the texture (u 0 to 0.5) and v runs from 0 at +dirY to 1 at -dirY.
					dynamicPositionTextured[0] = new CustomVertex.PositionTextured(pt2, x, y);
					dynamicPositionTextured[1] = new CustomVertex.PositionTextured(pt3, x, y2);
					dynamicPositionTextured[2] = new CustomVertex.PositionTextured(pt5, x2, y2);
					dynamicPositionTextured[3] = new CustomVertex.PositionTextured(pt5, x2, y2);
					dynamicPositionTextured[4] = new CustomVertex.PositionTextured(pt6, x2, y);
					dynamicPositionTextured[5] = new CustomVertex.PositionTextured(pt2, x, y);
					halfSide = GetPixelSize(physicsMinMaxInternal.Max) * markerHalfHeight / 2.0 * DpiScale;
					Point3D pt7 = physicsMinMaxInternal.Max - dirX * halfSide;
					pt2 = pt7 + dirY * halfSide;
					pt3 = pt7 - dirY * halfSide;
					Point3D pt8 = physicsMinMaxInternal.Max + dirX * halfSide;
					pt5 = pt8 - dirY * halfSide;
					pt6 = pt8 + dirY * halfSide;
					// The maximum marker uses the right half of the texture (u 0.5 to 1).
					x = 0.5;
					x2 = 1.0;
					dynamicPositionTextured[6] = new CustomVertex.PositionTextured(pt2, x, y);
					dynamicPositionTextured[7] = new CustomVertex.PositionTextured(pt3, x, y2);
					dynamicPositionTextured[8] = new CustomVertex.PositionTextured(pt5, x2, y2);
					dynamicPositionTextured[9] = new CustomVertex.PositionTextured(pt5, x2, y2);
					dynamicPositionTextured[10] = new CustomVertex.PositionTextured(pt6, x2, y);
					dynamicPositionTextured[11] = new CustomVertex.PositionTextured(pt2, x, y);
					Gx.Device.DynamicSmall.Unlock();
					// Each Set call returns the previous state, which is restored after drawing so
					// later passes are unaffected.
					int depthState = Gx.Device.SetDepthState(Device.DepthState0);
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int samplerState = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFlA1);
					Gx.Device.SetAlphaScale(1f);
					EffectHandle program = Gx.Device.SetProgram(Device.ShaderRefImage);
					Texture texture = Gx.Device.SetTexture(0, physicsMinMaxMarkers);
					Gx.Device.BeginProgram();
					Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionTextured.StrideSize);
					Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, 12);
					Gx.Device.EndProgram();
					Gx.Device.SetTexture(0, texture);
					Gx.Device.SetProgram(program);
					Gx.Device.SetSamplerState(0, samplerState);
					Gx.Device.SetDepthState(depthState);
					Gx.Device.SetBlendState(blendState);
				}
				break;
			}
		}

		/// <summary>
		/// Draws opaque special-result bodies into the first hit-test surface with the hit-test
		/// depth buffer, not into the colour target. Unlike the colour passes, it saves and
		/// reapplies only the depth, render and blend states.
		/// </summary>
		private void SpecialResultsDrawOpaqueBodiesToGeometry()
		{
			while (drawSpecialResults)
			{
				int renderState = Gx.Device.RenderState;
				int blendState = Gx.Device.BlendState;
				int depthState = Gx.Device.DepthState;
				Gx.Device.EndScene();
				Surface renderTarget = nearTestSurface[0];
				GraphicsSceneContext.SpecialResultsProxy.DrawOpaqueBodiesToGeometry(renderTarget, hitTestZBuffer);
				Gx.Device.BeginScene(viewRect.Width, viewRect.Height, zoom);
				Gx.Device.SetDepthState(depthState);
				Gx.Device.SetRenderState(renderState);
				Gx.Device.SetBlendState(blendState);
				break;
			}
		}

		private void SpecialResultsDrawOpaqueBodiesToColor()
		{
			while (drawSpecialResults)
			{
				Surface renderTarget = Gx.Device.RenderTarget;
				int renderState = Gx.Device.RenderState;
				int blendState = Gx.Device.BlendState;
				int depthState = Gx.Device.DepthState;
				Gx.Device.EndScene();
				// The ambient occlusion texture is passed only while occShading is on; otherwise
				// the proxy receives null.
				Texture aoMap = (occShading ? etcTexture : null);
				GraphicsSceneContext.SpecialResultsProxy.DrawOpaqueBodiesToColor(renderTarget, mainDepthBuffer, aoMap);
				Gx.Device.BeginScene(viewRect.Width, viewRect.Height, zoom);
				Gx.Device.SetRenderTarget(0, renderTarget);
				Gx.Device.Viewport = viewPort;
				Gx.Device.SetDepthState(depthState);
				Gx.Device.SetRenderState(renderState);
				Gx.Device.SetBlendState(blendState);
				break;
			}
		}

		/// <summary>
		/// Same pattern as the other colour passes. The depth buffer is set to None while the proxy
		/// draws transparent bodies and is restored afterwards.
		/// </summary>
		private void SpecialResultsDrawTransparentBodiesToColor()
		{
			while (drawSpecialResults)
			{
				Surface renderTarget = Gx.Device.RenderTarget;
				int renderState = Gx.Device.RenderState;
				int blendState = Gx.Device.BlendState;
				int depthState = Gx.Device.DepthState;
				OblaLio.DepthBuffer overrideDepthBufferValueNoRestore = SetDepthBuffer(DepthBuffer.None);
				Gx.Device.EndScene();
				GraphicsSceneContext.SpecialResultsProxy.DrawTransparentBodiesToColor(renderTarget, mainDepthBuffer);
				Gx.Device.BeginScene(viewRect.Width, viewRect.Height, zoom);
				Gx.Device.SetRenderTarget(0, renderTarget);
				Gx.Device.Viewport = viewPort;
				SetDepthBuffer(overrideDepthBufferValueNoRestore);
				Gx.Device.SetDepthState(depthState);
				Gx.Device.SetRenderState(renderState);
				Gx.Device.SetBlendState(blendState);
				break;
			}
		}

		/// <summary>
		/// Setting a host caches its width, height, client size and rectangle; the size properties
		/// below return these cached values. It also subscribes to the host's size and mouse
		/// events. Setting null unsubscribes from the current host and clears it.
		/// </summary>
		public IGraphicsSceneHost Host
		{
			get
			{
				return host;
			}
			internal set
			{
				if (value == null)
				{
					host.SizeChanged -= HostSizeChanged;
					host.MouseDown -= HostMouseDown;
					host.MouseUp -= HostMouseUp;
					host = null;
					return;
				}
				host = value;
				sceneWidth = host.Width;
				sceneHeight = Host.Height;
				clientSize = new System.Drawing.Size(sceneWidth, sceneHeight);
				clientRectangle = new System.Drawing.Rectangle(0, 0, sceneWidth, sceneHeight);
				host.SizeChanged += HostSizeChanged;
				host.MouseDown += HostMouseDown;
				host.MouseUp += HostMouseUp;
			}
		}

		public event EventHandler SizeChanged;

		/// <summary>
		/// Re-raises the host event with the scene as sender, so subscribers see the scene rather
		/// than the host control.
		/// </summary>
		private void HostSizeChanged(object sender, EventArgs e)
		{
			SizeChanged?.Invoke(this, e);
		}

		public event MouseEventHandler MouseDown;

		private void HostMouseDown(object sender, MouseEventArgs e)
		{
			MouseDown?.Invoke(this, e);
		}

		public event MouseEventHandler MouseUp;

		private void HostMouseUp(object sender, MouseEventArgs e)
		{
			MouseUp?.Invoke(this, e);
		}

		public bool IsDisposed { get; private set; }

		public event EventHandler Disposed;

		/// <summary>
		/// IsDisposed makes repeat calls do nothing, so Disposed fires at most once. Detach runs
		/// only under WPF interop.
		/// </summary>
		public void Dispose()
		{
			if (!IsDisposed)
			{
				if (wpfInterop)
				{
					Detach();
				}
				IsDisposed = true;
				Disposed?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool Disposing => Host.Disposing;

		/// <summary>
		/// Returns the width cached when Host was set. The size follows the host, so every setter
		/// in this group throws NotSupportedException.
		/// </summary>
		public int Width
		{
			get
			{
				_ = ApplicationHelper.Instance.IsDisco;
				return sceneWidth;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public int Height
		{
			get
			{
				_ = ApplicationHelper.Instance.IsDisco;
				return sceneHeight;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public System.Drawing.Size ClientSize
		{
			get
			{
				_ = ApplicationHelper.Instance.IsDisco;
				return clientSize;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Size and ClientSize both return the same cached client size.
		/// </summary>
		public System.Drawing.Size Size
		{
			get
			{
				_ = ApplicationHelper.Instance.IsDisco;
				return clientSize;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public System.Drawing.Rectangle ClientRectangle
		{
			get
			{
				_ = ApplicationHelper.Instance.IsDisco;
				return clientRectangle;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Under WPF interop the scene has no window of its own, so the image's top parent window
		/// handle is returned.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				if (!wpfInterop)
				{
					return Host.Handle;
				}
				return wpfImage.GetTopParent();
			}
		}

		internal IntPtr InternalHandle => Host.CachedHandle;

		public Control Parent => Host.Parent;

		internal bool InvokeRequired => Host.InvokeRequired;

		public bool Focused
		{
			get
			{
				if (!wpfInterop)
				{
					return Host.Focused;
				}
				return wpfImage.IsFocused;
			}
		}

		/// <summary>
		/// In Disco mode visibility is kept in a local flag and reported true only when WPF interop
		/// is also active. Otherwise it is read from and written to the host.
		/// </summary>
		public bool Visible
		{
			get
			{
				if (ApplicationHelper.Instance.IsDisco)
				{
					return visible && wpfInterop;
				}
				return Host.Visible;
			}
			set
			{
				if (ApplicationHelper.Instance.IsDisco)
				{
					visible = value;
					return;
				}
				Host.Visible = value;
			}
		}

		public System.Drawing.Point Location
		{
			get
			{
				return Host.Location;
			}
			set
			{
				Host.Location = value;
			}
		}

		public ImeMode ImeMode
		{
			get
			{
				return Host.ImeMode;
			}
			set
			{
				Host.ImeMode = value;
			}
		}

		public ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return Host.ContextMenuStrip;
			}
			set
			{
				Host.ContextMenuStrip = value;
			}
		}

		public string Name
		{
			get
			{
				return Host.Name;
			}
			set
			{
				Host.Name = value;
			}
		}

		public string Text
		{
			get
			{
				return Host.Text;
			}
			set
			{
				Host.Text = value;
			}
		}

		public void Focus()
		{
			if (wpfInterop)
			{
				wpfImage.Focus();
				return;
			}
			Host.Focus();
		}

		public bool Capture
		{
			get
			{
				if (wpfInterop)
				{
					return wpfImage.Capture;
				}
				return Host.Capture;
			}
			set
			{
				if (wpfInterop)
				{
					wpfImage.Capture = value;
					return;
				}
				Host.Capture = value;
			}
		}

		/// <summary>
		/// Under WPF interop the cursor is only stored in a field; the host's cursor is left
		/// untouched.
		/// </summary>
		public System.Windows.Forms.Cursor Cursor
		{
			get
			{
				if (!wpfInterop)
				{
					return Host.Cursor;
				}
				return cursor;
			}
			set
			{
				if (wpfInterop)
				{
					cursor = value;
					return;
				}
				Host.Cursor = value;
			}
		}

		/// <summary>
		/// Without WPF interop, the top parent is found from the host handle through the native
		/// helper.
		/// </summary>
		public IntPtr GetTopParent()
		{
			if (wpfInterop)
			{
				return wpfImage.GetTopParent();
			}
			return OblaLio.Win32.UnsafeNativeMethods.GetTopParent(Handle);
		}

		public void Invalidate(System.Drawing.Rectangle rect)
		{
			if (wpfInterop)
			{
				wpfImage.Invalidate();
				return;
			}
			Host.Invalidate(rect);
		}

		public void Refresh()
		{
			if (wpfInterop)
			{
				wpfImage.Refresh();
				return;
			}
			Host.Refresh();
		}

		/// <summary>
		/// In WPF mode an update only invalidates the image, so it repaints later rather than at
		/// once.
		/// </summary>
		public void Update()
		{
			if (wpfInterop)
			{
				wpfImage.Invalidate();
				return;
			}
			Host.Update();
		}

		/// <summary>
		/// The coordinate conversions choose by whether wpfImage exists rather than by the
		/// wpfInterop flag.
		/// </summary>
		public System.Drawing.Point PointToClient(System.Drawing.Point point)
		{
			if ((object)wpfImage != null)
			{
				return wpfImage.PointToClient(point);
			}
			return Host.PointToClient(point);
		}

		public System.Drawing.Point PointToScreen(System.Drawing.Point point)
		{
			if ((object)wpfImage != null)
			{
				return wpfImage.PointToScreen(point);
			}
			return Host.PointToScreen(point);
		}

		public System.Drawing.Rectangle RectangleToScreen(System.Drawing.Rectangle rect)
		{
			if ((object)wpfImage != null)
			{
				return wpfImage.RectangleToScreen(rect);
			}
			return Host.RectangleToScreen(rect);
		}

		/// <summary>
		/// Calls are always marshalled through the host control, even under WPF interop.
		/// </summary>
		public IAsyncResult BeginInvoke(Delegate method)
		{
			return Host.BeginInvoke(method);
		}

		public IAsyncResult BeginInvoke(Delegate method, params object[] args)
		{
			return Host.BeginInvoke(method, args);
		}

		/// <summary>
		/// Builds the grid lines for one face under a wait cursor. It fills rendering with on and
		/// off segment lists for both directions, records the grid size in the journal and clears
		/// pending. It returns false and clears rendering when no points can be evaluated.
		/// </summary>
		public bool ComputeUVGrid(IDesignFace face, AnalysisGridFaceDrawInfo rendering)
		{
			using (new SetWaitCursor(true))
			{
				IFace modelerFace = face.ModelerFace;
				// The grid step aims at 20 screen pixels but is never finer than a twentieth of
				// the square root of the face area. For example, area 100 gives a minimum of 0.5;
				// with PixelSize 0.01 the pixel-based step is 0.2, so 0.5 is used.
				double minimumStep = Math.Sqrt(modelerFace.Area) / 20.0;
				rendering.uvGridPixelSize = PixelSize;
				rendering.uvGridStep = rendering.uvGridPixelSize * 20.0;
				if (rendering.uvGridStep < minimumStep)
				{
					rendering.uvGridStep = minimumStep;
				}
				bool uClosed;
				bool vClosed;
				IList<IList<OblaLio.Collections.Pair<Point3D, bool>>> points;
				if (FaceHelper.GetEvaluatedPoints(modelerFace, rendering.uvGridStep, SurfaceHelper.CurveInGridRank.shortest, out uClosed, out vClosed, out points) <= 0)
				{
					rendering.Clear();
					return false;
				}
				// The first pass only counts segments so that each array can be allocated at its
				// exact size, with two vertices per segment.
				int uCount = points.Count;
				int vCount = points[0].Count;
				int uLinesOnCount = 0;
				int vLinesOnCount = 0;
				int uLinesOffCount = 0;
				int vLinesOffCount = 0;
				for (int u = 0; u < uCount; u++)
				{
					for (int v = 0; v < vCount; v++)
					{
						// The last index wraps to 0 in a closed direction; -1 marks that no
						// segment leaves it.
						int nextU = u < uCount - 1 ? u + 1 : (uClosed ? 0 : -1);
						int nextV = v < vCount - 1 ? v + 1 : (vClosed ? 0 : -1);
						bool isOn = points[u][v].Second;
						// Segments along v are taken only on interior u rows unless u is closed.
						// With five open rows, rows 1 to 3 get them and the boundary rows 0 and 4
						// do not.
						if (nextV >= 0 && (uClosed || (u > 0 && u < uCount - 1)))
						{
							// A segment counts as on only when the flag of both its end points is
							// true; otherwise it goes to the off list.
							if (isOn && points[u][nextV].Second)
							{
								vLinesOnCount++;
							}
							else
							{
								vLinesOffCount++;
							}
						}
						if (nextU >= 0 && (vClosed || (v > 0 && v < vCount - 1)))
						{
							if (isOn && points[nextU][v].Second)
							{
								uLinesOnCount++;
							}
							else
							{
								uLinesOffCount++;
							}
						}
					}
				}
				// An array is allocated only when its count is above zero.
				if (uLinesOnCount > 0)
				{
					rendering.uLinesOn = new DxWrapper.Vector3[uLinesOnCount * 2];
				}
				if (vLinesOnCount > 0)
				{
					rendering.vLinesOn = new DxWrapper.Vector3[vLinesOnCount * 2];
				}
				if (uLinesOffCount > 0)
				{
					rendering.uLinesOff = new DxWrapper.Vector3[uLinesOffCount * 2];
				}
				if (vLinesOffCount > 0)
				{
					rendering.vLinesOff = new DxWrapper.Vector3[vLinesOffCount * 2];
				}
				int uLinesOnIndex = 0;
				int vLinesOnIndex = 0;
				int uLinesOffIndex = 0;
				int vLinesOffIndex = 0;
				// This pass must use exactly the same conditions as the counting pass; any
				// difference would overrun an array or leave it partly unfilled.
				for (int u = 0; u < uCount; u++)
				{
					for (int v = 0; v < vCount; v++)
					{
						int nextU = u < uCount - 1 ? u + 1 : (uClosed ? 0 : -1);
						int nextV = v < vCount - 1 ? v + 1 : (vClosed ? 0 : -1);
						bool isOn = points[u][v].Second;
						if (nextV >= 0 && (uClosed || (u > 0 && u < uCount - 1)))
						{
							DxWrapper.Vector3 start = new DxWrapper.Vector3(points[u][v].First);
							DxWrapper.Vector3 end = new DxWrapper.Vector3(points[u][nextV].First);
							if (isOn && points[u][nextV].Second)
							{
								rendering.vLinesOn[vLinesOnIndex++] = start;
								rendering.vLinesOn[vLinesOnIndex++] = end;
							}
							else
							{
								rendering.vLinesOff[vLinesOffIndex++] = start;
								rendering.vLinesOff[vLinesOffIndex++] = end;
							}
						}
						if (nextU >= 0 && (vClosed || (v > 0 && v < vCount - 1)))
						{
							DxWrapper.Vector3 start = new DxWrapper.Vector3(points[u][v].First);
							DxWrapper.Vector3 end = new DxWrapper.Vector3(points[nextU][v].First);
							if (isOn && points[nextU][v].Second)
							{
								rendering.uLinesOn[uLinesOnIndex++] = start;
								rendering.uLinesOn[uLinesOnIndex++] = end;
							}
							else
							{
								rendering.uLinesOff[uLinesOffIndex++] = start;
								rendering.uLinesOff[uLinesOffIndex++] = end;
							}
						}
					}
				}
				rendering.uCount = uCount;
				rendering.vCount = vCount;
				// The grid size is journaled before pending is cleared and true is returned.
				RecordUVGridInfo(rendering);
				rendering.pending = false;
				return true;
			}
		}

		/// <summary>
		/// Writes a validation entry carrying scene id, grid id and the u and v counts, between
		/// InvokeDelay start and end markers. JournalValidateClass points at this scene only while
		/// the entry is built. The finally block restores it and writes the end marker even if
		/// building fails.
		/// </summary>
		private void RecordUVGridInfo(AnalysisGridFaceDrawInfo rendering)
		{
			JournalManager.Instance.WriteToJournal(ShortCutJournalLines.InvokeDelay + "=1 // InvokeDelay Start", (Func<string>)null);
			object previousValidateClass = JournalManager.Instance.JournalValidateClass;
			try
			{
				JournalManager.Instance.JournalValidateClass = this;
				string journalText = JournalManager.Instance.BuildJournalValidateHeader(this.GetType().Name);
				journalText = JournalManager.BuildJournalValidateContents(this, journalText, "ValidateUVGridInfo", false, new object[] { SceneId, rendering.id, rendering.uCount, rendering.vCount });
				JournalManager.Instance.WriteToJournal(journalText, (Func<string>)null);
			}
			finally
			{
				JournalManager.Instance.JournalValidateClass = previousValidateClass;
				JournalManager.Instance.WriteToJournal(ShortCutJournalLines.InvokeDelay + "=0 // InvokeDelay End", (Func<string>)null);
			}
		}

		/// <summary>
		/// Its name and four parameters match the entry that RecordUVGridInfo writes; it only wraps
		/// the values in a JournalUVGridInfo.
		/// </summary>
		public JournalUVGridInfo ValidateUVGridInfo(uint sceneId, uint id, int uCount, int vCount)
		{
			return new JournalUVGridInfo(sceneId, id, uCount, vCount);
		}

		/// <summary>
		/// Dims the scene at level 100 unless it is already dimmed, then draws shaded grids or wire
		/// grids according to the options.
		/// </summary>
		public void DrawAnalysisGrid(Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> faces, IAnalysisGridOptions options)
		{
			if (!isSceneDimmed)
			{
				DimScene(100);
			}
			if (options.ShowFaceGridAs == AnalysisGridShowFaceGridAs.Shading)
			{
				DrawAnalysisShadingGrid(faces, options);
				return;
			}
			DrawAnalysisWireGrid(faces, options);
		}

		/// <summary>
		/// Draws the selected faces of each body with the UV grid shader. Texture scale goes into X
		/// and Y, and Z is 1 for the checker style and stays 0 otherwise. The blend, depth and
		/// program states are restored at the end.
		/// </summary>
		public void DrawAnalysisShadingGrid(Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> faces, IAnalysisGridOptions options)
		{
			int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			int depthState = Gx.Device.SetDepthState(Device.DepthState2);
			float textureScale = (float)options.FaceGridShadingTextureScale;
			IHasVisualOverride visualOverrides = VisualOverrides;
			EffectHandle program = Gx.Device.SetProgram(Device.ShaderUVGrid);
			UVGridInfo gridInfo = default(UVGridInfo);
			gridInfo.ScaleStyle.X = textureScale;
			gridInfo.ScaleStyle.Y = textureScale;
			if (options.ShowFaceGridShadingAs == AnalysisGridShowFaceGridShadingAs.Checker)
			{
				gridInfo.ScaleStyle.Z = 1f;
			}
			Gx.Device.SetUVGridInfo(gridInfo);
			foreach (KeyValuePair<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> entry in faces)
			{
				// Display data belongs to the master body, so occurrences are resolved to it, and
				// bodies without a display are skipped.
				IDesignBody masterBody = Occurrence.GetMaster<IDesignBody>(entry.Key);
				IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(masterBody);
				if (bodyDisplay == null)
				{
					continue;
				}
				bodyDisplay.EnsureGraphics();
				bool transformPushed = false;
				INominalBodyOcc bodyOcc = entry.Key as INominalBodyOcc;
				// An occurrence transform other than identity and a pending display transform are
				// both added on top of one pushed transform. The transform is popped only if it
				// was pushed.
				if (bodyOcc != null && !((ITransformOcc)bodyOcc).TransformFromMaster.IsIdentity)
				{
					transformPushed = true;
					PushTransform();
					AddTransform(((ITransformOcc)bodyOcc).TransformFromMaster);
				}
				if (bodyDisplay.IsTransformPending)
				{
					if (!transformPushed)
					{
						PushTransform();
					}
					AddTransform(bodyDisplay.PendingTransform);
					transformPushed = true;
				}
				OverlayAppearance overlayAppearance = HostWindow.GetOverlayAppearance(masterBody);
				System.Drawing.Color gridColor;
				if (options.IsDefaultGridColor)
				{
					gridColor = OverlayAppearanceExt.ResolveColor(overlayAppearance, AppearanceHelper.GetColor((IHasColor)masterBody, visualOverrides));
					// The default grid colour contrasts with the body colour. The ARGB value is
					// inverted and its hue turned by 180, and lightness above 0.45 drops to 0.25.
					// For a pure red body the inverse is cyan, whose lightness 0.5 falls to 0.25.
					// Inverting also flips alpha, so the original alpha is put back.
					ColorHls contrastColor = (ColorHls)System.Drawing.Color.FromArgb(~gridColor.ToArgb());
					contrastColor.Hue += 180f;
					if (contrastColor.Light > 0.45f)
					{
						contrastColor.Light = 0.25f;
					}
					gridColor = System.Drawing.Color.FromArgb(gridColor.A, (System.Drawing.Color)contrastColor);
				}
				else
				{
					gridColor = options.GridColor;
				}
				DxWrapper.Material emptyMaterial = DxWrapper.Material.Empty;
				SetBodyMaterial(gridColor, FinishStyle.Flat, 255);
				Gx.Device.SetMaterial(emptyMaterial, material);
				Gx.Device.BeginProgram();
				// The faces are drawn twice, culling one winding and then the other, so faces on
				// both sides are drawn.
				int renderState = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
				bodyDisplay.DrawFaces(entry.Value.Keys);
				Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
				bodyDisplay.DrawFaces(entry.Value.Keys);
				Gx.Device.EndProgram();
				Gx.Device.SetRenderState(renderState);
				if (transformPushed)
				{
					PopTransform();
				}
			}
			Gx.Device.SetProgram(program);
			Gx.Device.SetDepthState(depthState);
			Gx.Device.SetBlendState(blendState);
		}
	}
}
