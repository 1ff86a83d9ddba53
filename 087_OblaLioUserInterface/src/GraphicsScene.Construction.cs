/*
 * Sets up a graphics scene and keeps its window messages, redraw requests and device resources in
 * step. The constructor wires the host, starting projection, camera, timers and zoom-legend
 * margins, and registers a Disposed handler that releases device resources, leaves
 * GraphicsSceneContext and disposes the timers. Initialize runs after construction: it adds the
 * scene to GraphicsSceneContext and applies an optional projection. WndProc first offers each
 * message to the embedded-window filters, then handles focus, paint and erase-background messages
 * before handing the rest to the host. UpdateScene turns redraw requests into dirty flags and a
 * Refresh or Invalidate, while UpdateGxResources sizes the device and builds render targets before
 * drawing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Win32;
using Gx = DxWrapper.Gx;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		bool allowDragDrop = true;
		internal int updateScreenPhysicsConditions = -1;
		bool updateSizeLegend = true;
		SnapZoomLegend snapSizeLegend = SnapZoomLegend.Right | SnapZoomLegend.Bottom;
		bool paintSelectClearDepth = true;
		System.Windows.Forms.Cursor cursor = Cursors.Default;
		ClickCountInfo clickCountInfo = ClickCountInfo.Empty;
		/// <summary>
		/// Both touch ids start at -1, and points holds two entries, one for each cursor slot.
		/// </summary>
		int cursor0touchId = -1;
		int cursor1touchId = -1;
		TouchInput[] points = new TouchInput[2];
		long downTime = -1;

		protected List<TouchInput> touchesDown = new List<TouchInput>();
		protected List<TouchInput> touchesUp = new List<TouchInput>();
		protected List<TouchInput> touchesButton = new List<TouchInput>();

		int timerHoldTickToSkip = 15;

		/// <summary>
		/// Starts at (int.MaxValue, int.MaxValue), a point no real mouse position will equal, so
		/// the first comparison with it sees a change.
		/// </summary>
		Point lastMouseLocation = new Point(int.MaxValue, int.MaxValue);

		float refImageTransparency = 1.0f;
		Color rubberBandColor = Color.Black;
		ColorValue lastBodyColor = ColorValue.Empty;

		ColorValue lastEdgeColor = ColorValue.Empty;
		int occludedEdgeAlpha = 96;

		/// <summary>
		/// All six clip-plane arrays hold eleven entries.
		/// </summary>
		Color[] shaderClipPlaneColor = new Color[11];
		DxWrapper.ClipPlane[] shaderClipPlane = new DxWrapper.ClipPlane[11];
		DxWrapper.ClipPlane[] shaderClipPlaneB = new DxWrapper.ClipPlane[11];
		DxWrapper.ClipPlane[] shaderClipPlane2 = new DxWrapper.ClipPlane[11];
		DxWrapper.ClipPlane[] shaderClipPlane3 = new DxWrapper.ClipPlane[11];
		DxWrapper.ClipPlane[] shaderEmptyClipPlanes = new DxWrapper.ClipPlane[11];
		bool shiftBias = true;

		bool drawEdges = true;
		int bodyAlpha = 255;
		int lwBodyAlpha = 100;

		/// <summary>
		/// Both dimView and showFullBody come from user settings at construction; showFullBody is
		/// the inverse of ClipSceneWithGrid.
		/// </summary>
		bool dimView = UserSettings.Default.DimSceneUnderGrid;
		int dimViewLevel = 150;

		float periscopeRadius = 100;

		bool drawFullBody = true;

		string backGroundEnvironment = string.Empty;

		bool showFullBody = !UserSettings.Default.ClipSceneWithGrid;
		bool showGrid = true;
		bool showHeavyGrid = true;
		bool showGridOrigin = true;
		protected int backgroundAlpha = 255;

		protected internal float backgroundFillColorBrightness = 1.0f;

		bool updateZoomLegend = true;

		bool updateFitZoom = true;

		protected bool showExtraGrid = true;

		int[] finishStyleData = { 51, 0, 20, 51, 100 };

		internal int drawSelectionPass = -1;

		protected double worldScale = 1.0f;
		internal double zoom = 1.0f;
		double zoomOld = -1.0f;
		internal double zoomFit = -1;
		Vector cameraUp = new Vector(0, 1, 0);
		/// <summary>
		/// Saved world transforms and their inverses are kept in 64-entry arrays, in both
		/// Transform4 and Matrix4 form.
		/// </summary>
		DxWrapper.Transform4[] savedTransformWorld = new DxWrapper.Transform4[64];
		DxWrapper.Transform4[] savedTransformWorldInverse = new DxWrapper.Transform4[64];
		DxWrapper.Matrix4[] savedTransformWorldDx = new DxWrapper.Matrix4[64];
		DxWrapper.Matrix4[] savedTransformWorldInverseDx = new DxWrapper.Matrix4[64];

		DateTime mouseDownTime = DateTime.MinValue;
		DateTime mouseTime = DateTime.MinValue;

		Matrix prePlaneProjection = Matrix.Identity;

		protected Box graphicsBox = new Box(Point3D.Origin);
		readonly List<Matrix> projectionHistory = new List<Matrix>();
		/// <summary>
		/// Starts at -1, before the first entry of the empty history list.
		/// </summary>
		int projectionHistoryIndex = -1;

		/// <summary>
		/// The redraw flags start true so the first paint draws every layer; UpdateScene sets them
		/// again later.
		/// </summary>
		bool redrawAll = true;
		bool redrawEtc = true;
		bool redrawMsc = true;

		internal bool updateGxResources = true;
		BoxUV sectionExtent = BoxUV.Empty;
		readonly bool showOffGridSnapCursor = true;

		PrintOrientation printOrientation = PrintOrientation.Unknown;
		Point3D maskOffset = Point3D.Origin;
		bool flyThroughUseClosePoint = true;

		protected GraphicsScene(IGraphicsSceneHost host, int index, IHostWindow hostWindow)
		{
			Host = host;
			// The host gets its back reference to the scene before any other setup runs.
			Host.Scene = this;
			// SceneId comes from a static counter that is incremented on each construction,
			// whereas SceneIndex is supplied by the caller and feeds PersistentId.
			SceneId = sceneCount++;
			SceneIndex = index;
			this.hostWindow = hostWindow;
			// The host window's trimetric projection becomes both the current and the world
			// projection, and its inverse is cached; NormalizeViewSize and SetCamera below run
			// after this assignment.
			projection = worldProjection = hostWindow.ViewProjection.Trimetric;
			projectionInverse = projection.Inverse;

			NormalizeViewSize(this.Width, this.Height);
			SetCamera(false, false, true);

			showReflection = UserSettings.Default.DesignBackground == SceneBackground.Environment;
			clearGradient = UserSettings.Default.DesignBackground == SceneBackground.Gradient;

			tripleClickTimer = new Timer();
			// The triple-click window follows the system double-click time, falling back to 500 ms
			// when the system reports 0.
			tripleClickTimer.Interval = SystemInformation.DoubleClickTime == 0 ? 500 : SystemInformation.DoubleClickTime;
			tripleClickTimer.Tick += tripleClickTimer_Tick;

			lightingScheme = UserSettings.Default.LightingScheme;
			delayMouseMoveTimer = new Timer();
			delayMouseMoveTimer.Interval = 30;
			delayMouseMoveTimer.Tick += delayMouseMoveTimer_Tick;

			// Session updates only flag the fit zoom for recomputation; nothing is recalculated
			// here.
			Session.Current.HandleUpdated(this, SessionUpdated);

			if (ApplicationHelper.Instance.IsDisco)
			{
				// In both branches each legend margin has a limit five units above its position,
				// for example top 15 with limit 20 here, and top 10 with limit 15 below.
				snapZoomLegendDefault = SnapZoomLegend.HorizontalQuarter | SnapZoomLegend.Left | SnapZoomLegend.Bottom;
				zoomLegendTopLimit = 20;
				zoomLegendTop = 15;
				zoomLegendLeftLimit = 70;
				zoomLegendLeft = 65;
				zoomLegendRightLimit = 70;
				zoomLegendRight = 65;
				zoomLegendBottomLimit = 40;
				zoomLegendBottom = 35;
			}
			else
			{
				snapZoomLegendDefault = SnapZoomLegend.Right | SnapZoomLegend.Bottom;
				zoomLegendTopLimit = 15;
				zoomLegendTop = 10;
				zoomLegendLeftLimit = 50;
				zoomLegendLeft = 45;
				zoomLegendRightLimit = 50;
				zoomLegendRight = 45;
				zoomLegendBottomLimit = 30;
				zoomLegendBottom = 25;
			}
			snapZoomLegend = snapZoomLegendDefault;

			AxisXColor = AxisXColorDark;
			AxisYColor = AxisYColorDark;
			AxisZColor = AxisZColorDark;

			// Device resources are released first, then the environment and the scene leave the
			// context; each timer is unhooked before it is disposed and then nulled, so a later
			// pass skips it.
			Disposed += (a, b) =>
			{
				while (true)
				{
					DeleteGxResources();
					GraphicsSceneContext.RemoveEnvironment(backGroundEnvironment);
					GraphicsSceneContext.RemoveScene(this);
					
					if (tripleClickTimer != null)
					{
						tripleClickTimer.Tick -= tripleClickTimer_Tick;
						tripleClickTimer.Dispose();
						tripleClickTimer = null;
					}

					if (mouseMoveTimer != null)
					{
						mouseMoveTimer.Tick -= MouseMoveTimer_Tick;
						mouseMoveTimer.Dispose();
						mouseMoveTimer = null;
					}

					if (delayMouseMoveTimer != null)
					{
						delayMouseMoveTimer.Tick -= delayMouseMoveTimer_Tick;
						delayMouseMoveTimer.Dispose();
						delayMouseMoveTimer = null;
					}
				
					ContextMenuStrip = null;
                    TextDrawingSetup.Reset(this);
                    return;
				}
			};

			// Reading the size may throw; any exception is swallowed and the debugOld values keep
			// their previous contents.
			try
			{
				debugOldWidth = this.Width;
				debugOldHeight = this.Height;
			}
			catch (Exception)
			{}
		}

		public PersistentId PersistentId
		{
			// Built from the host window's persistent-id version plus this scene's index.
			get { return new PersistentId(HostWindow.PersistentId.Version, SceneIndex); }
		}

		public IDocument Document
		{
			get { return HostWindow.Document; }
		}

		public virtual IHostWindow HostWindow
		{
			get { return hostWindow; }
		}

		void SessionUpdated(object sender, EventArgs args)
		{
			updateFitZoom = true;
		}

		/// <summary>
		/// Registers the scene with GraphicsSceneContext, which the Disposed handler undoes with
		/// RemoveScene, and resets sceneBox to empty. Journal and display updates run only on
		/// request, and a null projection leaves the constructor's projection in place.
		/// </summary>
		public void Initialize(Matrix projection, bool updateJournal, bool updateDisplays)
		{
			while (true)
			{
				SecondarySelectionColor = Color.Blue;
				GraphicsSceneContext.AddScene(this);
				var dpiScale = (float)DpiScale;
				// Places the coordinate-system layout at the bottom left with zero offsets, scaled
				// by the current DPI factor.
				SetCoordSysDlgLayout(dpiScale, HorizontalAlignment.Left, VerticalAlignment.Bottom, 0, 0, 0, 0, false);
				sceneBox = Box.Empty;
				if (updateJournal)
				{
					UpdateJournalActions();
				}
				if (updateDisplays)
				{
					UpdateDisplays();
				}
				ContextMenuStrip = MenuManager.Instance.GetMenu(MenuId.None);

				InitializeMultiTouch();
				this.ImeMode = ImeMode.Off;
				if (projection != null)
				{
					SetProjectionInternal(projection, false, false, true, true);
				}
				return;
			}
		}

		/// <summary>
		/// Clears every special-results drawing flag, so the next paint does not draw those
		/// results.
		/// </summary>
		public void OnException()
		{
			drawSpecialResults = false;
			drawSpecialResultsOpaque = false;
			drawSpecialResultsTransparent = false;
		}

		/// <summary>
		/// Filters added or removed while HandleEmbeddedWindowEvents is iterating wait in these
		/// lists, because the main list cannot change inside its foreach.
		/// </summary>
		readonly List<IMessageFilter> embeddedWindowMessageFiltersToRemove = new List<IMessageFilter>();
		readonly List<IMessageFilter> embeddedWindowMessageFiltersToAdd = new List<IMessageFilter>();
		/// <summary>
		/// Keeps at most one filter per runtime type: adding a second instance of a type replaces
		/// the first. During iteration the add is only queued.
		/// </summary>
		public void AddEmbeddedWindowMessageFilter(IMessageFilter messageFilter)
		{
			while (true)
			{
				if (iteratingMessageFilters)
				{
					embeddedWindowMessageFiltersToAdd.Add(messageFilter);
					return;
				}

				if (embeddedWindowMessageFilters == null)
				{
					embeddedWindowMessageFilters = new List<IMessageFilter>();
				}

				var oldFilter = embeddedWindowMessageFilters.FirstOrDefault(mf => mf.GetType() == messageFilter.GetType());
				if (oldFilter != null)
				{
					embeddedWindowMessageFilters.Remove(oldFilter);
				}
				embeddedWindowMessageFilters.Add(messageFilter);
				return;
			}
		}

		/// <summary>
		/// Removal is always deferred, even outside iteration. The filter is skipped from then on
		/// and drops out of the list at the end of the next HandleEmbeddedWindowEvents pass; with
		/// no list yet, nothing happens.
		/// </summary>
		public void RemoveEmbeddedMiniToolbarMessageFilter(IMessageFilter messageFilter)
		{
			if (embeddedWindowMessageFilters == null)
			{
				return;
			}

			embeddedWindowMessageFiltersToRemove.Add(messageFilter);
		}

		/// <summary>
		/// A reentrant call returns false at once. Otherwise the first filter that returns true
		/// stops the loop; queued removals are applied before queued additions, so a filter both
		/// removed and added again in one pass stays registered.
		/// </summary>
		bool HandleEmbeddedWindowEvents(Message m)
		{
			while (true)
			{
				if (embeddedWindowMessageFilters == null || iteratingMessageFilters)
				{
					return false;
				}
				var filtered = false;
				iteratingMessageFilters = true;
				foreach (var filter in embeddedWindowMessageFilters)
				{
					if (!embeddedWindowMessageFiltersToRemove.Contains(filter) && filter.PreFilterMessage(ref m))
					{
						filtered = true;
						break;
					}
				}
				iteratingMessageFilters = false;

				if (embeddedWindowMessageFiltersToRemove.Any())
				{
					foreach (var filterToRemove in embeddedWindowMessageFiltersToRemove)
					{
						embeddedWindowMessageFilters.Remove(filterToRemove);
					}
					embeddedWindowMessageFiltersToRemove.Clear();
				}

				if (embeddedWindowMessageFiltersToAdd.Any())
				{
					foreach (var filter in embeddedWindowMessageFiltersToAdd)
					{
						// iteratingMessageFilters is already false here, so each queued filter
						// goes straight into the list with the per-type replacement rule.
						AddEmbeddedWindowMessageFilter(filter);
					}
					embeddedWindowMessageFiltersToAdd.Clear();
				}

				if (filtered)
				{
					return true;
				}

				// Unfiltered character messages are tried as mnemonics, and a match counts as
				// handled.
				if (m.Msg == WM.CHAR && ProcessMnemonic((char)m.WParam))
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// The window message that asks for the background to be erased (Win32 WM_ERASEBKGND).
		/// </summary>
		const int WM_ERASEBKGND = 0x0014;

		public virtual void WndProc(ref Message m)
		{
			while (true)
			{
				// While the graphics device is shut, context-menu messages are dropped.
				if (graphicsDevice.IsShut && m.Msg == WM.CONTEXTMENU)
				{
					return;
				}

				// Filters get the first chance at every message; one they consume never reaches
				// the host.
				if (HandleEmbeddedWindowEvents(m))
				{
					return;
				}

				try
				{
					bool handled = false;
					switch (m.Msg)
					{
						// Focus and paint messages call AcquireACLE with the application's active
						// state but leave handled false, so the host still processes them.
						case WM.SETFOCUS:
							OnInputContextActivated(true);
							AcquireACLE(ApplicationHelper.IsOblaLioOrEquivalentActive());
							break;
						case WM.KILLFOCUS:
							OnInputContextActivated(false);
							AcquireACLE(ApplicationHelper.IsOblaLioOrEquivalentActive());
							break;
						case WM.PAINT:
							AcquireACLE(ApplicationHelper.IsOblaLioOrEquivalentActive());
							break;
						// Erase-background is marked handled, so it never reaches the host.
						case WM_ERASEBKGND:
							m.LParam = (IntPtr)1;
							handled = true;
							break;
						default:
							if (GraphicsSceneContext.IsMultiTouchEnabled)
							{
								handled = HandleMultiTouch(ref m);
							}
							break;
					}
					if (!handled)
					{
						// A paint message whose LParam is 13 has LParam reset to zero and sets
						// skipPaint before the host processes it.
						if (m.Msg == WM.PAINT && m.LParam == (IntPtr)13)
						{
							m.LParam = IntPtr.Zero;
							skipPaint = true;
						}
						Host.WndProcInternal(ref m);
					}
				}
				catch (Exception e)
				{
					// Exceptions thrown during paint are reported to GraphicsSceneContext and
					// swallowed; for every other message they propagate.
					if (m.Msg == WM.PAINT)
					{
						GraphicsSceneContext.OnException(e);
					}
					else
					{
						throw;
					}
				}
				return;
			}
		}

		protected void Complete()
		{
			SetupCameraInternal(Vector.Zero);
			UpdateDisplays();
		}

		public ICustomCursor SetCustomCursor(ICustomCursor customCursor)
		{
			// Returns the previous cursor so the caller can restore it later.
			var result = this.customCursor;
			this.customCursor = customCursor;
			return result;
		}

		public void SetCustomBackgroundRenderer(ICustomBackgroundRender customBackgroundRenderer)
		{
			this.customBackgroundRenderer = customBackgroundRenderer;
		}

		public void SetCustomRenderer(ICustomRender customRenderer)
		{
			this.customRenderer = customRenderer;
		}

		public void SetCustomRendererAfterSelection(ICustomRenderAfterSelection customRenderer)
		{
			customRendererAfterSelection = customRenderer;
		}

		/// <summary>
		/// Requests a full redraw of the scene on the next paint.
		/// </summary>
		public void UpdateScene()
		{
			UpdateScene(UpdateSceneType.RedrawAll);
		}

		/// <summary>
		/// The UpdateBoundBox bit is masked off before the switch, so RedrawEtc | UpdateBoundBox
		/// still selects the RedrawEtc case. RedrawPending only repaints when a dirty flag is set
		/// and the scene is visible.
		/// </summary>
		public void UpdateScene(UpdateSceneType updateSceneType, bool clearRenderList = false, bool now = false)
		{
			while (true)
			{
				bool update = false;
				switch (updateSceneType & ~UpdateSceneType.UpdateBoundBox)
				{
					case UpdateSceneType.RedrawAll:
						redrawAll = true;
						update = true;
						break;
					case UpdateSceneType.RedrawEtc:
						if (GraphicsSceneContext.SpecialResultsActive)
						{
							redrawAll = true;
						}
						redrawEtc = true;
						update = true;
						break;
					case UpdateSceneType.RedrawMsc:
						redrawMsc = true;
						update = true;
						break;
					case UpdateSceneType.RedrawPending:
						update = (redrawAll || redrawEtc || redrawMsc) && Visible;
						break;
				}

				// With the periscope shown, every request becomes a full redraw.
				if (hostWindow.ShowPeriscope)
				{
					redrawAll = true;
					update = true;
				}

				if (clearRenderList)
				{
					HostWindow.ClearRenderList();
				}

				// In rubber-banding mode, a full redraw is forced if any corner of the new or
				// previous rubber-band box lies outside GraphicsBox. The new box joined with
				// GraphicsBox then goes to UpdateProjectionScale, and a scale change forces a full
				// redraw too.
				if (!LegacyBehavior.IsLegacy(1.149) && (updateSceneType & UpdateSceneType.UpdateBoundBox) == UpdateSceneType.UpdateBoundBox)
				{
					var newBox = HostWindow.GetRubberBandingBoundBox(Matrix.Identity);
					if (!newBox.IsEmpty)
					{
						if (HostWindow.RenderingMode == RenderingMode.RubberBanding)
						{
							var oldBox = GraphicsBox;
							foreach (var pt in newBox.WalkCorners)
							{
								if (!oldBox.Contains(pt))
								{
									redrawAll = true;
									break;
								}
							}

							if (!prevRubberBandingBoundBox.IsEmpty)
							{
								foreach (var pt in prevRubberBandingBoundBox.WalkCorners)
								{
									if (!oldBox.Contains(pt))
									{
										redrawAll = true;
										break;
									}
								}
							}
						}
						this.prevRubberBandingBoundBox = newBox;
						newBox += GraphicsBox;
					}
					else
					{
						this.prevRubberBandingBoundBox = Box.Empty;
						newBox = GraphicsBox;
					}

					if (UpdateProjectionScale(newBox))
					{
						redrawAll = true;
					}
				}
				
				if (update)
				{
					// Immediate requests accumulate, so a later deferred call does not cancel an
					// earlier immediate one. While graphics are suspended or a render list is
					// being built, only RepaintPending is set and updateNow stays pending, except
					// during visual debug or parallel import.
					this.updateNow |= now;
					if (Session.Current.GraphicsSuspended || GraphicsSceneContext.BuildingRenderList)
					{
						if (!(GraphicsSceneContext.InVisualDebug || GraphicsSceneContext.IsParallelImporting))
						{
							RepaintPending = true;
							return;
						}
					}

					// Refresh paints synchronously; otherwise only viewRect is invalidated for a
					// later paint.
					if (this.updateNow)
					{
						Refresh();
						this.updateNow = false;
					}
					else
					{
						Invalidate(this.viewRect);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Removing by name before adding makes repeated calls replace the action instead of
		/// registering it twice; null is ignored.
		/// </summary>
		static void RefreshJournalAction(JournalAction action)
		{
			if (action == null)
			{return;}

			JournalManager.Instance.JournalActionManager.Remove(action.Name);
			JournalManager.Instance.JournalActionManager.Add(action);
		}

		public static void UpdateJournalActions()
		{
			while (true)
			{
				// The mouse action is also kept in the static jaMouse field, while the other
				// actions are only registered.
				jaMouse = new JournalActionMouse();
				RefreshJournalAction(jaMouse);
				RefreshJournalAction(new JournalActionKey());
				RefreshJournalAction(new JournalActionEvent());
				RefreshJournalAction(new JournalActionUICommand());
				RefreshJournalAction(new JournalActionUICommandText());
				RefreshJournalAction(new JournalActionUICommandInitialize());
				return;
			}
		}

		/// <summary>
		/// The size starts at rect and, unless drawOffScreen is set, grows to the largest visible
		/// scene; invisible scenes release their resources. For example, rect 800x600 with another
		/// visible scene at 1024x768 resizes the device to 1024x768.
		/// </summary>
		void UpdateGxResources(Rectangle rect)
		{
			while (true)
			{
				try
				{
					var width = rect.Width;
					var height = rect.Height;

					foreach (var scene in GraphicsSceneContext.GraphicsScenes.Values)
					{
						if (!scene.Visible)
						{
							scene.DeleteGxResources();
						}
						else
						{
							if (!drawOffScreen)
							{
								if (width < scene.Width)
								{
									width = scene.Width;
								}
								if (height < scene.Height)
								{
									height = scene.Height;
								}
							}
						}
					}

					graphicsDevice.TryResizeDevice(width, height);
					if (!graphicsDevice.IsDeviceLost)
					{
						var quality = Gx.Device.Quality;
						try
						{
							// On Dx11 and Dx12 every target is rebuilt at rect's size whenever the
							// device surface is missing or its size differs. Other renderers use
							// the device size and only create targets that are missing.
							if (Gx.Device.Renderer == Renderer.Dx11 || Gx.Device.Renderer == Renderer.Dx12)
							{
								if (deviceSurface == null || (deviceSurface.Width != rect.Width) || (deviceSurface.Height != rect.Height))
								{
									DeleteGxResources();
									width = rect.Width;
									height = rect.Height;

									deviceSurface = Gx.Device.GetBackBuffer(Handle, width, height);
									mainDepthBuffer1 = Gx.Device.CreateDepthTarget(width, height, quality);
									tempDepthBuffer = Gx.Device.CreateDepthTarget(width, height, quality);

									offscreenSurface = Gx.Device.CreateRenderTarget(width, height, Gx.Device.ColorFormat, quality);
									offscreenSurface2 = Gx.Device.CreateRenderTarget(width, height, Gx.Device.ColorFormat, quality);

									etcTexture = Gx.Device.CreateTexture(width, height, 1, DxWrapper.Usage.RenderTarget, Gx.Device.ColorFormat);
									etcSurface = etcTexture.GetSurfaceLevel(0);
								}
							}

							else
							{
								width = Gx.Device.Width;
								height = Gx.Device.Height;

								if (deviceSurface == null)
								{
									deviceSurface = Gx.Device.GetBackBuffer(Handle, width, height);
								}

								if (mainDepthBuffer1 == null)
								{
									mainDepthBuffer1 = Gx.Device.CreateDepthTarget(width, height, quality);
								}

								if (tempDepthBuffer == null)
								{
									tempDepthBuffer = Gx.Device.CreateDepthTarget(width, height, quality);
								}

								if (offscreenSurface == null)
								{
									offscreenSurface = Gx.Device.CreateRenderTarget(width, height, Gx.Device.ColorFormat, quality);
								}

								if (offscreenSurface2 == null)
								{
									offscreenSurface2 = Gx.Device.CreateRenderTarget(width, height, Gx.Device.ColorFormat, quality);
								}

								if (etcSurface == null)
								{
									etcTexture = Gx.Device.CreateTexture(width, height, 1, DxWrapper.Usage.RenderTarget, Gx.Device.ColorFormat);
									etcSurface = etcTexture.GetSurfaceLevel(0);
								}
							}

							if (deviceSurface == null)
							{
								Trace.WriteLineIf(traceNoDeviceSurfaceUpdatingGxCnt++ == 0, "gxe: no device surface (UpdateGxResources)");
							}

							if (customLine == null)
							{
								customLine = new CustomLine(this);
							}
							
							if (hitTestZBuffer == null)
							{
								hitTestZBuffer = Gx.Device.CreateDepthTarget(width, height, 0);

								int levels;
								// The level count is the rounded-up log2 of the larger side plus
								// one. For 800x600 both logs round up to 10, giving 11 levels;
								// halving with rounding up takes 800 through 400, 200, ..., 2 down
								// to 1 at level 10.
								int widthLog = (int)Math.Ceiling(Math.Log(width, 2));
								int heightLog = (int)Math.Ceiling(Math.Log(height, 2));
								if (widthLog > heightLog)
								{
									levels = widthLog;
								}
								else
								{
									levels = heightLog;
								}
								levels += 1;
								nearTestTexture = new DxWrapper.Texture[levels];
								nearTestSurface = new DxWrapper.Surface[levels];
								int i = 1;
								widthLog = width;
								heightLog = height;
								nearTestTexture[0] = Gx.Device.CreateTexture(widthLog, heightLog, 1, DxWrapper.Usage.RenderTarget, hitTestFormat);
								nearTestSurface[0] = nearTestTexture[0].GetSurfaceLevel(0);
								// The loop builds each remaining level, so a 1 by 1 target, which
								// has one level, builds none here.
								while (i < levels)
								{
									widthLog = (widthLog + 1) / 2;
									heightLog = (heightLog + 1) / 2;
									nearTestTexture[i] = Gx.Device.CreateTexture(widthLog, heightLog, 1, DxWrapper.Usage.RenderTarget, hitTestFormat);
									nearTestSurface[i] = nearTestTexture[i].GetSurfaceLevel(0);
									i++;
								}
							}

							if (randomTexture == null)
							{
								// Built once: 16 random unit vectors in the XY plane, with z and w
								// set to zero, stored as a 4x4 float4 texture.
								var rand = new Random();
								var vectors = new DxWrapper.Vector4[1 << 4];
								for (int i = 0; (i < 16); i++)
								{
									float x = ((float)(rand.NextDouble() * 2 - 1));
									float y = ((float)(rand.NextDouble() * 2 - 1));
									var vec = new DxWrapper.Vector3(x, y, 0);
									vec.Normalize();
									vectors[i] = new DxWrapper.Vector4(vec.X, vec.Y, 0, 0);
								}

								randomTexture = Gx.Device.CreateTexture<DxWrapper.Vector4>(4, 4, 1, DxWrapper.Format.A32B32G32R32F, vectors);
							}

							// Marks the resources current and due for later deletion, and starts
							// timing from the current paint count.
							updateGxResources = false;
							deleteGxResources = true;
							timeRenderingStartTime = Stopwatch.ElapsedMilliseconds;
							timeRenderingStartFrameCnt = paintInternalCnt;
						}
						catch (Exception e)
						{
							// A failure while creating resources starts device recovery instead of
							// propagating; each trace counter writes its message only on its first
							// hit.
							Trace.WriteLineIf(traceStartDeviceRecoveryUpdatingGxCnt++ == 0, "gxe: " + e.Message + ": start device recovery");
							graphicsDevice.StartDeviceRecovery();
						}
					}
					else
					{
						Trace.WriteLineIf(traceLostDeviceUpdatingGxCnt++ == 0, "gxe: lost device (UpdateGxResources)");
					}
				}
				catch (Exception e)
				{
					// Exceptions from the outer work, such as the resize, are traced once and
					// rethrown.
					Trace.WriteLineIf(traceExceptionUpdatingGxCnt++ == 0, "gxe: " + e.Message + " (UpdateGxResources)");
					throw;
				}
				return;
			}
		}

		/// <summary>
		/// Collects the planes of the clip datums that are visible under the current visual
		/// overrides; with none, planes is null and the result is false.
		/// </summary>
		public bool ClipWithDatumPlane(out IPlane[] planes)
		{
			var results = new List<IPlane>();
			foreach (var pair in HostWindow.ClipDatums)
			{
				var visualOverrides = VisualOverrides;
				if (AppearanceHelper.IsVisible(pair.Key, visualOverrides))
				{
					results.Add(pair.Key.Plane);
				}
			}

			if (results.Count > 0)
			{
				planes = new IPlane[results.Count];
				results.CopyTo(planes);
				return true;
			}

			planes = null;
			return false;
		}

		/// <summary>
		/// Applies the same visibility test without building the plane array.
		/// </summary>
		public bool ClipWithDatumPlane()
		{
			var visualOverrides = VisualOverrides;
			return HostWindow.ClipDatums.Any(pair => AppearanceHelper.IsVisible(pair.Key, visualOverrides));
		}

		public ViewManipulation ViewManipulation => HostWindow.ViewManipulation;

		/// <summary>
		/// Leaves the cursor alone while a ViewHandler is active. Otherwise the handle's own cursor
		/// wins, then the scene's custom cursor, then Hand for any handle, else Default; the cursor
		/// is assigned only when it changes.
		/// </summary>
		public void SetHandleCursor(IInteractionHandler selectedHandle)
		{
			while (true)
			{
				if (ViewHandler != null)
				{
					return;
				}

				System.Windows.Forms.Cursor newCursor;
				var customCursorSelectedHandle = selectedHandle as ICustomCursor;
				if (customCursorSelectedHandle != null)
				{
					newCursor = customCursorSelectedHandle.Cursor;
				}
				else if (customCursor != null)
				{
					newCursor = customCursor.Cursor;
				}
				else
				{
					newCursor = (selectedHandle != null) ? Cursors.Hand : Cursors.Default;
				}

				if (newCursor != Cursor)
				{
					Cursor = newCursor;
				}
				return;
			}
		}

		public void SetViewOntoPlane(IPlane plane, bool orientAxes, Point3D? spinCenter = null, bool autoScale = false, bool animate = true)
		{
			while (true)
			{
				Point3D resultSpinCenter;
				var projection = GetViewOntoPlane(plane, orientAxes, spinCenter, out resultSpinCenter);
				// The computed spin center is passed on only when the caller supplied one.
				if (spinCenter.HasValue)
				{
					SetViewProjectionCommand.Execute(this, projection, resultSpinCenter, autoScale, animate);
				}
				else
				{
					SetViewProjectionCommand.Execute(this, projection, autoScale, animate);
				}

				// The view is flagged as a plane projection after the command has run.
				IsPlaneProjection = true;
				return;
			}
		}
	}
}
