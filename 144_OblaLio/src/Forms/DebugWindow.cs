/*
 * Provides a tool window that shows debug output and lets a developer change static rendering and
 * performance-test settings on GraphicsScene and GraphicsSceneContext. OnLoad copies each static
 * setting into its control while a matching ignore flag is raised. This keeps the change handlers
 * from firing during that sync; those handlers write control values back to the statics and often
 * ask the active view to update. OnLoad also installs a thread keyboard hook whose static
 * callback, KbdHookProc, reaches the window through the static instance set there and queues a
 * performance test on F9. OnClosed removes the hook and clears both instance and the host's
 * reference.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows;

using OblaLio.UserInterface;
using OblaLio.Win32;
using Microsoft.Win32;

namespace OblaLio.Forms
{
	/// <summary>
	/// KbdHookProc can reach only the window that last ran OnLoad, because OnLoad overwrites the
	/// static instance.
	/// </summary>
	public class DebugWindow : Form
	{
		#region Public methods

		/// <summary>
		/// The host is kept so OnClosed can clear host.debugWindow; InitializeComponent builds the
		/// controls and wires the designer's event handlers.
		/// </summary>
		public DebugWindow(DebugDump host)
		{
			this.host = host;

			InitializeComponent();
		}

		/// <summary>
		/// Exposes the Output tab's text box so callers can write debug text into it directly.
		/// </summary>
		public RichTextBox RichTextBox
		{
			get
				{
				return debugRichTextBox;
				}
		}

		// Methods for FPS reporting.
		public void UpdateFpsText(double fps)
		{
			// Two decimal places, so 59.876 is shown as 59.88.
			fpsValueLabel.Text = string.Format("{0:f2}", fps);
		}

		private void TestPerformance(GraphicsScene scene)
		{
			// paintAsync is static, so the Async choice outlives this window; both branches use
			// the shared run count from GraphicsSceneContext.
			if (paintAsync)
				scene.TestPerformanceAsync(GraphicsSceneContext.TestPerformanceRunCount, false);
			else
				scene.TestPerformance(false, GraphicsSceneContext.TestPerformanceRunCount, false);
		}

		// Keyboard hook function must be static, so we need a static member instance of this window to allow
		// it to impact test options etc.
		public static int KbdHookProc(int nCode, IntPtr wParam, IntPtr lParam)
		{
			// In a WH_KEYBOARD hook, bit 31 of lParam is set on key release and bit 30 when the
			// key was already down, so bit 30 set with bit 31 clear marks an autorepeat.
			const int VK_F9 = 0x78;
			const UInt32 KeyUpFlag = 0x80000000;
			const UInt32 RepeatAndUpMask = 0xC0000000;
			const UInt32 RepeatFlag = 0x40000000;

			// Stays 0 unless an F9 key-down is handled; a nonzero return keeps the key from the
			// window, while 0 passes it on through CallNextHookEx.
			int passToNextHook = 0;
			
			// A negative nCode is passed on untouched; the instance check covers calls after
			// OnClosed cleared it, and the tab check limits the shortcut to the performance tab.
			if (nCode >= 0 && wParam == new IntPtr(VK_F9) && !PerformanceReport.IsOpen
				&& instance != null
				&& (instance.tabControl.SelectedTab.Name == "tabFpsReport"))
			{
				UInt32 flags = (UInt32)lParam.ToInt64(); // Bit 31 determines if Keydown/Up
				// A call whose flags match the previous call's is skipped unless those flags mark
				// an autorepeat.
				if (previousKbdFlags != flags || ((flags & RepeatAndUpMask) == RepeatFlag))
				{
					if ((flags & KeyUpFlag) == 0)
					{
						// The test is queued with BeginInvoke rather than run inside the hook, and
						// skipped while the scene is already testing; the key is blocked either
						// way.
						GraphicsScene scene = (InteractionWindow.ActiveWindow as IHostWindow)?.ActiveView;
						if (scene != null && !scene.TestingPerformance)
							instance.BeginInvoke(new MethodInvoker(()
								=> { instance.TestPerformance(scene); }));
						// Block the key while testing performance
						passToNextHook = 1;
					}
				}
				previousKbdFlags = flags;
			}
			if (passToNextHook != 1)
				return UnsafeNativeMethods.CallNextHookEx(keyboardHook, nCode, wParam, lParam);

			return passToNextHook;
		}

		#endregion
		#region Event handlers

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Record currently selected tab before closing so that we can re-select it on next launch (not very important, this).
			selectedTab = tabControl.SelectedIndex;
			// OnLoad sets this flag to false and closing sets it back to true, so it is false only
			// while the window is open.
			GraphicsScene.DebugTryOldAppearanceProperties = true;

			base.OnClosing(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			// keyboardHook is a static handle; zero means no hook was installed.
			if (keyboardHook != 0)
				UnsafeNativeMethods.UnhookWindowsHookEx(keyboardHook);

			// Clearing both references lets the host create a new window and makes KbdHookProc
			// ignore F9 from now on.
			host.debugWindow = null;
			instance = null;
			base.OnClosed(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			// Pages are fetched by designer index before any removal, because each Remove shifts
			// later indices. Afterwards only Output, General and SubD remain, and selectedTab
			// indexes into that shorter list.
			TabPage subd = tabControl.TabPages[7];

			TabPage general = tabControl.TabPages[1];
			TabPage snapshot = tabControl.TabPages[2];
			TabPage cylinders = tabControl.TabPages[3];
			TabPage flythrough = tabControl.TabPages[4];
			TabPage discovery = tabControl.TabPages[5];
			TabPage ao = tabControl.TabPages[6];
			TabPage fpsReport = tabControl.TabPages[8];

			tabControl.TabPages.Remove(fpsReport);
			tabControl.TabPages.Remove(ao);
			tabControl.TabPages.Remove(discovery);
			tabControl.TabPages.Remove(flythrough);
			tabControl.TabPages.Remove(cylinders);
			tabControl.TabPages.Remove(snapshot);

			// Restore previously selected tab.
			if (selectedTab != -1)
				tabControl.SelectTab(selectedTab);
			// Cleared here and set back to true in OnClosing.
			GraphicsScene.DebugTryOldAppearanceProperties = false;

			// The radius is shown scaled by 1000 in the up-down and by 10000 in the track bar. A
			// radius of 0.0125 therefore shows as 12.5 and as track position 125, and the 0–300
			// track range covers radii up to 0.03.
			cylRadiusNumericUpDown.DecimalPlaces = 3;
			cylRadiusNumericUpDown.Increment = 0.1M;
			// Each ignore flag is raised around a programmatic assignment, so the matching handler
			// returns early instead of writing the same value back and updating the view.
			ignoreCylRadiusUpDownChanged = true;
			cylRadiusNumericUpDown.Value = (decimal)(GraphicsScene.CylindersRadius1 * 1000d);
			ignoreCylRadiusUpDownChanged = false;
			cylRadiusTrackBar.Minimum = 0;
			cylRadiusTrackBar.Maximum = 300;
			ignoreCylRadiusTrackChanged = true;
			// Adding 0.5 before the int cast rounds to the nearest position: 0.01249 gives 124.9 +
			// 0.5 = 125.4, truncated to 125.
			cylRadiusTrackBar.Value = (int)((GraphicsScene.CylindersRadius1 * 10000f) + 0.5);
			ignoreCylRadiusTrackChanged = false;
			flyWithKeyboardCheckBox.Checked = GraphicsScene.FlyThroughWithKeyboard;
			innerMix = GraphicsScene.InnerMix;
			accentColorButton.BackColor = innerMix.Color;
			ignorecameraFrustumAlphaTrackChanged = true;
			cameraFrustumAlphaTrackBar.Value = GraphicsScene.CameraFrustumAlpha;
			ignorecameraFrustumAlphaTrackChanged = false;
			ignorefovNumericUpDownChanged = true;
			// Converts the stored radians to degrees for the 1–150 up-down, so π/3 shows as 60;
			// fovNumericUpDown_ValueChanged does the inverse.
			fovNumericUpDown.Value = (decimal)(GraphicsScene.DefaultFoV / Math.PI * 180);
			ignorefovNumericUpDownChanged = false;
			ignoreAsyncChanged = true;
			runAsyncCheckBox.Checked = paintAsync;
			ignoreAsyncChanged = false;
			ignoreSpinCountChanged = true;
			spinCountNumericUpDown.Value = (Decimal)GraphicsSceneContext.TestPerformanceSpinCnt;
			ignoreSpinCountChanged = false;
			ignoreMoveAmountChanged = true;
			moveAmountNumericUpDown.Value = (Decimal)GraphicsSceneContext.TestPerformanceMoveCnt;
			ignoreMoveAmountChanged = false;
			ignoreRunCountChanged = true;
			runCountNumericUpDown.Value = (Decimal)GraphicsSceneContext.TestPerformanceRunCount;
			ignoreRunCountChanged = false;
			// Both handlers are attached only after the value is set, so loading sends nothing
			// back. They are attached only when the proxy exists, since both call through it.
			if (GraphicsSceneContext.SpecialResultsProxy != null)
			{
				sleepNumericUpDown.Value = GraphicsSceneContext.SpecialResultsProxy.RequestRepaintSleepTime;
				sleepNumericUpDown.ValueChanged += SleepNumericUpDown_ValueChanged;
				traceDelayCheckBox.CheckedChanged += TraceDelayCheckBox_CheckedChanged;
			}
			ignoreNoHitTestCheckBoxChanged = true;
			noHitTestCheckBox.Checked = GraphicsSceneContext.NoHitTestOnMouseMove;
			ignoreNoHitTestCheckBoxChanged = false;

			ignoreImageTileSizeChanged = true;
			imageTileSizeNumericUpDown.Value = (decimal)GraphicsScene.ImageTileSizeInternal;
			ignoreImageTileSizeChanged = false;
			ignoresnapshotSizeScaleChanged = true;
			snapshotSizeScaleNumericUpDown.Value = (decimal)GraphicsScene.SnapshotImageSizeScaleInternal;
			ignoresnapshotSizeScaleChanged = false;

			ignoreAoRadiusTrackChanged = true;
			ignoreAoRadiusNumericChanged = true;
			aoRadiusTrackBar.Value = GraphicsScene.OcclusionSamplingRadius;
			aoRadiusNumericUpDown.Value = GraphicsScene.OcclusionSamplingRadius;
			ignoreAoRadiusNumericChanged = false;
			ignoreAoRadiusTrackChanged = false;
			ignoreShowAOonlyChanged = true;
			ignoreShowAOonlyChanged = false;

			// The HUD and paint-mode options are shown only in this mode and are hidden otherwise.
			if (ApplicationHelper.Instance.IsDisco)
			{
				ignoreUpdateHudPosChanged = true;
				updateHudPosCheckBox.Checked = GraphicsSceneContext.DebugPerformanceUpdateHudLocation;
				ignoreUpdateHudPosChanged = false;

				GraphicsScene scene = (InteractionWindow.ActiveWindow as IHostWindow)?.ActiveView;
				if (scene != null)
					paintOnRequest = scene.PaintOnRequest;
				ignorePaintChanged = true;
				paintOnRequestRadioButton.Checked = paintOnRequest;
				paintOnRenderingRadioButton.Checked = !paintOnRequest;
				ignorePaintChanged = false;
			}
			else
			{
				updateHudPosCheckBox.Visible = false;
				paintOnRequestRadioButton.Visible = false;
				paintOnRenderingRadioButton.Visible = false;
			}

			// The map is static and built once. styleComboBox is Sorted, so its indexes follow
			// alphabetical order (Pan at 0, Spin at 1) and differ from the style values; that is
			// why the style is looked up by item text.
			if (textToStyle == null)
			{
				textToStyle = new Dictionary<String, Int32>();
				textToStyle.Add("Spin", 0);
				textToStyle.Add("Pan", 1);
			}
			styleComboBox.Items.Add("Pan");
			styleComboBox.Items.Add("Spin");
			String setText;
			Boolean enableSpin;
			// Style 0 is Spin, the only style that uses the spin count, so the spin controls are
			// enabled only for it.
			if (GraphicsSceneContext.TestPerformanceStyle == 0)
			{
				setText = "Spin";
				enableSpin = true;
			}
			else
			{
				setText = "Pan";
				enableSpin = false;
			}
				
			spinCountLabel.Enabled = enableSpin;
			spinCountNumericUpDown.Enabled = enableSpin;
			ignoreStyleComboBox = true;
			styleComboBox.SelectedIndex = styleComboBox.FindStringExact(setText);
			ignoreStyleComboBox = false;

			// The delegate is held in a static field so it stays reachable while the native hook
			// can call it; it is created once and reused by later windows.
			if (KeyboardHookProcedure == null)
				KeyboardHookProcedure = new UnsafeNativeMethods.HookProc(KbdHookProc);
			previousKbdFlags = 0;
			// Passing this thread's id with a zero module handle installs the hook for this UI
			// thread only.
			var threadId = UnsafeNativeMethods.GetCurrentThreadId().ToInt32();
			keyboardHook = UnsafeNativeMethods.SetWindowsHookEx((int)UnsafeNativeMethods.HookType.WH_KEYBOARD,
				KeyboardHookProcedure, new IntPtr(0), threadId);
			// KbdHookProc ignores F9 until this assignment, because it checks instance for null.
			instance = this;

			base.OnLoad(e);
		}

		private void TraceDelayCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			GraphicsSceneContext.SpecialResultsProxy.SetTraceRequestRepaintDelay(traceDelayCheckBox.Checked);
		}

		private void SleepNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			// The up-down runs from 0 to 1000 with no decimals, so the cast gives whole
			// milliseconds.
			UInt32 ms = (UInt32)sleepNumericUpDown.Value;
			GraphicsSceneContext.SpecialResultsProxy.SetRequestRepaintSleepTime(ms);
		}

		private void tryCylindersCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// No need to test whether the state has changed.
			// Invert on every CheckedChanged event.
			GraphicsScene.TryCylinders = !GraphicsScene.TryCylinders;
			// Turning the option off also clears the cached cylinders before the full update.
			if (!GraphicsScene.TryCylinders)
				GraphicsScene.cylinders = null;
			(InteractionWindow.ActiveWindow as IHostWindow).ActiveView.UpdateScene(UpdateSceneType.FULL, true, false);
		}

		private void cylRadiusNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (ignoreCylRadiusUpDownChanged)
				return;
			// Converts back from the displayed value, so 12.5 gives 0.0125. The track bar is then
			// moved to 125 with its own handler muted, and the view gets a LAYOUT update.
			GraphicsScene.CylindersRadius1 = (float)((double)cylRadiusNumericUpDown.Value / 1000);
			ignoreCylRadiusTrackChanged = true;
			cylRadiusTrackBar.Value = (int)((GraphicsScene.CylindersRadius1 * 10000) + 0.5);
			ignoreCylRadiusTrackChanged = false;
			(InteractionWindow.ActiveWindow as IHostWindow).ActiveView.UpdateScene(UpdateSceneType.LAYOUT, true, false);
		}

		private void cylRadiusTrackBar_Scroll(object sender, EventArgs e)
		{
			if (ignoreCylRadiusTrackChanged)
				return;
			// Track position 125 gives 0.0125, and the up-down then shows 12.5 with its handler
			// muted.
			GraphicsScene.CylindersRadius1 = (float)(((double)cylRadiusTrackBar.Value) / 10000);
			ignoreCylRadiusUpDownChanged = true;
			cylRadiusNumericUpDown.Value = (decimal)(GraphicsScene.CylindersRadius1 * 1000d);
			ignoreCylRadiusUpDownChanged = false;
			(InteractionWindow.ActiveWindow as IHostWindow).ActiveView.UpdateScene(UpdateSceneType.LAYOUT, true, false);
		}

		private void flyWithKeyboardCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			GraphicsScene.FlyThroughWithKeyboard = flyWithKeyboardCheckBox.Checked;
		}

		private void accentColorButton_Click(object sender, EventArgs e)
		{
			// The picker starts from the current accent components; if it is cancelled, nothing
			// changes.
			using (ColorPicker picker = new ColorPicker(innerMix.A, innerMix.R, innerMix.G, innerMix.B, null, false, false))
			{
				DialogResult result = picker.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					accentColorButton.BackColor = picker.Color;
					GraphicsScene.InnerMix = ColorValue.FromColor(picker.Color);
					(InteractionWindow.ActiveWindow as IHostWindow).ActiveView.UpdateScene(UpdateSceneType.LAYOUT, false, false);
				}
			}
		}

		private void cameraFrustumAlphaTrackBar_Scroll(object sender, EventArgs e)
		{
			if (ignorecameraFrustumAlphaTrackChanged)
				return;
			// The designer gives the track bar a range of 0 to 255.
			GraphicsScene.CameraFrustumAlpha = cameraFrustumAlphaTrackBar.Value;
			// We could check for InteractionWindow.ActiveWindow as IHostWindow here,
			// but Linked and Reference Plane graphics will remain until their parent is rebuilt
			// if we only optimise for current output.
			foreach (GraphicsScene scene in GraphicsSceneContext.GraphicsScenes.Values)
			{
				scene.UpdateScene(UpdateSceneType.GEOMETRY_ORIGINAL_OR_COMPLETE, false, false);
			}
		}

		private void fovNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (ignorefovNumericUpDownChanged)
				return;
			// 60 degrees gives π/3 radians; this handler stores the value without updating any
			// view.
			GraphicsScene.DefaultFoV = (double)fovNumericUpDown.Value / 180 * Math.PI;
		}

		private void noHitTestCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// This handler toggles rather than copies Checked, so it depends on the box and the
			// static starting in step, which OnLoad arranges under the ignore flag.
			if (!ignoreNoHitTestCheckBoxChanged)
				GraphicsSceneContext.NoHitTestOnMouseMove = !GraphicsSceneContext.NoHitTestOnMouseMove;
		}

		private void imageTileSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (ignoreImageTileSizeChanged)
				return;
			// The designer limits the value to 1000–16000 in steps of 500.
			GraphicsScene.ImageTileSizeInternal = (int)imageTileSizeNumericUpDown.Value;
		}


		private void snapshotSizeScaleNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (ignoresnapshotSizeScaleChanged)
				return;
			GraphicsScene.SnapshotImageSizeScaleInternal = (double)snapshotSizeScaleNumericUpDown.Value;
		}

		private void AoOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (ignoreShowAOonlyChanged)
				return;
		}

		private void AOradiusTrackBar_Scroll(object sender, EventArgs e)
		{
			if (ignoreAoRadiusTrackChanged)
				return;
			ignoreAoRadiusNumericChanged = true;
			// Both AO controls share the 50–500 range, so the value copies across unchanged.
			aoRadiusNumericUpDown.Value = aoRadiusTrackBar.Value;
			ignoreAoRadiusNumericChanged = false;
			GraphicsScene.OcclusionSamplingRadius = aoRadiusTrackBar.Value;
			(InteractionWindow.ActiveWindow as IHostWindow).ActiveView.UpdateScene(UpdateSceneType.LAYOUT, true, false);
		}

		private void AoRadiusNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (ignoreAoRadiusNumericChanged)
				return;
			ignoreAoRadiusTrackChanged = true;
			// The cast is exact because the up-down shows no decimals and has the same range as
			// the track bar.
			aoRadiusTrackBar.Value = (Int32)aoRadiusNumericUpDown.Value;
			ignoreAoRadiusTrackChanged = false;
			GraphicsScene.OcclusionSamplingRadius = aoRadiusTrackBar.Value;
			(InteractionWindow.ActiveWindow as IHostWindow).ActiveView.UpdateScene(UpdateSceneType.LAYOUT, true, false);
		}

    private void asyncCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // paintAsync is static, so this choice carries over to the next window.
      if (!ignoreAsyncChanged)
        paintAsync = runAsyncCheckBox.Checked;
    }

    private void updateHudPosCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // Toggles rather than copies, relying on OnLoad having synced the box under
      // ignoreUpdateHudPosChanged.
      if (!ignoreUpdateHudPosChanged)
        GraphicsSceneContext.DebugPerformanceUpdateHudLocation =
          !GraphicsSceneContext.DebugPerformanceUpdateHudLocation;
    }

    private void spinCountNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			// spinCountNumericUpDown is enabled only when the style is Spin.
			if (!ignoreSpinCountChanged)
				GraphicsSceneContext.TestPerformanceSpinCnt = (Int32)spinCountNumericUpDown.Value;
		}

		private void moveAmountNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (!ignoreMoveAmountChanged)
				GraphicsSceneContext.TestPerformanceMoveCnt = (Int32)moveAmountNumericUpDown.Value;
		}

		private void runCountNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (!ignoreRunCountChanged)
				GraphicsSceneContext.TestPerformanceRunCount = (Int32)runCountNumericUpDown.Value;
		}

    private void paintOnRequestRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (ignorePaintChanged)
        return;
      // Radio buttons in one container both raise CheckedChanged when the selection moves, so this
      // handler sees either choice and stores the request button's state.
      paintOnRequest = paintOnRequestRadioButton.Checked;
      GraphicsScene scene = (InteractionWindow.ActiveWindow as IHostWindow)?.ActiveView;
      // Without an active view, the choice is kept only in paintOnRequest.
      scene?.SetPaintOnRequest(paintOnRequest);
    }

    private void paintOnRenderingRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (ignorePaintChanged)
        return;
    }

    private void styleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!ignoreStyleComboBox)
			{
				// The lookup is by text because the Sorted list's index is not the style value;
				// the dictionary holds both item strings.
				String styleText = styleComboBox.Items[styleComboBox.SelectedIndex] as String;
				GraphicsSceneContext.TestPerformanceStyle = textToStyle[styleText];
				Boolean enableSpin = GraphicsSceneContext.TestPerformanceStyle == 0;
				spinCountLabel.Enabled = enableSpin;
				spinCountNumericUpDown.Enabled = enableSpin;
			}
		}

		#endregion
		#region Cleanup

		/// <summary>
		/// Disposes the designer container with the form; the keyboard hook is released in
		/// OnClosed, not here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.debugRichTextBox = new System.Windows.Forms.RichTextBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabOutput = new System.Windows.Forms.TabPage();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.noHitTestCheckBox = new System.Windows.Forms.CheckBox();
			this.tabSnapshot = new System.Windows.Forms.TabPage();
			this.snapshotSizeScaleNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.imageTileSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.imageTileSizeLabel = new System.Windows.Forms.Label();
			this.tabCylinders = new System.Windows.Forms.TabPage();
			this.cylRadiusTrackBar = new System.Windows.Forms.TrackBar();
			this.label2 = new System.Windows.Forms.Label();
			this.cylRadiusNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.tryCylindersCheckBox = new System.Windows.Forms.CheckBox();
			this.tabFlyThrough = new System.Windows.Forms.TabPage();
			this.fovNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.cameraFrustumAlphaTrackBar = new System.Windows.Forms.TrackBar();
			this.label4 = new System.Windows.Forms.Label();
			this.accentColorButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.flyWithKeyboardCheckBox = new System.Windows.Forms.CheckBox();
			this.tabDiscovery = new System.Windows.Forms.TabPage();
			this.traceDelayCheckBox = new System.Windows.Forms.CheckBox();
			this.sleepNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.tabAmbientOcclusion = new System.Windows.Forms.TabPage();
			this.aoRadiusNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.aoRadiusTrackBar = new System.Windows.Forms.TrackBar();
			this.aoOnlyCheckBox = new System.Windows.Forms.CheckBox();
			this.tabSubD = new System.Windows.Forms.TabPage();
			this.tabFpsReport = new System.Windows.Forms.TabPage();
			this.moveAmountNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.moveAmountLabel = new System.Windows.Forms.Label();
			this.styleLabel = new System.Windows.Forms.Label();
			this.styleComboBox = new System.Windows.Forms.ComboBox();
			this.fpsValueLabel = new System.Windows.Forms.Label();
			this.paintOnRenderingRadioButton = new System.Windows.Forms.RadioButton();
			this.paintOnRequestRadioButton = new System.Windows.Forms.RadioButton();
      this.updateHudPosCheckBox = new System.Windows.Forms.CheckBox();
			this.runAsyncCheckBox = new System.Windows.Forms.CheckBox();
			this.runCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.spinCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.runLabel = new System.Windows.Forms.Label();
			this.fpsLabel = new System.Windows.Forms.Label();
			this.spinCountLabel = new System.Windows.Forms.Label();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tabControl.SuspendLayout();
			this.tabOutput.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabSnapshot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.snapshotSizeScaleNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageTileSizeNumericUpDown)).BeginInit();
			this.tabCylinders.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cylRadiusTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cylRadiusNumericUpDown)).BeginInit();
			this.tabFlyThrough.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fovNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraFrustumAlphaTrackBar)).BeginInit();
			this.tabDiscovery.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sleepNumericUpDown)).BeginInit();
			this.tabAmbientOcclusion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.aoRadiusNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aoRadiusTrackBar)).BeginInit();
			this.tabFpsReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.moveAmountNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runCountNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinCountNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// debugRichTextBox
			// 
			this.debugRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.debugRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.debugRichTextBox.Location = new System.Drawing.Point(3, 3);
			this.debugRichTextBox.Name = "debugRichTextBox";
			this.debugRichTextBox.Size = new System.Drawing.Size(733, 347);
			this.debugRichTextBox.TabIndex = 0;
			this.debugRichTextBox.Text = "";
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.tabOutput);
			this.tabControl.Controls.Add(this.tabGeneral);
			this.tabControl.Controls.Add(this.tabSnapshot);
			this.tabControl.Controls.Add(this.tabCylinders);
			this.tabControl.Controls.Add(this.tabFlyThrough);
			this.tabControl.Controls.Add(this.tabDiscovery);
			this.tabControl.Controls.Add(this.tabAmbientOcclusion);
			this.tabControl.Controls.Add(this.tabSubD);
			this.tabControl.Controls.Add(this.tabFpsReport);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(747, 379);
			this.tabControl.TabIndex = 0;
			// 
			// tabOutput
			// 
			this.tabOutput.Controls.Add(this.debugRichTextBox);
			this.tabOutput.Location = new System.Drawing.Point(4, 22);
			this.tabOutput.Name = "tabOutput";
			this.tabOutput.Padding = new System.Windows.Forms.Padding(3);
			this.tabOutput.Size = new System.Drawing.Size(739, 353);
			this.tabOutput.TabIndex = 0;
			this.tabOutput.Text = "Output";
			this.tabOutput.UseVisualStyleBackColor = true;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.noHitTestCheckBox);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tabGeneral.Size = new System.Drawing.Size(739, 353);
			this.tabGeneral.TabIndex = 11;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// noHitTestCheckBox
			// 
			this.noHitTestCheckBox.AutoSize = true;
			this.noHitTestCheckBox.Location = new System.Drawing.Point(15, 15);
			this.noHitTestCheckBox.Name = "noHitTestCheckBox";
			this.noHitTestCheckBox.Size = new System.Drawing.Size(179, 17);
			this.noHitTestCheckBox.TabIndex = 0;
			this.noHitTestCheckBox.Text = "No Preselection on mouse move";
			this.noHitTestCheckBox.UseVisualStyleBackColor = true;
			this.noHitTestCheckBox.CheckedChanged += new System.EventHandler(this.noHitTestCheckBox_CheckedChanged);
			// 
			// tabSnapshot
			// 
			this.tabSnapshot.Controls.Add(this.snapshotSizeScaleNumericUpDown);
			this.tabSnapshot.Controls.Add(this.imageTileSizeNumericUpDown);
			this.tabSnapshot.Controls.Add(this.label7);
			this.tabSnapshot.Controls.Add(this.imageTileSizeLabel);
			this.tabSnapshot.Location = new System.Drawing.Point(4, 22);
			this.tabSnapshot.Name = "tabSnapshot";
			this.tabSnapshot.Size = new System.Drawing.Size(739, 353);
			this.tabSnapshot.TabIndex = 15;
			this.tabSnapshot.Text = "Snapshot";
			this.tabSnapshot.UseVisualStyleBackColor = true;
			// 
			// snapshotSizeScaleNumericUpDown
			// 
			this.snapshotSizeScaleNumericUpDown.DecimalPlaces = 2;
			this.snapshotSizeScaleNumericUpDown.Location = new System.Drawing.Point(113, 42);
			this.snapshotSizeScaleNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.snapshotSizeScaleNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.snapshotSizeScaleNumericUpDown.Name = "snapshotSizeScaleNumericUpDown";
			this.snapshotSizeScaleNumericUpDown.Size = new System.Drawing.Size(68, 20);
			this.snapshotSizeScaleNumericUpDown.TabIndex = 3;
			this.snapshotSizeScaleNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.snapshotSizeScaleNumericUpDown.ValueChanged += new System.EventHandler(this.snapshotSizeScaleNumericUpDown_ValueChanged);
			// 
			// imageTileSizeNumericUpDown
			// 
			this.imageTileSizeNumericUpDown.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.imageTileSizeNumericUpDown.Location = new System.Drawing.Point(113, 16);
			this.imageTileSizeNumericUpDown.Maximum = new decimal(new int[] {
            16000,
            0,
            0,
            0});
			this.imageTileSizeNumericUpDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.imageTileSizeNumericUpDown.Name = "imageTileSizeNumericUpDown";
			this.imageTileSizeNumericUpDown.Size = new System.Drawing.Size(68, 20);
			this.imageTileSizeNumericUpDown.TabIndex = 1;
			this.imageTileSizeNumericUpDown.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.imageTileSizeNumericUpDown.ValueChanged += new System.EventHandler(this.imageTileSizeNumericUpDown_ValueChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(17, 44);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(92, 13);
			this.label7.TabIndex = 2;
			this.label7.Text = "Image Size Scale:";
			// 
			// imageTileSizeLabel
			// 
			this.imageTileSizeLabel.AutoSize = true;
			this.imageTileSizeLabel.Location = new System.Drawing.Point(17, 18);
			this.imageTileSizeLabel.Name = "imageTileSizeLabel";
			this.imageTileSizeLabel.Size = new System.Drawing.Size(48, 13);
			this.imageTileSizeLabel.TabIndex = 0;
			this.imageTileSizeLabel.Text = "Tile size:";
			// 
			// tabCylinders
			// 
			this.tabCylinders.Controls.Add(this.cylRadiusTrackBar);
			this.tabCylinders.Controls.Add(this.label2);
			this.tabCylinders.Controls.Add(this.cylRadiusNumericUpDown);
			this.tabCylinders.Controls.Add(this.label1);
			this.tabCylinders.Controls.Add(this.tryCylindersCheckBox);
			this.tabCylinders.Location = new System.Drawing.Point(4, 22);
			this.tabCylinders.Name = "tabCylinders";
			this.tabCylinders.Size = new System.Drawing.Size(739, 353);
			this.tabCylinders.TabIndex = 6;
			this.tabCylinders.Text = "Cylinders";
			this.tabCylinders.UseVisualStyleBackColor = true;
			// 
			// cylRadiusTrackBar
			// 
			this.cylRadiusTrackBar.BackColor = System.Drawing.SystemColors.Window;
			this.cylRadiusTrackBar.Location = new System.Drawing.Point(25, 80);
			this.cylRadiusTrackBar.Name = "cylRadiusTrackBar";
			this.cylRadiusTrackBar.Size = new System.Drawing.Size(560, 45);
			this.cylRadiusTrackBar.TabIndex = 4;
			this.cylRadiusTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.cylRadiusTrackBar.Scroll += new System.EventHandler(this.cylRadiusTrackBar_Scroll);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(147, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "mm";
			// 
			// cylRadiusNumericUpDown
			// 
			this.cylRadiusNumericUpDown.Location = new System.Drawing.Point(71, 54);
			this.cylRadiusNumericUpDown.Name = "cylRadiusNumericUpDown";
			this.cylRadiusNumericUpDown.Size = new System.Drawing.Size(70, 20);
			this.cylRadiusNumericUpDown.TabIndex = 2;
			this.cylRadiusNumericUpDown.ValueChanged += new System.EventHandler(this.cylRadiusNumericUpDown_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(22, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Radius:";
			// 
			// tryCylindersCheckBox
			// 
			this.tryCylindersCheckBox.AutoSize = true;
			this.tryCylindersCheckBox.Location = new System.Drawing.Point(25, 25);
			this.tryCylindersCheckBox.Name = "tryCylindersCheckBox";
			this.tryCylindersCheckBox.Size = new System.Drawing.Size(85, 17);
			this.tryCylindersCheckBox.TabIndex = 0;
			this.tryCylindersCheckBox.Text = "Try cylinders";
			this.tryCylindersCheckBox.UseVisualStyleBackColor = true;
			this.tryCylindersCheckBox.CheckedChanged += new System.EventHandler(this.tryCylindersCheckBox_CheckedChanged);
			// 
			// tabFlyThrough
			// 
			this.tabFlyThrough.Controls.Add(this.fovNumericUpDown);
			this.tabFlyThrough.Controls.Add(this.label5);
			this.tabFlyThrough.Controls.Add(this.cameraFrustumAlphaTrackBar);
			this.tabFlyThrough.Controls.Add(this.label4);
			this.tabFlyThrough.Controls.Add(this.accentColorButton);
			this.tabFlyThrough.Controls.Add(this.label3);
			this.tabFlyThrough.Controls.Add(this.flyWithKeyboardCheckBox);
			this.tabFlyThrough.Location = new System.Drawing.Point(4, 22);
			this.tabFlyThrough.Name = "tabFlyThrough";
			this.tabFlyThrough.Size = new System.Drawing.Size(739, 353);
			this.tabFlyThrough.TabIndex = 8;
			this.tabFlyThrough.Text = "FlyThrough";
			this.tabFlyThrough.UseVisualStyleBackColor = true;
			// 
			// fovNumericUpDown
			// 
			this.fovNumericUpDown.Location = new System.Drawing.Point(93, 136);
			this.fovNumericUpDown.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
			this.fovNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.fovNumericUpDown.Name = "fovNumericUpDown";
			this.fovNumericUpDown.Size = new System.Drawing.Size(73, 20);
			this.fovNumericUpDown.TabIndex = 6;
			this.fovNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.fovNumericUpDown.ValueChanged += new System.EventHandler(this.fovNumericUpDown_ValueChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(19, 138);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(68, 13);
			this.label5.TabIndex = 5;
			this.label5.Text = "Default FOV:";
			// 
			// cameraFrustumAlphaTrackBar
			// 
			this.cameraFrustumAlphaTrackBar.BackColor = System.Drawing.SystemColors.Window;
			this.cameraFrustumAlphaTrackBar.Location = new System.Drawing.Point(172, 95);
			this.cameraFrustumAlphaTrackBar.Maximum = 255;
			this.cameraFrustumAlphaTrackBar.Name = "cameraFrustumAlphaTrackBar";
			this.cameraFrustumAlphaTrackBar.Size = new System.Drawing.Size(347, 45);
			this.cameraFrustumAlphaTrackBar.TabIndex = 4;
			this.cameraFrustumAlphaTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.cameraFrustumAlphaTrackBar.Scroll += new System.EventHandler(this.cameraFrustumAlphaTrackBar_Scroll);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(19, 98);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(147, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Camera frustum transparency:";
			// 
			// accentColorButton
			// 
			this.accentColorButton.Location = new System.Drawing.Point(187, 55);
			this.accentColorButton.Name = "accentColorButton";
			this.accentColorButton.Size = new System.Drawing.Size(46, 23);
			this.accentColorButton.TabIndex = 2;
			this.accentColorButton.UseVisualStyleBackColor = true;
			this.accentColorButton.Click += new System.EventHandler(this.accentColorButton_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(162, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "Solid Inner Surface accent color:";
			// 
			// flyWithKeyboardCheckBox
			// 
			this.flyWithKeyboardCheckBox.AutoSize = true;
			this.flyWithKeyboardCheckBox.Location = new System.Drawing.Point(22, 25);
			this.flyWithKeyboardCheckBox.Name = "flyWithKeyboardCheckBox";
			this.flyWithKeyboardCheckBox.Size = new System.Drawing.Size(108, 17);
			this.flyWithKeyboardCheckBox.TabIndex = 0;
			this.flyWithKeyboardCheckBox.Text = "Fly with keyboard";
			this.flyWithKeyboardCheckBox.UseVisualStyleBackColor = true;
			this.flyWithKeyboardCheckBox.CheckedChanged += new System.EventHandler(this.flyWithKeyboardCheckBox_CheckedChanged);
			// 
			// tabDiscovery
			// 
			this.tabDiscovery.Controls.Add(this.traceDelayCheckBox);
			this.tabDiscovery.Controls.Add(this.sleepNumericUpDown);
			this.tabDiscovery.Controls.Add(this.label6);
			this.tabDiscovery.Location = new System.Drawing.Point(4, 22);
			this.tabDiscovery.Name = "tabDiscovery";
			this.tabDiscovery.Size = new System.Drawing.Size(739, 353);
			this.tabDiscovery.TabIndex = 9;
			this.tabDiscovery.Text = "Discovery";
			this.tabDiscovery.UseVisualStyleBackColor = true;
			// 
			// traceDelayCheckBox
			// 
			this.traceDelayCheckBox.AutoSize = true;
			this.traceDelayCheckBox.Location = new System.Drawing.Point(234, 16);
			this.traceDelayCheckBox.Name = "traceDelayCheckBox";
			this.traceDelayCheckBox.Size = new System.Drawing.Size(120, 17);
			this.traceDelayCheckBox.TabIndex = 2;
			this.traceDelayCheckBox.Text = "Trace request delay";
			this.traceDelayCheckBox.UseVisualStyleBackColor = true;
			// 
			// sleepNumericUpDown
			// 
			this.sleepNumericUpDown.Location = new System.Drawing.Point(157, 15);
			this.sleepNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.sleepNumericUpDown.Name = "sleepNumericUpDown";
			this.sleepNumericUpDown.Size = new System.Drawing.Size(57, 20);
			this.sleepNumericUpDown.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 17);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(135, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Repaint request delay (ms):";
			// 
			// tabAmbientOcclusion
			// 
			this.tabAmbientOcclusion.Controls.Add(this.aoRadiusNumericUpDown);
			this.tabAmbientOcclusion.Controls.Add(this.label8);
			this.tabAmbientOcclusion.Controls.Add(this.aoRadiusTrackBar);
			this.tabAmbientOcclusion.Controls.Add(this.aoOnlyCheckBox);
			this.tabAmbientOcclusion.Location = new System.Drawing.Point(4, 22);
			this.tabAmbientOcclusion.Name = "tabAmbientOcclusion";
			this.tabAmbientOcclusion.Padding = new System.Windows.Forms.Padding(3);
			this.tabAmbientOcclusion.Size = new System.Drawing.Size(739, 353);
			this.tabAmbientOcclusion.TabIndex = 13;
			this.tabAmbientOcclusion.Text = "Ambient Occlusion";
			this.tabAmbientOcclusion.UseVisualStyleBackColor = true;
			// 
			// aoRadiusNumericUpDown
			// 
			this.aoRadiusNumericUpDown.Location = new System.Drawing.Point(68, 55);
			this.aoRadiusNumericUpDown.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.aoRadiusNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.aoRadiusNumericUpDown.Name = "aoRadiusNumericUpDown";
			this.aoRadiusNumericUpDown.Size = new System.Drawing.Size(70, 20);
			this.aoRadiusNumericUpDown.TabIndex = 2;
			this.aoRadiusNumericUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.aoRadiusNumericUpDown.ValueChanged += new System.EventHandler(this.AoRadiusNumericUpDown_ValueChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(19, 57);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(43, 13);
			this.label8.TabIndex = 1;
			this.label8.Text = "Radius:";
			// 
			// aoRadiusTrackBar
			// 
			this.aoRadiusTrackBar.BackColor = System.Drawing.SystemColors.Window;
			this.aoRadiusTrackBar.Location = new System.Drawing.Point(22, 77);
			this.aoRadiusTrackBar.Maximum = 500;
			this.aoRadiusTrackBar.Minimum = 50;
			this.aoRadiusTrackBar.Name = "aoRadiusTrackBar";
			this.aoRadiusTrackBar.Size = new System.Drawing.Size(571, 45);
			this.aoRadiusTrackBar.TabIndex = 3;
			this.aoRadiusTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.aoRadiusTrackBar.Value = 50;
			this.aoRadiusTrackBar.Scroll += new System.EventHandler(this.AOradiusTrackBar_Scroll);
			// 
			// aoOnlyCheckBox
			// 
			this.aoOnlyCheckBox.AutoSize = true;
			this.aoOnlyCheckBox.Location = new System.Drawing.Point(22, 16);
			this.aoOnlyCheckBox.Name = "aoOnlyCheckBox";
			this.aoOnlyCheckBox.Size = new System.Drawing.Size(166, 17);
			this.aoOnlyCheckBox.TabIndex = 0;
			this.aoOnlyCheckBox.Text = "Show Ambient Occlusion only";
			this.aoOnlyCheckBox.UseVisualStyleBackColor = true;
			this.aoOnlyCheckBox.CheckedChanged += new System.EventHandler(this.AoOnlyCheckBox_CheckedChanged);
			// 
			// tabSubD
			// 
			this.tabSubD.Location = new System.Drawing.Point(4, 22);
			this.tabSubD.Name = "tabSubD";
			this.tabSubD.Size = new System.Drawing.Size(739, 353);
			this.tabSubD.TabIndex = 14;
			this.tabSubD.Text = "SubD";
			this.tabSubD.UseVisualStyleBackColor = true;
			// 
			// tabFpsReport
			// 
			this.tabFpsReport.Controls.Add(this.moveAmountNumericUpDown);
			this.tabFpsReport.Controls.Add(this.moveAmountLabel);
			this.tabFpsReport.Controls.Add(this.styleLabel);
			this.tabFpsReport.Controls.Add(this.styleComboBox);
			this.tabFpsReport.Controls.Add(this.fpsValueLabel);
			this.tabFpsReport.Controls.Add(this.paintOnRenderingRadioButton);
			this.tabFpsReport.Controls.Add(this.paintOnRequestRadioButton);
			this.tabFpsReport.Controls.Add(this.updateHudPosCheckBox);
			this.tabFpsReport.Controls.Add(this.runAsyncCheckBox);
			this.tabFpsReport.Controls.Add(this.runCountNumericUpDown);
			this.tabFpsReport.Controls.Add(this.spinCountNumericUpDown);
			this.tabFpsReport.Controls.Add(this.runLabel);
			this.tabFpsReport.Controls.Add(this.fpsLabel);
			this.tabFpsReport.Controls.Add(this.spinCountLabel);
			this.tabFpsReport.Location = new System.Drawing.Point(4, 22);
			this.tabFpsReport.Name = "tabFpsReport";
			this.tabFpsReport.Size = new System.Drawing.Size(739, 353);
			this.tabFpsReport.TabIndex = 16;
			this.tabFpsReport.Text = "Performance";
			this.tabFpsReport.UseVisualStyleBackColor = true;
			// 
			// moveAmountNumericUpDown
			// 
			this.moveAmountNumericUpDown.Location = new System.Drawing.Point(100, 100);
			this.moveAmountNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.moveAmountNumericUpDown.Name = "moveAmountNumericUpDown";
			this.moveAmountNumericUpDown.Size = new System.Drawing.Size(56, 20);
			this.moveAmountNumericUpDown.TabIndex = 8;
			this.moveAmountNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.moveAmountNumericUpDown.ValueChanged += new System.EventHandler(this.moveAmountNumericUpDown_ValueChanged);
			// 
			// moveAmountLabel
			// 
			this.moveAmountLabel.AutoSize = true;
			this.moveAmountLabel.Location = new System.Drawing.Point(19, 102);
			this.moveAmountLabel.Name = "moveAmountLabel";
			this.moveAmountLabel.Size = new System.Drawing.Size(75, 13);
			this.moveAmountLabel.TabIndex = 7;
			this.moveAmountLabel.Text = "Move amount:";
			// 
			// styleLabel
			// 
			this.styleLabel.AutoSize = true;
			this.styleLabel.Location = new System.Drawing.Point(19, 41);
			this.styleLabel.Name = "styleLabel";
			this.styleLabel.Size = new System.Drawing.Size(55, 13);
			this.styleLabel.TabIndex = 3;
			this.styleLabel.Text = "Test style:";
			// 
			// styleComboBox
			// 
			this.styleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.styleComboBox.FormattingEnabled = true;
			this.styleComboBox.Location = new System.Drawing.Point(80, 38);
			this.styleComboBox.Name = "styleComboBox";
			this.styleComboBox.Size = new System.Drawing.Size(76, 21);
			this.styleComboBox.Sorted = true;
			this.styleComboBox.TabIndex = 4;
			this.styleComboBox.SelectedIndexChanged += new System.EventHandler(this.styleComboBox_SelectedIndexChanged);
			// 
			// fpsValueLabel
			// 
			this.fpsValueLabel.AutoSize = true;
			this.fpsValueLabel.Location = new System.Drawing.Point(55, 12);
			this.fpsValueLabel.MinimumSize = new System.Drawing.Size(60, 0);
			this.fpsValueLabel.Name = "fpsValueLabel";
			this.fpsValueLabel.Size = new System.Drawing.Size(60, 13);
			this.fpsValueLabel.TabIndex = 1;
			// 
			// paintOnRenderingRadioButton
			// 
			this.paintOnRenderingRadioButton.AutoSize = true;
			this.paintOnRenderingRadioButton.Location = new System.Drawing.Point(22, 221);
			this.paintOnRenderingRadioButton.Name = "paintOnRenderingRadioButton";
			this.paintOnRenderingRadioButton.Size = new System.Drawing.Size(149, 17);
			this.paintOnRenderingRadioButton.TabIndex = 13;
			this.paintOnRenderingRadioButton.TabStop = true;
			this.paintOnRenderingRadioButton.Text = "Paint On Rendering Event";
			this.paintOnRenderingRadioButton.UseVisualStyleBackColor = true;
			this.paintOnRenderingRadioButton.CheckedChanged += new System.EventHandler(this.paintOnRenderingRadioButton_CheckedChanged);
			// 
			// paintOnRequestRadioButton
			// 
			this.paintOnRequestRadioButton.AutoSize = true;
			this.paintOnRequestRadioButton.Location = new System.Drawing.Point(22, 198);
			this.paintOnRequestRadioButton.Name = "paintOnRequestRadioButton";
			this.paintOnRequestRadioButton.Size = new System.Drawing.Size(109, 17);
			this.paintOnRequestRadioButton.TabIndex = 12;
			this.paintOnRequestRadioButton.TabStop = true;
			this.paintOnRequestRadioButton.Text = "Paint On Request";
			this.paintOnRequestRadioButton.UseVisualStyleBackColor = true;
			this.paintOnRequestRadioButton.CheckedChanged += new System.EventHandler(this.paintOnRequestRadioButton_CheckedChanged);
			// 
			// updateHudPosCheckBox
			// 
			this.updateHudPosCheckBox.AutoSize = true;
			this.updateHudPosCheckBox.Location = new System.Drawing.Point(22, 164);
			this.updateHudPosCheckBox.Name = "updateHudPosCheckBox";
			this.updateHudPosCheckBox.Size = new System.Drawing.Size(127, 17);
			this.updateHudPosCheckBox.TabIndex = 11;
			this.updateHudPosCheckBox.Text = "Update HUD position";
			this.updateHudPosCheckBox.UseVisualStyleBackColor = true;
			this.updateHudPosCheckBox.CheckedChanged += new System.EventHandler(this.updateHudPosCheckBox_CheckedChanged);
			// 
			// runAsyncCheckBox
			// 
			this.runAsyncCheckBox.AutoSize = true;
			this.runAsyncCheckBox.Location = new System.Drawing.Point(149, 11);
			this.runAsyncCheckBox.Name = "runAsyncCheckBox";
			this.runAsyncCheckBox.Size = new System.Drawing.Size(55, 17);
			this.runAsyncCheckBox.TabIndex = 2;
			this.runAsyncCheckBox.Text = "Async";
			this.runAsyncCheckBox.UseVisualStyleBackColor = true;
			this.runAsyncCheckBox.CheckedChanged += new System.EventHandler(this.asyncCheckBox_CheckedChanged);
			// 
			// runCountNumericUpDown
			// 
			this.runCountNumericUpDown.Location = new System.Drawing.Point(100, 130);
			this.runCountNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.runCountNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.runCountNumericUpDown.Name = "runCountNumericUpDown";
			this.runCountNumericUpDown.Size = new System.Drawing.Size(56, 20);
			this.runCountNumericUpDown.TabIndex = 10;
			this.runCountNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.runCountNumericUpDown.ValueChanged += new System.EventHandler(this.runCountNumericUpDown_ValueChanged);
			// 
			// spinCountNumericUpDown
			// 
			this.spinCountNumericUpDown.Location = new System.Drawing.Point(100, 74);
			this.spinCountNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.spinCountNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinCountNumericUpDown.Name = "spinCountNumericUpDown";
			this.spinCountNumericUpDown.Size = new System.Drawing.Size(56, 20);
			this.spinCountNumericUpDown.TabIndex = 6;
			this.spinCountNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinCountNumericUpDown.ValueChanged += new System.EventHandler(this.spinCountNumericUpDown_ValueChanged);
			// 
			// runLabel
			// 
			this.runLabel.AutoSize = true;
			this.runLabel.Location = new System.Drawing.Point(19, 132);
			this.runLabel.Name = "runLabel";
			this.runLabel.Size = new System.Drawing.Size(60, 13);
			this.runLabel.TabIndex = 9;
			this.runLabel.Text = "Run count:";
			// 
			// fpsLabel
			// 
			this.fpsLabel.AutoSize = true;
			this.fpsLabel.Location = new System.Drawing.Point(19, 12);
			this.fpsLabel.Name = "fpsLabel";
			this.fpsLabel.Size = new System.Drawing.Size(30, 13);
			this.fpsLabel.TabIndex = 0;
			this.fpsLabel.Text = "FPS:";
			// 
			// spinCountLabel
			// 
			this.spinCountLabel.AutoSize = true;
			this.spinCountLabel.Location = new System.Drawing.Point(19, 76);
			this.spinCountLabel.Name = "spinCountLabel";
			this.spinCountLabel.Size = new System.Drawing.Size(61, 13);
			this.spinCountLabel.TabIndex = 5;
			this.spinCountLabel.Text = "Spin count:";
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(61, 4);
			// 
			// DebugWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(745, 378);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "DebugWindow";
			this.Text = "DebugWindow";
			this.tabControl.ResumeLayout(false);
			this.tabOutput.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.tabSnapshot.ResumeLayout(false);
			this.tabSnapshot.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.snapshotSizeScaleNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageTileSizeNumericUpDown)).EndInit();
			this.tabCylinders.ResumeLayout(false);
			this.tabCylinders.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cylRadiusTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cylRadiusNumericUpDown)).EndInit();
			this.tabFlyThrough.ResumeLayout(false);
			this.tabFlyThrough.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fovNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraFrustumAlphaTrackBar)).EndInit();
			this.tabDiscovery.ResumeLayout(false);
			this.tabDiscovery.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sleepNumericUpDown)).EndInit();
			this.tabAmbientOcclusion.ResumeLayout(false);
			this.tabAmbientOcclusion.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.aoRadiusNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aoRadiusTrackBar)).EndInit();
			this.tabFpsReport.ResumeLayout(false);
			this.tabFpsReport.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.moveAmountNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runCountNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinCountNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DebugDump host;
		/// <summary>
		/// Static so that KbdHookProc, which must be static, can reach the open window; it is null
		/// when no window is open.
		/// </summary>
		private static DebugWindow instance;
    private bool paintOnRequest = true;

		/// <summary>
		/// Static so the last tab index survives closing and reopening; -1 means no tab has been
		/// recorded.
		/// </summary>
		private static int selectedTab = -1;

		// Keyboard flags of the previous hook call.
		private static UInt32 previousKbdFlags = 0;

		// Static keyboard hook handle.
		private static int keyboardHook = 0;
		private static OblaLio.Win32.UnsafeNativeMethods.HookProc KeyboardHookProcedure = null;
		/// <summary>
		/// Starts true and persists across windows, like the other static fields.
		/// </summary>
		private static Boolean paintAsync = true;
		/// <summary>
		/// The ignore flags mute each control's handler while code sets its value. The paired
		/// cylinder and AO flags let each control of a pair update the other without looping.
		/// </summary>
		private Boolean ignoreCylRadiusUpDownChanged;
		private Boolean ignoreCylRadiusTrackChanged;
		private bool ignorecameraFrustumAlphaTrackChanged;
		private Boolean ignorefovNumericUpDownChanged;
		private bool ignoreNoHitTestCheckBoxChanged;
		private Boolean ignoreImageTileSizeChanged;
		private Boolean ignoresnapshotSizeScaleChanged;
		private bool ignoreAoRadiusTrackChanged;
		private bool ignoreAoRadiusNumericChanged;
		private bool ignoreShowAOonlyChanged;
		private bool ignoreAsyncChanged;
    private Boolean ignoreUpdateHudPosChanged;
    private Boolean ignoreSpinCountChanged;
		private Boolean ignoreMoveAmountChanged;
		private Boolean ignoreRunCountChanged;
    private bool ignorePaintChanged;
    private Boolean ignoreStyleComboBox;
		private static Dictionary<String, Int32> textToStyle;
		/// <summary>
		/// Copied from GraphicsScene.InnerMix on load and used as the picker's starting color.
		/// </summary>
		private ColorValue innerMix;
		private System.ComponentModel.IContainer components;
		private RichTextBox debugRichTextBox;
		private TabControl tabControl;
		private TabPage tabOutput;
		private TabPage tabCylinders;
		private CheckBox tryCylindersCheckBox;
		private NumericUpDown cylRadiusNumericUpDown;
		private Label label1;
		private TrackBar cylRadiusTrackBar;
		private Label label2;
		private TabPage tabFlyThrough;
		private CheckBox flyWithKeyboardCheckBox;
		private Label label3;
		private Button accentColorButton;
		private TrackBar cameraFrustumAlphaTrackBar;
		private Label label4;
		private NumericUpDown fovNumericUpDown;
		private Label label5;
		private TabPage tabDiscovery;
		private NumericUpDown sleepNumericUpDown;
		private Label label6;
		private CheckBox traceDelayCheckBox;
		private TabPage tabGeneral;
		private CheckBox noHitTestCheckBox;
		private ContextMenuStrip contextMenuStrip;
		private TabPage tabAmbientOcclusion;
		private Label label8;
		private TrackBar aoRadiusTrackBar;
		private CheckBox aoOnlyCheckBox;
		private NumericUpDown aoRadiusNumericUpDown;
		private TabPage tabSubD;
		private TabPage tabSnapshot;
		private NumericUpDown snapshotSizeScaleNumericUpDown;
		private NumericUpDown imageTileSizeNumericUpDown;
		private Label label7;
		private Label imageTileSizeLabel;
		private TabPage tabFpsReport;
    private CheckBox updateHudPosCheckBox;
    private CheckBox runAsyncCheckBox;
    private System.Windows.Forms.NumericUpDown spinCountNumericUpDown;
		private System.Windows.Forms.Label spinCountLabel;
    private System.Windows.Forms.NumericUpDown runCountNumericUpDown;
    private System.Windows.Forms.Label runLabel;
    private Label fpsLabel;
    private RadioButton paintOnRequestRadioButton;
    private RadioButton paintOnRenderingRadioButton;
    private Label styleLabel;
    private ComboBox styleComboBox;
    private Label fpsValueLabel;
		private NumericUpDown moveAmountNumericUpDown;
		private Label moveAmountLabel;

		#endregion
	}
}
