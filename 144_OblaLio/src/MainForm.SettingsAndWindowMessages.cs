using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Gx = DxWrapper.Gx;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Win32;
using DevComponents.DotNetBar.Rendering;
using OblaLio.Core;
using Microsoft.Win32;
using OblaLio.Journal;
using OblaLio.Ribbon;
using OblaLio.ViewModels;

namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, ILoupe, IScreenKeys, IRadialMenu, IMainForm
    {
        #region Closing

        internal void DisableFadeAnimationsAfterClose()
        {
            if (!IsClosing)
                return;

            try
            {
                SetInvisible(fileButtonItem);

                try
                {
                    if (ribbonControl1 != null && ribbonControl1.Items != null)
                    {
                        foreach (ButtonItem buttonItem in Walk.Filter<ButtonItem>(ribbonControl1.Items))
                        {
                            SetInvisible(buttonItem);
                        }
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    FormHelper.TraverseControls(this, null, new FormHelper.ControlMethod(SetInvisible));
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        private void SetInvisible(ButtonItem buttonItem)
        {
            try
            {
                if (buttonItem != null && !buttonItem.IsDisposed)
                {
                    buttonItem.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void SetInvisible(Control control)
        {
            try
            {
                if (control is RibbonBar && control != null && !control.IsDisposed)
                {
                    control.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Settings

        private void SetCustomWindowSize()
        {
            if (License.Instance.IsTorbeFen && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.WindowSize = new System.Drawing.Size(1340, 850);
                UserSettings.Default.AdjustOEMSettings = false;
            }
        }

        private void LoadUISettings()
        {
            System.Drawing.Size? commandLineSize = CommandLine.Instance.WindowSize;
            System.Drawing.Size windowSize = UserSettings.Default.WindowSize;
            if (ApplicationHelper.Instance.DpiScale > 1f && UserSettings.Default.WindowSize == new System.Drawing.Size(1240, 800))
            {
                windowSize = new System.Drawing.Size(ApplicationHelper.Instance.ScaleDpiValue(1240), ApplicationHelper.Instance.ScaleDpiValue(800));
            }
            Size = commandLineSize.HasValue ? commandLineSize.Value : windowSize;

            System.Drawing.Point? location = CommandLine.Instance.WindowLocation;
            if (!location.HasValue)
            {
                location = UserSettings.Default.WindowLocation;
            }

            if (location.HasValue)
            {
                Location = location.Value;
            }
            else
            {
                System.Drawing.Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                int x = (workingArea.Width - Size.Width) / 2;
                int y = (workingArea.Height - Size.Height) / 2;
                Location = new System.Drawing.Point(x, y);
            }

            ColorPicker.SetCustomColors(UserSettings.Default.ColorDialogCustomColors);
        }

        private void LoadUnitsSettings()
        {
            Units metric = Units.Metric.CreateLocalCopy();
            Units imperial = Units.Imperial.CreateLocalCopy();
            Units secondaryToMetric = Units.SecondaryToMetric.CreateLocalCopy();
            Units secondaryToImperial = Units.SecondaryToImperial.CreateLocalCopy();

            UserSettings.Default.CopyToUnitsOfType(metric);
            UserSettings.Default.CopyToUnitsOfType(imperial);
            UserSettings.Default.CopyToUnitsOfType(secondaryToMetric);
            UserSettings.Default.CopyToUnitsOfType(secondaryToImperial);

            Units.Imperial = imperial;
            Units.Metric = metric;
            Units.SecondaryToMetric = secondaryToMetric;
            Units.SecondaryToImperial = secondaryToImperial;

            switch (UserSettings.Default.UnitsType)
            {
                case UnitsType.Metric:
                    Units.Default = Units.Metric;
                    Units.DefaultSecondary = Units.SecondaryToMetric;
                    break;
                case UnitsType.Imperial:
                    Units.Default = Units.Imperial;
                    Units.DefaultSecondary = Units.SecondaryToImperial;
                    break;
            }
        }

        private void SaveSettings()
        {
            if (OblaLio.UserInterface.Session.Current.IsJournalRunning)
                return;

            if (headless)
                return;

            RibbonManager.Instance.SaveQatLayout();
            SaveMruSettings();

            UserSettings.Default.WindowState = WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                UserSettings.Default.WindowSize = Size;
                UserSettings.Default.WindowLocation = Location;
            }
            else
            {
                UserSettings.Default.WindowSize = RestoreBounds.Size;
                UserSettings.Default.WindowLocation = RestoreBounds.Location;
            }

            UserSettings.Default.ColorDialogCustomColors = ColorPicker.GetCustomColors();
            UserSettings.Default.Save();
            SaveDockingSettings(false);
        }

        private void UserSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("ShowPreviewBar" == e.PropertyName)
            {
                MainFormManager.DockingManager.ShowDockingContainerTab(OblaLio.PreviewDockBar.PreviewContainerName, UserSettings.Default.ShowPreviewBar);
            }

            if ("MaxMruEntries" == e.PropertyName)
            {
                mruFiles.Limit = UserSettings.Default.MaxMruEntries;
            }

            if ("ShowProgressPopup" == e.PropertyName && UserSettings.Default.ShowProgressPopup)
            {
                CreateProgressForm();
            }

            ribbonControl1.KeyTipsEnabled = UserSettings.Default.ShowKeyTips;
            ToolTipsEnabled = UserSettings.Default.ShowTooltips;
        }

        private void LegacyBehavior_ActiveVersionChanged(object sender, ValueChangedEventArgs<double> e)
        {
            if (LegacyBehavior.IsCurrent(1.258))
            {
                OblaLio.UserInterface.Session.EdgeColorTarget = EdgeColorTarget.Edge;
                OblaLio.UserInterface.Session.FaceColorTarget = FaceColorTarget.Face;
                return;
            }

            OblaLio.UserInterface.Session.EdgeColorTarget = EdgeColorTarget.Body;
            OblaLio.UserInterface.Session.FaceColorTarget = FaceColorTarget.Body;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (OblaLio.UserInterface.Session.Current.IsJournalRunning && !OblaLio.SessionCore.SessionCore.IsExitingApp)
            {
                JournalManager.Instance.OnReplayOutcome(ReplayOutcome.Failure);
                JournalManager.Instance.SetLastError(ReplayOutcome.Failure, "Application closing while journal is running.");
            }
        }

        #endregion

        #region Window messages

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // WM_QUERYENDSESSION
            if (m.Msg == 17)
            {
                if (m.LParam.ToInt64() == 1)
                {
                    UICommandManager.Instance.TakeAwayIdle();
                    m.Result = (IntPtr)1;
                    return;
                }
            }

            // WM_ENDSESSION
            if (m.Msg == 22)
            {
                if (m.WParam.ToInt32() == 1 && m.LParam.ToInt64() == 1)
                {
                    m.Result = IntPtr.Zero;
                    OblaLio.UserInterface.Session.Current.ProcessingEndSession = true;
                }
            }

            // WM_COPYDATA
            if (m.Msg == 74)
            {
                Trace.WriteLine("Got CopyData");
                string fileName = string.Empty;
                UnsafeNativeMethods.COPYDATASTRUCT copyData = (UnsafeNativeMethods.COPYDATASTRUCT)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(UnsafeNativeMethods.COPYDATASTRUCT));
                if (copyData.cbData > 0)
                {
                    fileName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(copyData.lpData).Substring(0, copyData.cbData);
                    if (fileName.ToLower().EndsWith(".scjournal"))
                    {
                        JournalRunner.Instance.RunJournal(fileName);
                    }
                    else
                    {
                        Trace.WriteLine("...opening files from CopyData");
                        OpenFiles(CollectionHelper.Create<string>(new string[] { fileName }));
                    }
                }
            }

            if (CommandLine.Instance.JournalRunBackground)
            {
                // WM_ACTIVATE, WM_ACTIVATEAPP
                if (m.Msg == 6 || m.Msg == 28)
                {
                    if (previousForegroundWnd != IntPtr.Zero)
                    {
                        UnsafeNativeMethods.SetForegroundWindow(previousForegroundWnd);
                    }
                    MoveToBackground(true);
                }
                // WM_NCCREATE
                else if (m.Msg == 129)
                {
                    previousForegroundWnd = UnsafeNativeMethods.GetForegroundWindow();
                }
            }

            // WM_NCACTIVATE
            if (GraphicsSceneContext.IsMultiTouchEnabled && m.Msg == 134)
            {
                if (m.WParam == IntPtr.Zero && m.LParam != IntPtr.Zero && screenKeys != null && m.LParam == screenKeys.Handle)
                {
                    m.Result = IntPtr.Zero;
                    return;
                }
                base.WndProc(ref m);
                return;
            }

            // WM_PAINT
            if (m.Msg == 15)
            {
                if (!optionsFormCreated)
                {
                    optionsFormCreated = true;
                    if (!CommandLine.Instance.JournalExitWhenDone && IncubatorOptions.CacheOptionsForm)
                    {
                        optionsTimer = new System.Windows.Forms.Timer { Interval = 100 };
                        optionsTimer.Tick += InitializeOptionsForm;
                        optionsTimer.Start();
                    }
                }
            }
            else if (m.Msg == ThreeDConnexion.WM_3DMOUSE)
            {
                m.Result = ThreeDConnexion.ProcessEvent(Handle, m.WParam, m.LParam);
            }

            // WM_SHOWWINDOW
            if (CommandLine.Instance.Headless && m.Msg == 24 && m.WParam == IntPtr.Zero)
            {
                SaveDockingSettings(true);
            }

            base.WndProc(ref m);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (WindowState == FormWindowState.Minimized && !GraphicsSceneContext.GraphicsDevice.IsShut)
            {
                Gx.Device.OnMinimized();
            }

            if (statusPopupForm != null && statusPopupForm.Visible)
            {
                statusPopupForm.Hide();
            }

            SetCachedInterruptButtonLocation();
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            SetCachedInterruptButtonLocation();
        }

        #endregion

        #region Tabs

        private void SessionUpdated(object sender, EventArgs e)
        {
            updateLayerButtons = true;
            UpdateTabs();
            if (IncubatorOptions.SmallUnitsModeling)
            {
                MainFormManager.SetWindowTitle();
            }
        }

        internal static void UpdateTabs()
        {
            IEnumerable<IInteractionWindow> deletedWindows = InteractionWindows.Where(window => window.ObjectIsDeleted);
            if (!deletedWindows.Any())
                return;

            using (OblaLio.UserInterface.Session.Current.SuspendGraphics())
            {
                foreach (IInteractionWindow window in deletedWindows.ToArray())
                {
                    MainFormManager.CloseWindow(window);
                }
            }
        }

        #endregion

        #region IMainFormManager

        #region item click callbacks

        void ILoupe.ShowLoupe(GraphicsScene scene)
        {
            if (loupe == null || loupe.IsDisposed)
            {
                loupe = new Loupe();
            }
            loupe.SetCurrentScene(scene);
            loupe.Show(this);
        }

        void ILoupe.CloseLoupe()
        {
            if (loupe != null) loupe.Close();
        }

        void ILoupe.UpdateLoupe()
        {
            loupe.UpdateLoupe();
        }

        void ILoupe.UpdateLoupe(GraphicsScene scene)
        {
            loupe.SetCurrentScene(scene);
            loupe.UpdateLoupe();
        }

        bool ILoupe.IsVisible
        {
            get { return loupe != null && !loupe.IsDisposed && loupe.Visible; }
        }

        IHostWindow IScreenKeys.ActiveWindow
        {
            get { return InteractionWindow.ActiveWindow; }
        }

        bool IScreenKeys.IsVisible
        {
            get { return screenKeys != null && screenKeys.Visible; }
        }

        void IScreenKeys.ShowScreenKeys()
        {
            if (screenKeys == null)
            {
                screenKeys = new ScreenKeys(this);
            }
            screenKeys.Show();
        }

        void IScreenKeys.CloseScreenKeys()
        {
            if (screenKeys != null) screenKeys.Close();
        }
        #endregion

        #endregion

        #region Visible, Headless
        bool IRadialMenu.TryShowRadialMenuUsingRockerGesture()
        {
            if (!ButtonHelper.IsPressed(MouseButtons.Left)) return false;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return false;

            GraphicsScene scene = window.ActiveView;
            if (scene == null) return false;

            GraphicsWindow graphicsWindow = window as GraphicsWindow;
            if (graphicsWindow == null) return false;

            if (window.ViewManipulation != ViewManipulation.Rotate) return false;

            var leftMouseDownScreenPos = graphicsWindow.LeftMouseDownScreenPos;
            var leftMouseDownPosScene = scene.PointToClient(leftMouseDownScreenPos);
            
            var currentMousePos = Cursor.Position;
            var currentMousePosScene = scene.PointToClient(currentMousePos);

            var threshold = ApplicationSettings.Default.DragThreshold;
            if (Math.Abs(currentMousePosScene.X - leftMouseDownPosScene.X) > threshold ||
                Math.Abs(currentMousePosScene.Y - leftMouseDownPosScene.Y) > threshold)
            {
                return false;
            }

            if (window.MouseOperation != MouseOperation.None) return false;

            RadialMenuManager.Instance.ShowRadialMenu(currentMousePos, RadialMenuAction.AutoFit);
            return true;
        }

        void IRadialMenu.ShowRadialMenu(System.Drawing.Point location, RadialMenuAction action)
        {
            if (location.IsEmpty)
            {
                location = Cursor.Position;
            }
            RadialMenuManager.Instance.ShowRadialMenu(location, action);
        }

        void IRadialMenu.HideRadialMenu()
        {
            RadialMenuManager.Instance.HideRadialMenu();
        }

        bool IRadialMenu.IsRadialMenuVisible
        {
            get { return RadialMenuManager.Instance.IsRadialMenuVisible; }
        }

        bool IRadialMenu.IsPointInCenter(System.Drawing.Point screenPoint)
        {
            return RadialMenuManager.Instance.IsPointInCenter(screenPoint);
        }

        void IRadialMenu.CycleRadialMenu(int delta)
        {
            RadialMenuManager.Instance.CycleRadialMenu(delta);
        }
        #endregion
        
        public bool Headless
        {
            get { return headless; }
            internal set
            {
                headless = value;
            }
        }

        public bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (value == base.Visible) return;
                headless = !value;

                using (new SetFlag(headlessValueSet, true, true))
                {
                    base.Visible = value;
                }

                var docking = MainFormManager.DockingManager;
                if (docking != null)
                    docking.SetUndockedBarVisibility(value);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!headlessValueSet)
            {
                headless = !Visible;

                var docking = MainFormManager.DockingManager;
                if (docking != null)
                    docking.SetUndockedBarVisibility(Visible);
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Overridden to allow Headless to be changed
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && headless)
                // simulate the form being loaded so the headless window is initialised
                OnLoad(EventArgs.Empty);
            else
                base.SetVisibleCore(value);
        }
        #region Non-trivial properties

        protected override bool CanEnableIme
        {
            get { return true; }
        }

        #endregion

        #region IMainForm members
        public IStructureView IStructureView
        {
            get { return StructureView; }
        }
        #endregion

        #region Initialize Components

        #region Special Results Module

        private void MaybeCreateSpecialResultsModule()
        {
            srModule = SpecialResultsModule.TryCreate(DesignManager.Instance, commandContainer, ViewModels.SpecialResults);
            if (srModule != null)
            {
                moduleManager.Add(srModule);

                GraphicsSceneContext.SrModule = srModule;
            }
        }

        #endregion

        private void LoadModules()
        {
            DesignManager manager = DesignManager.Instance;

            IBaseModule module = SheetMetalModule.TryCreate(manager, commandContainer);
            if (module != null)
            {
                moduleManager.Add(module);
            }

            if (!License.Instance.IsTorbeFen)
            {
                module = AssemblyConfigurationsModule.TryCreate(manager, commandContainer);
                if (module != null)
                {
                    moduleManager.Add(module);
                }
            }

            module = AdditiveMfgModule.TryCreate(manager, commandContainer);
            if (module != null)
            {
                moduleManager.Add(module);
            }

            if (File.Exists(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                "specialresults.dll")))
            {
                MaybeCreateSpecialResultsModule();
            }
            module = SnippetModule.TryCreate(manager, commandContainer);
            if (module != null)
            {
                moduleManager.Add(module);
            }

            module = ErrorGeometryModule.TryCreate(manager, commandContainer);
            if (module != null)
            {
                moduleManager.Add(module);
            }

            if (!(IncubatorOptions.MelmedexModelingIntegrationDelayedLoad || IncubatorOptions.MelmedexModelingIntegration) &&
                CyroTra.MelmedexEnvironment.IsPELRAVEXEnvironment &&
                !ApplicationHelper.Instance.SpecialResultsActive)
            {
                IncubatorOptions.MelmedexMeshingIntegrationDelayedLoad = true;
            }

            bool incubatorDelayedLoad = IncubatorOptions.MelmedexModelingIntegrationDelayedLoad || IncubatorOptions.MelmedexMeshingIntegrationDelayedLoad;
            MelmedexModelingModule modelingModule = MelmedexModelingModule.TryCreate(DesignManager.Instance, commandContainer, incubatorDelayedLoad);
            if (modelingModule != null)
            {
                moduleManager.Add(modelingModule);

                module = MelmedexMeshingModule.TryCreate(modelingModule, manager, commandContainer);
                if (module != null)
                {
                    moduleManager.Add(module);
                }
            }

            module = KeyShotModule.TryCreate(this, manager, commandContainer);
            if (module != null)
            {
                moduleManager.Add(module);
            }

            module = TeamcenterModule.TryCreate(manager, commandContainer);
            if (module != null)
            {
                moduleManager.Add(module);
            }

            module = MelmedexMapdlModule.TryCreate(manager, commandContainer);
            if (module != null)
            {
                moduleManager.Add(module);
            }

            module = AdvancedSketchingModule.TryCreate(manager, commandContainer);
            if (module != null)
            {
                moduleManager.Add(module);
            }
        }

        public void UpdateTaskbarContextName()
        {
            try
            {
                if (ApplicationHelper.IsWin7 && !String.IsNullOrEmpty(OEMConfig.Instance.OEMTaskbarContextMenuName))
                {
                    string exeName = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    RegistryKey cuKey = Registry.CurrentUser.OpenSubKey(MUICacheKey, true);

                    // Just a simple key=value entry will do
                    cuKey.SetValue(exeName, OEMConfig.Instance.OEMTaskbarContextMenuName, RegistryValueKind.String);
                    cuKey.Close();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error updating context menu: " + ex.Message);
                // Ignore -- we are not too concerned about what the context menu is, now, are we?
            }
        }
        #endregion

        #region Event handlers

        #region IMainForm
        bool IMainForm.IsMelmedexMeshTabVisible
        {
            get
            {
                return MelmedexMeshingModule.IsMelmedexMeshTabVisible;
            }
        }
        // evaluations should be all of one type because they are from a multiselection in the selection context
        MiniToolbarBase IMainForm.GetMiniToolbarForObject(ICollection<IEvaluation> evals)
        {
            if (!evals.Any())
                return null;

            RibbonVersion version;
            string xml = null;
            MiniToolbarBase miniToolbar = null;

            foreach (ICustomSelectionHandler handler in ApplicationManager.Application.CustomSelectionHandlers)
            {
                if (handler.HandlesType(evals.First()))
                {
                    xml = handler.GetToolbarLayout(evals, out version);
#if INTERNAL_BUILD && !MAIA_BUILD
                    if (!String.IsNullOrEmpty(xml))
                    {
                        miniToolbar = new AddInXmlMiniToolbar(xml, version);
                        break;
                    }
#endif
                }
            }

            return miniToolbar;
        }

        internal void AddEmbeddedReturnButton(UICommand command)
        {
            foreach (object item in ribbonControl1.Items)
            {
                RibbonTabItem tabItem = item as RibbonTabItem;
                if (tabItem != null)
                {
                    RibbonBar bar = new RibbonBar();
                    bar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
                    bar.Text = "AIM";
                    bar.Location = new System.Drawing.Point(0, 0);
                    tabItem.Panel.Controls.Add(bar);

                    ButtonItem btn = new ButtonItem();
                    btn.ButtonStyle = eButtonStyle.ImageAndText;
                    btn.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
                    UICommandManager.Instance.SetUICommand(btn, command);

                    bar.Items.Add(btn);
                }
            }
        }

        void IMainForm.CloseAllScriptWindows()
        {
            try
            {
                foreach (var item in MainFormManager.DockingManager.DockContainers.OfType<ScriptEditorDockItem>().ToList())
                    item.Dispose();

                if (OblaLio.UserInterface.Session.Current.ScriptingContext.HasEnvironment &&
                    OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment != null)
                    OblaLio.ViewModels.Script.FeatureTrackEditorViewModel.Instance.WorkbenchClosing = true;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region form level definitions

        #region Dev Menu

        private void InitializeIncubatorOptions()
        {
            debugButtonItem.SubItems.Remove(debugIncubatorOptionsButtonItem);
            debugButtonItem.SubItems.Remove(debugDeveloperOptionsButtonItem);

            AddMenuItems(IncubatorOptionType.AcisDebugOption, debugAcisDeveloperOptionsButtonItem);
        }

        private void AddMenuItems(IncubatorOptionType incubatorOptionType, ButtonItem buttonItem)
        {
            MultiValueDictionary<IncubatorCategory, IncubatorOption> categoryPairs = new MultiValueDictionary<IncubatorCategory, IncubatorOption>();
            foreach (IncubatorOption incubatorOption in IncubatorOptions.Options)
            {
                if (incubatorOption.Type == incubatorOptionType)
                {
                    categoryPairs.Add(incubatorOption.Category, incubatorOption);
                }
            }

            // temporary fix, we want categories at the top of the list
            foreach (bool flag in Walk.Over<bool>(false, true))
            {
                foreach (KeyValuePair<IncubatorCategory, ICollection<IncubatorOption>> incubatorCategory in categoryPairs)
                {
                    if (flag != (incubatorCategory.Key != IncubatorCategory.None))
                    {
                        ButtonItem subItem;
                        if (incubatorCategory.Key == IncubatorCategory.None)
                        {
                            subItem = buttonItem;
                        }
                        else
                        {
                            IncubatorCategoryConverter c = new OblaLio.IncubatorCategoryConverter();
                            string categoryName = c.ConvertToString(incubatorCategory.Key);
                            subItem = new ButtonItem();
                            subItem.Text = categoryName;
                            buttonItem.SubItems.Add(subItem);
                            subItem.ExpandChange += incubatorOptionsButtonItem_ExpandChange;
                        }

                        foreach (IncubatorOption incubatorOption in incubatorCategory.Value)
                        {
                            ButtonItem subItemItem = new ButtonItem();
                            subItemItem.Text = incubatorOption.Name;
                            subItemItem.Tag = incubatorOption;
                            subItemItem.Checked = incubatorOption.Checked;
                            subItemItem.Click += incubatorOptionButtonItem_Click;
                            subItem.SubItems.Add(subItemItem);
                        }
                    }
                }
            }

            buttonItem.ExpandChange += incubatorOptionsButtonItem_ExpandChange;
        }

        private void incubatorOptionsButtonItem_ExpandChange(object sender, EventArgs e)
        {
            // resync the check boxes
            foreach (ButtonItem subItem in (sender as ButtonItem).SubItems)
            {
                IncubatorOption incubatorOption = subItem.Tag as IncubatorOption;
                if (incubatorOption != null)
                {
                    subItem.Checked = incubatorOption.Checked;
                }
            }
        }

        private void incubatorOptionButtonItem_Click(object sender, EventArgs e)
        {
            ButtonItem buttonItem = sender as ButtonItem;
            buttonItem.Checked = !buttonItem.Checked;
            IncubatorOption incubatorOption = buttonItem.Tag as IncubatorOption;
            incubatorOption.Checked = buttonItem.Checked;
        }

        private void InitializeVisualBreakpoints()
        {
            debugButtonItem.SubItems.Remove(debugVisualBreakpointsButtonItem);
        }

        private void visualBreakpointButtonItem_Click(object sender, EventArgs e)
        {
            ButtonItem buttonItem = sender as ButtonItem;
            buttonItem.Checked = !buttonItem.Checked;
            VisualBreakpoint.SetBreakpoint(buttonItem.Text, buttonItem.Checked);
        }
        #endregion
        #endregion
        #endregion
    }
}
