/*
 * Event handlers and helpers for the special results module, covering the streamline commands,
 * icon bitmaps, value formatting, sample-model checks, module creation and reactions to document,
 * solution, tool and closing events. The streamline toggle commands change the active streamline
 * proxy and copy its setting onto every other proxy being edited, so all streamlines stay alike.
 * Shared static bitmaps are built by CreateStaticImages and freed by DisposeStaticImages, which
 * runs while the main form closes. TryCreate builds the module only when the license and options
 * allow; the constructor subscribes to events, and MainForm_FormClosing tears that work down.
 * Several handlers reset displays and rebuild proxies in a fixed order whenever the document,
 * solution or time integration type changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using AmiNominal;
using RalvoLio.ViewModels;
using Unity;
using Microsoft.Win32;
using OblaLio.Core;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Modules.SpecialResults;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.TranslatorUtilities;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Overlay;
using OblaLio.VisualizationTool;
using Application = System.Windows.Application;
using Color = System.Drawing.Color;
using MessageBox = System.Windows.Forms.MessageBox;

namespace OblaLio
{
    /// <summary>
    /// The special results module is responsible for configuring the UI for SpecialResults.
    /// A majority of special results functionality is provided in the SpecialResultsFoundation assembly.
    /// </summary>
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {
        #region Properties

        /// <summary>
        /// A settable flag held by the module; nothing in this part of the class reads or writes
        /// it.
        /// </summary>
        internal Flag AddingLoadCase { get; set; }

        /// <summary>
        /// Read-only access to the module's streamline mini toolbar, returned from its backing
        /// field.
        /// </summary>
        internal SpecialResultsMiniToolbar MiniToolbar
        {
            get { return miniToolbar; }
        }

        #endregion Properties

        #region UI Commands (XML)

        #region Streamlines

        /// <summary>
        /// Toggles streamline animation for the line tool's animatables in the active window.
        /// Stopping also calls SetStreamlineLength after the animatables halt; starting doesn't.
        /// </summary>
        private void srStreamlinesStartAnimationCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            ICollection<IVisualizationAnimatable> animatables = GetAnimatables(VisualizationToolType.LineToolInstance);
            var window = InteractionWindow.ActiveWindow;
            var isAnimationOn = StreamlinesAnimationOn;
            if (isAnimationOn)
            {
                StopAnimation(window, animatables);
                SetStreamlineLength();
            }
            else
                StartAnimation(window, animatables);
        }

        /// <summary>
        /// Runs on each UI update to keep the button in step with the streamline state. With no
        /// active window it returns early and leaves the button as it was.
        /// </summary>
        private void srStreamlinesStartAnimationCommand_Update(object sender, EventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null) return;

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = StreamlinesOn;

            cmd.Checked = StreamlinesAnimationOn;

            if (StreamlinesAnimationOn)
            {
                // The icon, text and hint are only assigned when the text differs, so repeated
                // updates don't reset the same values each time.
                if (cmd.Text != Properties.Resources.SrStopAnimation)
                {
                    cmd.ToolkitImageResource = "PlaybackPauseIcon";
                    cmd.Text = Properties.Resources.SrStopAnimation;
                    cmd.Hint = Properties.Resources.SrStopAnimation;
                }
            }
            else
            {
                if (cmd.Text != Properties.Resources.SrStartAnimation)
                {
                    cmd.ToolkitImageResource = "PlaybackPlayIcon";
                    cmd.Text = Properties.Resources.SrStartAnimation;
                    cmd.Hint = Properties.Resources.SrStartAnimation;
                }
            }
        }

        /// <summary>
        /// The button always passes false, so the active proxy's Reverse flag is toggled rather
        /// than only synced.
        /// </summary>
        private void srStreamlinesReverseCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetStreamlineReversed(false);
        }

        /// <summary>
        /// Uses ActiveStreamlineProxy as the reference value. When there is none, the first proxy
        /// from GetStreamlineProxiesToEdit takes that role for the whole loop.
        /// </summary>
        private void SetStreamlineReversed(bool isSyncing)
        {
            // reverse the active proxy first.  then the rest.
            IStreamlineToolProxy activeStreamlineProxy = ActiveStreamlineProxy;
            foreach (IStreamlineToolProxy proxy in GetStreamlineProxiesToEdit())
            {
                if (activeStreamlineProxy == null)
                    activeStreamlineProxy = proxy;
                SetStreamlineReversed(proxy, activeStreamlineProxy, isSyncing);
            }
        }

        /// <summary>
        /// An active proxy toggles Reverse unless isSyncing is set; an inactive proxy copies the
        /// reference proxy's value. Example with isSyncing true, active Reverse true and two
        /// inactive proxies at false: the active proxy stays true and both others become true.
        /// </summary>
        private void SetStreamlineReversed(IStreamlineToolProxy proxy, IStreamlineToolProxy activeStreamlineProxy,
            bool isSyncing)
        {
            // Neither proxy may be null; the caller's fallback to the first proxy guarantees a
            // reference inside its loop.
            Argument.IsNotNull("proxy", proxy);
            Argument.IsNotNull("activeStreamlineProxy", activeStreamlineProxy);

            if (proxy.IsActive && !isSyncing)
                proxy.Reverse = !proxy.Reverse;
            else if (!proxy.IsActive)
                proxy.Reverse = activeStreamlineProxy.Reverse;
        }

        /// <summary>
        /// Enabled only while streamlines are shown and an active proxy exists. Checked mirrors
        /// that proxy's Reverse flag and is false when there is no proxy.
        /// </summary>
        private void srStreamlinesReverseCommand_Update(object sender, EventArgs e)
        {
            StreamlineToolProxy proxy = ActiveStreamlineProxy;

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = StreamlinesOn && proxy != null;
            cmd.Checked = proxy != null && proxy.Reverse;
        }

        /// <summary>
        /// Passes false so the active proxy's DrawArrows flag is toggled and the other proxies then
        /// copy it.
        /// </summary>
        private void srStreamlinesDrawArrowsCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetStreamlineDrawArrows(false);
        }

        /// <summary>
        /// Same pattern as SetStreamlineReversed: the active proxy, or the first edited proxy when
        /// none is active, is the reference for DrawArrows.
        /// </summary>
        private void SetStreamlineDrawArrows(bool isSyncing)
        {
            // set the active proxy first, then others to sync to active
            IStreamlineToolProxy activeStreamlineProxy = ActiveStreamlineProxy;
            foreach (IStreamlineToolProxy proxy in GetStreamlineProxiesToEdit())
            {
                if (activeStreamlineProxy == null)
                    activeStreamlineProxy = proxy;
                SetStreamlineDrawArrows(proxy, activeStreamlineProxy, isSyncing);
            }
        }

        /// <summary>
        /// An active proxy flips DrawArrows unless isSyncing is set; an inactive proxy takes the
        /// reference proxy's value. An active proxy with isSyncing true is left unchanged.
        /// </summary>
        private void SetStreamlineDrawArrows(IStreamlineToolProxy proxy, IStreamlineToolProxy activeStreamlineProxy,
            bool isSyncing)
        {
            Argument.IsNotNull("proxy", proxy);
            Argument.IsNotNull("activeStreamlineProxy", activeStreamlineProxy);

            if (proxy.IsActive && !isSyncing)
                proxy.DrawArrows = !proxy.DrawArrows;
            else if (!proxy.IsActive)
                proxy.DrawArrows = activeStreamlineProxy.DrawArrows;
        }

        /// <summary>
        /// Enabled only with streamlines on and an active proxy; checked when that proxy draws
        /// arrows.
        /// </summary>
        private void srStreamlinesDrawArrowsCommand_Update(object sender, EventArgs e)
        {
            StreamlineToolProxy proxy = ActiveStreamlineProxy;

            UICommand cmd = (UICommand)sender;
            cmd.Enabled = StreamlinesOn && proxy != null;
            cmd.Checked = proxy != null && proxy.DrawArrows;
        }

        /// <summary>
        /// Places the images side by side with a 1 pixel transparent gap between neighbours. The
        /// height comes from the first image, and the array must hold at least one image. Example:
        /// three 16 pixel wide icons give a bitmap 16*3+2 = 50 pixels wide, drawn at x = 0, 17 and
        /// 34.
        /// </summary>
        private static Bitmap CombineImages(Bitmap[] images)
        {
            int imageWidth = images[0].Width;
            Bitmap bitmap = new Bitmap(images.Sum(i => i.Width) + images.Length - 1, images[0].Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                int currentIndex = 0;
                for (int i = 0; i < images.Length; i++)
                {
                    g.DrawImage(images[i], currentIndex, 0);
                    currentIndex += images[i].Width + 1;
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Returns a separate bitmap with the same size and content, so the copy can be recoloured
        /// without touching the source.
        /// </summary>
        private static Bitmap CopyImage(Bitmap image)
        {
            var bitmap = new Bitmap(image);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                g.DrawImage(image, 0, 0);
            }
            return bitmap;
        }

        /// <summary>
        /// Builds the shared static icons; every bitmap made here is freed in DisposeStaticImages.
        /// The three group bitmaps get fixed ARGB colours. Each solution icon comes in an inactive
        /// form (white) and an active form (dark orange).
        /// </summary>
        private static void CreateStaticImages()
        {
            StructuralGroup = new Bitmap(Properties.ImageResources.SolutionStructural16);
            ImageOperations.ChangeBitmapColor(StructuralGroup, Color.FromArgb(255, 129, 70, 126));
            ThermalGroup = new Bitmap(Properties.ImageResources.SolutionThermal16);
            ImageOperations.ChangeBitmapColor(ThermalGroup, Color.FromArgb(255, 180, 0, 20));
            ElectricalGroup = new Bitmap(Properties.ImageResources.SolutionElectricalConduction16);
            ImageOperations.ChangeBitmapColor(ElectricalGroup, Color.FromArgb(255, 51, 141, 33));

            StructuralSolutionIcon = new Bitmap(Properties.ImageResources.SolutionStructural16);
            // The active variant is copied before either copy is recoloured, so both start from
            // the same uncoloured resource.
            StructuralActiveSolutionIcon = CopyImage(StructuralSolutionIcon);
            SetSolutionImageColor(StructuralSolutionIcon, false);
            SetSolutionImageColor(StructuralActiveSolutionIcon, true);

            ThermalSolutionIcon = new Bitmap(Properties.ImageResources.SolutionThermal16);
            ThermalActiveSolutionIcon = CopyImage(ThermalSolutionIcon);
            SetSolutionImageColor(ThermalSolutionIcon, false);
            SetSolutionImageColor(ThermalActiveSolutionIcon, true);

            FluidSolutionIcon = new Bitmap(Properties.ImageResources.SolutionFluid16);
            FluidActiveSolutionIcon = CopyImage(FluidSolutionIcon);
            SetSolutionImageColor(FluidSolutionIcon, false);
            SetSolutionImageColor(FluidActiveSolutionIcon, true);

            ModalSolutionIcon = new Bitmap(Properties.ImageResources.SolutionModal16);
            ModalActiveSolutionIcon = CopyImage(ModalSolutionIcon);
            SetSolutionImageColor(ModalSolutionIcon, false);
            SetSolutionImageColor(ModalActiveSolutionIcon, true);

            ElectricalSolutionIcon = new Bitmap(Properties.ImageResources.SolutionElectricalConduction16);
            ElectricalActiveSolutionIcon =  CopyImage(ElectricalSolutionIcon);
            SetSolutionImageColor(ElectricalSolutionIcon, false);
            SetSolutionImageColor(ElectricalActiveSolutionIcon, true);

            // Multiphysics icons join the single-physics resources left to right, in the order
            // listed, before recolouring.
            ThermalStressSolutionIcon =
                CombineImages(new[]
                {Properties.ImageResources.SolutionThermal16, Properties.ImageResources.SolutionStructural16});
            ThermalStressActiveSolutionIcon = CopyImage(ThermalStressSolutionIcon);
            SetSolutionImageColor(ThermalStressSolutionIcon, false);
            SetSolutionImageColor(ThermalStressActiveSolutionIcon, true);

            ElectroThermalSolutionIcon =
                CombineImages(new[]
                {
                    Properties.ImageResources.SolutionElectricalConduction16, Properties.ImageResources.SolutionThermal16
                });
            ElectroThermalActiveSolutionIcon = CopyImage(ElectroThermalSolutionIcon);
            SetSolutionImageColor(ElectroThermalSolutionIcon, false);
            SetSolutionImageColor(ElectroThermalActiveSolutionIcon, true);

            ElectroThermalStressSolutionIcon =
                CombineImages(new[]
                {
                    Properties.ImageResources.SolutionElectricalConduction16,
                    Properties.ImageResources.SolutionThermal16, Properties.ImageResources.SolutionStructural16
                });
            ElectroThermalStressActiveSolutionIcon = CopyImage(ElectroThermalStressSolutionIcon);
            SetSolutionImageColor(ElectroThermalStressSolutionIcon, false);
            SetSolutionImageColor(ElectroThermalStressActiveSolutionIcon, true);

            TopoOptIcon = new Bitmap(Properties.ImageResources.TopoOptNode16);
            ActiveTopoOptIcon = CopyImage(TopoOptIcon);
            SetSolutionImageColor(TopoOptIcon, false);
            SetSolutionImageColor(ActiveTopoOptIcon, true);
        }

        /// <summary>
        /// Recolours the bitmap in place through ImageOperations: dark orange for the active
        /// variant, white otherwise.
        /// </summary>
        private static void SetSolutionImageColor(Bitmap bitmap, bool active)
        {
            ImageOperations.ChangeBitmapColor(bitmap, active ? Color.DarkOrange : Color.White);
        }

        /// <summary>
        /// Each bitmap is null-checked, so this can run even if CreateStaticImages never ran or
        /// only partly ran.
        /// </summary>
        private static void DisposeStaticImages()
        {
            if (StructuralGroup != null) StructuralGroup.Dispose();
            if (ThermalGroup != null) ThermalGroup.Dispose();
            if (ElectricalGroup != null) ElectricalGroup.Dispose();
            if (StructuralSolutionIcon != null) StructuralSolutionIcon.Dispose();
            if (StructuralActiveSolutionIcon != null) StructuralActiveSolutionIcon.Dispose();
            if (ThermalSolutionIcon != null) ThermalSolutionIcon.Dispose();
            if (ThermalActiveSolutionIcon != null) ThermalActiveSolutionIcon.Dispose();
            if (FluidSolutionIcon != null) FluidSolutionIcon.Dispose();
            if (FluidActiveSolutionIcon != null) FluidActiveSolutionIcon.Dispose();
            if (ModalSolutionIcon != null) ModalSolutionIcon.Dispose();
            if (ModalActiveSolutionIcon != null) ModalActiveSolutionIcon.Dispose();
            if (ElectricalSolutionIcon != null) ElectricalSolutionIcon.Dispose();
            if (ElectricalActiveSolutionIcon != null) ElectricalActiveSolutionIcon.Dispose();
            if (ThermalStressSolutionIcon != null) ThermalStressSolutionIcon.Dispose();
            if (ThermalStressActiveSolutionIcon != null) ThermalStressActiveSolutionIcon.Dispose();
            if (ElectroThermalSolutionIcon != null) ElectroThermalSolutionIcon.Dispose();
            if (ElectroThermalActiveSolutionIcon != null) ElectroThermalActiveSolutionIcon.Dispose();
            if (ElectroThermalStressSolutionIcon != null) ElectroThermalStressSolutionIcon.Dispose();
            if (ElectroThermalStressActiveSolutionIcon != null) ElectroThermalStressActiveSolutionIcon.Dispose();
            if (TopoOptIcon != null) TopoOptIcon.Dispose();
            if (ActiveTopoOptIcon != null) ActiveTopoOptIcon.Dispose();
        }

        /// <summary>
        /// For each animatable, the window is told before that animatable starts. AnimationStarted
        /// subscribers and the graphics scene's special results proxy are notified once, after all
        /// animatables have started.
        /// </summary>
        internal static void StartAnimation(IHostWindow window,
            ICollection<IVisualizationAnimatable> animatables)
        {
            foreach (IVisualizationAnimatable animatable in animatables)
            {
                window.OnStartSpecialResultsAnimation();
                animatable.StartAnimation();
            }

            if (AnimationStarted != null)
                AnimationStarted(window, EventArgs.Empty);

            GraphicsSceneContext.SpecialResultsProxy.OnStartAnimation();
        }

        /// <summary>
        /// Mirrors StartAnimation in reverse order: each animatable stops before the window is
        /// told. The AnimationStopped event and the scene proxy follow once the loop ends.
        /// </summary>
        internal static void StopAnimation(IHostWindow window,
            ICollection<IVisualizationAnimatable> animatables)
        {
            foreach (IVisualizationAnimatable animatable in animatables)
            {
                animatable.StopAnimation();
                window.OnStopSpecialResultsAnimation();
            }

            if (AnimationStopped != null)
                AnimationStopped(window, EventArgs.Empty);

            GraphicsSceneContext.SpecialResultsProxy.OnStopAnimation();
        }

        #endregion Streamlines

        #endregion UI Commands (XML)

        #region Static Methods

        /// <summary>
        /// A near-zero value snapped to 0 gets the default format from GetFormatStr, giving "0.00",
        /// or "0" when asInt is set. Example: 1234.5 gives "1.23E3" and 0.5 gives "0.500", using
        /// the current culture's decimal separator.
        /// </summary>
        internal static string FormatValue(double value, bool asInt = false)
        {
            //  Values that compare equal to zero are formatted as exactly zero.

            if (Accuracy.CompareDoubles(value, 0.0) == 0)
                value = 0;

            string formatStr = GetFormatStr(value, asInt);

            string format = "{0:" + formatStr + "}";
            return string.Format(CultureInfo.CurrentCulture, format, value);
        }

        /// <summary>
        /// Gets the format string based on the magnitude of the value. Values of 1000 or more, or of 0.1 or less,
        /// use scientific notation; values below 1 use three decimals; all others use two decimals, or none
        /// when <paramref name="asInt"/> is set.
        /// </summary>
        internal static string GetFormatStr(double? value, bool asInt = false)
        {
            // return "0.00E-0" if the truncated log 10 of the value is 3 or more, or -1 or less
            // return "0.000" if the value is below 1
            //  else                     use fixed notation to two decimals (or none as int)
            // zero, infinite and missing values use the default format

            if (value.HasValue)
            {
                // The sign is dropped, so -2500 and 2500 get the same format.
                double val = Math.Abs((double)value); //convert to a log 10 using a positive number
                // Truncation moves toward zero. For 1234.5, log10 is 3.09 and truncates to 3, so
                // scientific notation is used. For 0.05, log10 is -1.30 and truncates to -1, also
                // scientific. For 0.5, log10 is -0.30 and truncates to zero, which falls to the
                // three-decimal case.
                double logTenForVal = Math.Truncate(Math.Log10(val));

                // Zero makes Log10 return negative infinity, so it skips both branches and gets
                // the default format. NaN isn't infinite but fails every comparison, so it also
                // gets the default.
                if (!double.IsInfinity(logTenForVal))
                {
                    if (logTenForVal >= 3 || logTenForVal <= -1)
                    {
                        return "0.00E-0";
                    }
                    else if (logTenForVal == 0 && val < 1)
                    {
                        return "0.000";
                    }
                }
            }

            // Magnitudes from 1 up to just under 1000 arrive here, along with zero, NaN and null
            // values.
            return asInt ? "0" : "0.00";
        }

        /// <summary>
        /// Tests whether the given document is a special results sample model.
        /// </summary>
        public static bool IsSampleModel(IDocument doc)
        {
            // Returns false for a null document or one without a stored path, so unsaved documents
            // never count as sample models.
            string filePath = null;

            if (doc != null)
                filePath = DocManager.Instance.GetDocumentPath(doc);

            if (string.IsNullOrEmpty(filePath))
                return false;

            return IsSampleModel(filePath);
        }

        /// <summary>
        /// The match is case-insensitive on a backslash-separated path fragment, anywhere in the
        /// path. docPath must not be null, because ToLower is called on it directly.
        /// </summary>
        public static bool IsSampleModel(string docPath)
        {
            return docPath.ToLower().Contains(@"library\srmodels");
        }

        /// <summary>
        /// Returns true only when special results are active and the document's path is inside the
        /// sample models folder. In that case it also posts a status message explaining that the
        /// save was refused.
        /// </summary>
        public static bool CannotSaveSpecialResultsSampleModel(IDocument doc)
        {
            if (!ApplicationHelper.Instance.SpecialResultsActive) return false;
            string filePath = null;

            if (doc != null)
                filePath = DocManager.Instance.GetDocumentPath(doc);

            if (string.IsNullOrEmpty(filePath))
                return false;

            if (IsSampleModel(filePath))
            {
                Session.Current.StatusQueue.ReportStatus(Properties.Resources.AttemptToSaveSrSampleModel);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The module over the special results view model: its commands get their handlers, the
        /// result display is made, and the module follows the session and window events, the main
        /// form's ready and closing, the commands run (add-in launches pause the solver) and the
        /// grid type; MainForm_FormClosing undoes it.
        /// </summary>
        private SpecialResultsModule(DesignManager designManager, CoreCommandContainer commandContainer, ISpecialResultsViewModel srViewModel)
            : base(designManager, commandContainer)
        {
            // The view model is stored before any commands are added, since the handlers wired in
            // those calls use it.
            this.srViewModel = srViewModel;

            AddUICommands();
            ResetResultDisplay();

            // Paired with RemoveSpecialResultsEventHandlers in MainForm_FormClosing.
            SpecialResultsEventRegistrar.SetupSpecialResultsEventHandlers();
            MainForm.Instance.Ready += MainForm_Ready;
            MainForm.Instance.FormClosing += MainForm_FormClosing;
            UICommandManager.Instance.CommandExecuting += UICommandManager_CommandExecuting;
            // A weak subscription, so the input manager singleton doesn't hold the module alive
            // through this handler; it is removed again during form closing.
            WeakEventManager<ApolloAdapter.IApolloInputManager, EventArgs>.AddHandler(ApolloAdapter.ApolloInputManager.Instance, "GridTypeChanged", this.GridTypeChanged);
        }

        /// <summary>
        /// Returns null when special results aren't licensed, the tab option is off or the scene
        /// reports special results inactive, so callers must handle a missing module.
        /// </summary>
        public static SpecialResultsModule TryCreate(DesignManager designManager, CoreCommandContainer commandContainer, ISpecialResultsViewModel srViewModel)
        {
            // When the trace environment variable is set, the gating values are written to the
            // trace output. Any exception raised while reading them is swallowed, so tracing can't
            // stop creation.
            if (Environment.GetEnvironmentVariable(SpecialResultsEventRegistrar.SrLoadTraceEnvVar) != null)
            {
                try
                {
                    Trace.WriteLine("IncubatorOptions.SpecialResultsTab= " + IncubatorOptions.SpecialResultsTab);
                    Trace.WriteLine("GraphicsSceneContext.SpecialResultsActive = " + GraphicsSceneContext.SpecialResultsActive);
                }
                catch
                {
                }
            }

            if (!License.Instance.SpecialResults
                // when SpecialResultsActive is false, don't provide Special Results UI
                || !IncubatorOptions.SpecialResultsTab || !GraphicsSceneContext.SpecialResultsActive)
                return null;

            return new SpecialResultsModule(designManager, commandContainer, srViewModel);
        }

        #endregion

        #region Event Handlers

        private void MainForm_Ready(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Blocks the calling thread for 5 milliseconds.
        /// </summary>
        public void Wait()
        {
            Thread.Sleep(5);
        }
     
        /// <summary>
        /// Adaptive grids are chosen only when the adaptive grid option is on and topology
        /// optimization is off; in every other case the grid is uniform.
        /// </summary>
        private void SetAdaptivity()
        {
            ApolloAdapter.ApolloInputManager.Instance.Adaptivity = IncubatorOptions.EnableApolloAdaptiveGrid &&
                                                                   !ApolloTopologyOptimizationInstance.IsEnabled
                ? ApolloAdapter.GridType.Adaptive
                : ApolloAdapter.GridType.Uniform;
        }

        /// <summary>
        /// Reports the new grid type on the status queue, but only while the adaptive grid option
        /// is enabled.
        /// </summary>
        private void GridTypeChanged(object sender, EventArgs args)
        {
            if (IncubatorOptions.EnableApolloAdaptiveGrid)
                Session.Current.StatusQueue.ReportStatus(
                    string.Format("Grid Type set to {0}", ApolloAdapter.ApolloInputManager.Instance.Adaptivity),
                    StatusMessageType.Information);
        }

        /// <summary>
        /// Writes to the main form's special results legend, not to the module's own view model.
        /// </summary>
        public void ShowLegend(bool on)
        {
            MainForm.Instance.ViewModels.SpecialResults.Legend.IsVisible = on;
        }

        /// <summary>
        /// The document must not be null. Removal from the document manager is skipped if the
        /// document is already removed, but its body manager is always removed.
        /// </summary>
        public void CleanupDocument(IDocument document)
        {
            if (!document.IsRemoved) 
                DocManager.Instance.RemoveDocument(document, true);
            BodyManagerHelper.RemoveBodyManager(document);

            ISpecialResultsSolutionManager srSolutionManager = SolutionManager;
            // Documents other than the current solution document stop here. For the current one,
            // every piece of solution state is reset below.
            if (!document.Equals(srSolutionManager.CurrentSolutionDocument))
                return;

            ClearTopoOptInflationPreview();
            ResetResultDisplay();
            ApolloCalculatorHelper.ClearCalculatorManager();
            ClearSrProxies();
            ApolloSolutionDefinitionContextHelper.ClearSolutionRepo();
            srSolutionManager.ClearCurrentSolutionDocument();
            SrBodyManagerHelper.ClearBodies();
            EnableTopologyOptimization(false);
            ApolloDocumentHelper.ResetCurrentDocument();
            // After the reset the global special results panel is made visible again, in case a
            // create-solution tool had hidden it.
            MainForm.Instance.ViewModels.SpecialResults.SpecialResultsGlobal.Visible = true;

        }

        /// <summary>
        /// Acts only for a topology optimization creation command. The solver fidelity is set to
        /// 0.07 only when the root part has no topology optimization data yet, so later creations
        /// keep whatever fidelity was in place.
        /// </summary>
        private void CreateTopologyOptimizationCommand_BeforeCreateTopoOptSettings(object sender, EventArgs e)
        {
            if (!(sender is CreateTopologyOptimizationCommand)) return;

            if (((IEvaluation)CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow)).GetChildren<ITopologyOptimizationData>().Any())
                return;

            ChangeSolverFidelity(0.07f);            
        }


        /// <summary>
        /// Original facets are used for rendering only while topology optimization is disabled.
        /// </summary>
        private void ApolloTopologyOptimizationInstance_EnabledChanged1(object sender, EventArgs e)
        {
            UseOriginalFacetsForRendering(!ApolloTopologyOptimizationInstance.IsEnabled);
        }

        /// <summary>
        /// The voxel size text is refreshed once a body conversion completes.
        /// </summary>
        private void SrBodyManager_BodyConversionCompleted(object sender, EventArgs e)
        {
            SetVoxelSizeText();
        }

        /// <summary>
        /// When the solver is running, it gets the same StartSolver(true) call that launcher
        /// commands trigger. With an active window all tool instance displays are disabled; without
        /// one only the handles are hidden.
        /// </summary>
        private void BeforeClearBodies(object sender, EventArgs args)
        {
            if (IsSolverRunning)
                StartSolver(true);

            if (InteractionWindow.ActiveWindow != null)
                DisabledAllToolInstanceDisplay();
            else
                HideSrHandles();
        }

        /// <summary>
        /// Detaches the session handlers from the outgoing document, so they never fire for a
        /// document that is no longer current.
        /// </summary>
        private void InputManagerManaged_DocumentChanging(object sender, ApolloAdapter.ApolloDocumentChangeEventArgs args)
        {
            SetDocumentSessionChangeEventHandlers(args.Document, false);
        }

        private void InputManagerManaged_DocumentChanged(object sender, ApolloAdapter.ApolloDocumentChangeEventArgs args)
        {
            var currentDoc = args.Document;

            // With no new document, nothing is subscribed and the Apollo display is left as it
            // was.
            if (currentDoc is null) return;

            SetDocumentSessionChangeEventHandlers(currentDoc, true);
            DisableApolloDisplay(VisualizationToolType.ApolloToolInstance);
        }

        /// <summary>
        /// Adds or removes both session handlers together, keeping the subscriptions balanced
        /// across document changes.
        /// </summary>
        private void SetDocumentSessionChangeEventHandlers(ApolloAdapter.IApolloDocument doc, bool set)
        {
            if (doc is null) return;

            if (set)
            {
                doc.SessionChanging += CurrentDocument_SessionChanging;
                doc.SessionChanged += CurrentDocument_SessionChanged;
            }
            else
            {
                doc.SessionChanging -= CurrentDocument_SessionChanging;
                doc.SessionChanged -= CurrentDocument_SessionChanged;
            }
        }

        /// <summary>
        /// Acts only when the add-ins are loaded and the solver is running. Launcher commands are
        /// recognised by the end of their command name, so any prefix before the suffix still
        /// matches.
        /// </summary>
        private void UICommandManager_CommandExecuting(object sender, EventArgs e)
        {
            if (!ApplicationHelper.Instance.MelmedexAddinsLoaded)
                return;

            if (solverUIState != UISolverState.Running)
                return;

            UICommand cmd = sender as UICommand;
            if (cmd is null) return;

            // Note that workbench addins use WorkbenchLauncher + "." + _appName in loader.xml.
            // Cannot use appName directly, because the loader is also used by site installer.
            if (cmd.CommandName.EndsWith("AIMLauncher") || cmd.CommandName.EndsWith("WorkbenchLauncher"))
            {
                StartSolver(true);
            }
        }

        private void PauseSolverBeforeExit()
        {
            PauseSolver();
        }

        /// <summary>
        /// Skips the teardown if another handler has already cancelled the close; otherwise the
        /// module would be dismantled while the application stays open.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.Cancel) return;

            // The solver is paused first, before proxies, the session and handlers are removed.
            // The input manager is disposed last, after the grid-type handler has been detached
            // from it.
            PauseSolverBeforeExit();
            EnableTopologyOptimization(false);
            ClearSrProxies();
            DestroyActiveSession();
            SpecialResultsEventRegistrar.RemoveSpecialResultsEventHandlers();
            SrLegendInstance.Disposed();
            DisposeStaticImages();

            WeakEventManager<ApolloAdapter.IApolloInputManager, EventArgs>.RemoveHandler(ApolloAdapter.ApolloInputManager.Instance, "GridTypeChanged", this.GridTypeChanged);

            InputManagerHelper.DisposeInputManagerManaged();
        }

        /// <summary>
        /// Clears the display, solver UI state, proxies and display options before looking at the
        /// newly selected solution, so nothing from the previous solution remains.
        /// </summary>
        private void solutionManager_SwitchingSolutions(object sender, EventArgs e)
        {

            DisableApolloDisplay();
            ResetSolverUIState();
            ClearSrProxies();
            srViewModel.DisplayOptionsContainer = null;

            ISpecialResultsSolution currentSolution = SolutionManager.CurrentSolution;
            if (currentSolution != null)
            {
                UpdateProxies();
                DisableApolloDisplay();

                // Solver settings are applied only when a solver exists. The fidelity always comes
                // from the solution's settings; the end time is applied only for a transient
                // solver.
                if (Solver != null)
                { 
                    SrSolutionSettings settings = currentSolution.Settings;

                    ChangeSolverFidelity(settings.Fidelity);

                    if (Solver is ApolloAdapter.IApolloTransientSolver tSolver)
                    { 
                        SetTransientSolverEndTime(settings.SolverEndTime);

                        // Time-averaged filtering is applied only to transient solutions, and the
                        // command's check mark is set from the solver's value after assignment.
                        if (SolutionManager.CurrentSolution.SolutionType == SrSolutionType.Transient)
                        {
                            tSolver.TimeResultFiltering = settings.TimeAveragedResult;
                            CommandContainer.specialResultsSetTimeAveragedResultCommand.Checked = tSolver.TimeResultFiltering;
                        }                            
                    }
                }
            }

            // The multiplier is re-estimated unless the fidelity multiplier option is on and a
            // custom multiplier has been set.
            if (!IncubatorOptions.EnableApolloFidelityMultiplier || !ApolloAdapter.ApolloInputManager.Instance.IsCustomResolutionMultiplier)
            {
                SetEstimatedResolutionMultiplier();
            }

            // The setup tools flyout is rebuilt on every switch, including when there is no
            // current solution.
            srToolsFlyoutGroup.Group = GenerateSrSetupToolsGroupCommands();
        }

        /// <summary>
        /// Sets the input manager's resolution multiplier from SpecialResultsAssemblyHelper's
        /// occupancy-based estimate.
        /// </summary>
        public void SetEstimatedResolutionMultiplier()
        {
            InputManagerHelper.ResolutionMultiplier = SpecialResultsAssemblyHelper.EstimateMaximumResolutionMultiplierFromOccupancy();
        }

        private void solutionManager_SolutionTimeIntegrationTypeChanged(object sender, EventArgs e)
        {
            // The session is reinitialised first, so the solver type check below sees the solver
            // for the new integration type.
            ApolloDocumentHelper.ReinitializeSession();

            if (SolutionManager.CurrentSolution != null && ApolloDocumentHelper.Solver != null)
            {
                if(ApolloDocumentHelper.IsTransientSolver())
                    SetTransientSolverEndTime(SolutionManager.CurrentSolution.Settings.SolverEndTime);
            }

            // Proxies are rebuilt and calculator history is cleared, because results from the old
            // integration type no longer apply; the boundary conditions tree is then refreshed.
            ClearSrProxies();
            UpdateProxies();
            SpecialResultsCalculatorHelper.ClearAllCalculatorHistory();
            MainForm.BoundaryConditionsFloatingPanel.UpdateTree();
        }

        private void ActiveToolChanged(object sender, ToolChangedEventArgs e)
        {
            IInteractionTool activeTool = e.NewValue;

            // A null tool is ignored, leaving the UI visibility set by the previous tool.
            if (activeTool is null) return;

            SetCreateSolutionUiVisibility(activeTool);
        }

        /// <summary>
        /// Only the new solution, wind tunnel and volume tools count as create-solution tools; null
        /// returns false.
        /// </summary>
        internal bool IsCreateSolutionTool(IInteractionTool tool)
        {
            if (tool is null) return false;
            return tool is SpecialResultsNewSolutionTool ||
                   tool is SpecialResultsWindTunnelTool ||
                   tool is SpecialResultsVolumeTool;
        }

        /// <summary>
        /// While a create-solution tool is active, the global panel is hidden and display options
        /// are cleared. Any other tool shows the panel again.
        /// </summary>
        private void SetCreateSolutionUiVisibility(IInteractionTool activeTool)
        {
            bool show = !IsCreateSolutionTool(activeTool);

            if (!(srViewModel is null))
            {
                if (!(srViewModel.SpecialResultsGlobal is null))
                    srViewModel.SpecialResultsGlobal.Visible = show;

                if (!show)
                    srViewModel.DisplayOptionsContainer = null;

            }

            // The boundary conditions panel is only toggled when at least one solution exists.
            if (MainForm.BoundaryConditionsFloatingPanel != null &&
                SolutionManager.AllSolutions.Any())
            { 
                MainForm.BoundaryConditionsFloatingPanel.Visible = show;
            }

            var solution = SolutionManager.CurrentSolution;

            if (solution != null)
            {
                Rectangle? viewRect = null;
                // A view rectangle is only available from a graphics window. Without one,
                // calculation monitors are neither updated nor hidden.
                if (InteractionWindow.ActiveWindow is GraphicsWindow gw) viewRect = gw.ActiveView.ViewRect;

                if (viewRect.HasValue)
                {
                    // Each calculation under the current solution either updates its monitor to
                    // the view rectangle or hides it, matching the panel visibility.
                    foreach (ISpecialResultsCalculation calc in ((IEvaluation)solution).GetChildren<ISpecialResultsCalculation>()
                    )
                        if (show)
                            calc.Definition.UpdateMonitorProperties(viewRect.Value);
                        else
                            calc.Definition.Hide();
                }
            }
        }
        #endregion

        #region Overrides


        /// <summary>
        /// The ribbon layout is supplied as XML from the module's resources.
        /// </summary>
        public override string RibbonXml => Properties.Resources.SpecialResultsRibbon;

        #endregion
    }
}
