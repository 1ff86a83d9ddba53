/*
 * Runs an interactive mesh-thickness analysis that builds HUD option panels, keeps analysis data
 * for each window and draws a thickness overlay. Enabling the tool creates analysis data for its
 * window, stores it in a static table keyed by window, and subscribes to active-window,
 * session-update and device-lost events. Disabling removes the overlay, disposes the data and
 * drops those subscriptions. The option groups are built and torn down by the Initialize methods,
 * and PanelSetValues pushes values only after both groups exist. Rendering uses the handler's
 * minimum and maximum thickness, each widened by the length accuracy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DxWrapper;
using OblaLio.SessionCore;
using UpdatedEventHandler = OblaLio.SessionCore.UpdatedEventHandler;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class MeshThicknessTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IRenderAnalysisTool
    {
        public HudMeshThicknessToolPrimaryOptionsGroup thicknessToolPrimaryOptionsGroup;
        public HudMeshThicknessToolExtendedOptionsGroup thicknessToolExtendedOptionsGroup;
        /// <summary>
        /// Analysis data shown by this tool; it is null when the active window has no table entry,
        /// so each reader checks for null first.
        /// </summary>
        internal AnalysisThicknessData analysisData;

        /// <summary>
        /// Both flags gate PanelSetValues, so panel values are pushed only when both option groups
        /// are alive.
        /// </summary>
        protected bool IsExtendedInitialized { get; set; } = false;
        protected bool IsPrimaryInitialized { get; set; } = false;

        public override string CommandName
        {
            get
            {
                return "AdditiveMfgThicknessTool";
            }
        }

        public override string ToolState
        {
            get
            {
                return string.Empty;
            }
        }

        public override IList<UICommand> GestureHints
        {
            get
            {
                // ToList builds a new empty list on every read, so callers may change it without
                // affecting the tool.
                return EmptyCollection<UICommand>.Default.ToList<UICommand>();
            }
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                // The constructor creates the handler as a MeshThicknessHandler, so this cast
                // gives the same handler that Render reads its thickness limits from.
                var _thicknessHandler = this.Handler as MeshThicknessHandler;
                thicknessToolExtendedOptionsGroup = new HudMeshThicknessToolExtendedOptionsGroup(extended, _thicknessHandler);
                thicknessToolExtendedOptionsGroup.AddInputControls(extended);
                thicknessToolExtendedOptionsGroup.sampleSpacingInput.ValueChanged +=
                        thicknessToolExtendedOptionsGroup.SpaceSamplingInput_ValueChanged;

                IsExtendedInitialized = true;
                return;
            }
            else
            {
                // This disable path expects a group from an earlier enable call. The handler is
                // unhooked before Dispose so the input no longer calls into a disposed group.
                thicknessToolExtendedOptionsGroup.sampleSpacingInput.ValueChanged -=
                    thicknessToolExtendedOptionsGroup.SpaceSamplingInput_ValueChanged;
                thicknessToolExtendedOptionsGroup.Dispose();
                thicknessToolExtendedOptionsGroup = null;
                IsExtendedInitialized = false;
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            // Not reqiured. Since this is not an expanded panel
        }
        
        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                var _thicknessHandler = this.Handler as MeshThicknessHandler;
                thicknessToolPrimaryOptionsGroup = new HudMeshThicknessToolPrimaryOptionsGroup(primaryOptionsPanel, _thicknessHandler);
                thicknessToolPrimaryOptionsGroup.AddInputControls(primaryOptionsPanel);
                thicknessToolPrimaryOptionsGroup.minThicknessInput.ValueChanged += thicknessToolPrimaryOptionsGroup.OnThicknessInputChanged;
                IsPrimaryInitialized = true;
                return;
            }
            else
            {
                thicknessToolPrimaryOptionsGroup.minThicknessInput.ValueChanged -= thicknessToolPrimaryOptionsGroup.OnThicknessInputChanged; 
                thicknessToolPrimaryOptionsGroup.Dispose();
                thicknessToolPrimaryOptionsGroup = null;
                IsPrimaryInitialized = false;
            }
        }

        public void PanelSetValues()
        {
            // If only one group has been initialized, for example the primary one, nothing is
            // pushed to either group.
            if (!IsExtendedInitialized || !IsPrimaryInitialized) return;
            thicknessToolExtendedOptionsGroup.DoSetValues();
            thicknessToolPrimaryOptionsGroup.DoSetValues();
        }

        public MeshThicknessTool(IInteractionWindow window)
          : base(window)
        {
            this.Handler = new MeshThicknessHandler(window, this);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Without this early return, enabling twice would call Dictionary.Add twice for
                // the same window, which throws, and would subscribe every handler a second time.
                if (value == this.IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                IInteractionWindow window = this.Window;
                if (value)
                {
                    analysisData = new AnalysisThicknessData();
                    analysisDataTable.Add(window, analysisData);
                    InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
                    // The matching removal builds a new delegate, which still works because
                    // delegates with the same target and method compare equal.
                    Session.Current.Updated += new global::OblaLio.SessionCore.UpdatedEventHandler(SessionUpdated);
                    Device.DeviceLost += Device_DeviceLost;
                    return;
                }
                // An overlay exists only for non-empty data, so empty data skips the removal.
                if (analysisData != null && !analysisData.IsEmpty)
                {
                    window.RemoveOverlayAppearance(analysisData.MeshOrBody);
                }
                if (analysisData != null) analysisData.Dispose();
                AnalysisThicknessData thicknessData;
                // The table entry for this window is removed before its data is disposed, so later
                // lookups cannot return disposed data.
                if (analysisDataTable.TryGetValue(window, out thicknessData))
                {
                    analysisDataTable.Remove(window);
                    thicknessData.Dispose();
                    thicknessData = null;
                }
                InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
                Session.Current.Updated -= new global::OblaLio.SessionCore.UpdatedEventHandler(SessionUpdated);
                Device.DeviceLost -= Device_DeviceLost;
            }
        }

        /// <summary>
        /// The table is static, so a lost device drops graphics for every window's data, not just
        /// this tool's window.
        /// </summary>
        void Device_DeviceLost(DeviceResetType resetType)
        {
            foreach (AnalysisThicknessData thicknessData in analysisDataTable.Values)
            {
                thicknessData.DisposeGraphics();
            }
        }

        /// <summary>
        /// Picks the data for this tool's window again, then purges entries whose windows are
        /// disposed. The keys are copied to an array first because removing entries while
        /// enumerating Keys would throw.
        /// </summary>
        void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            analysisData = null;
            IInteractionWindow window = this.Window;
            if (window != null)
            {
                analysisDataTable.TryGetValue(window, out analysisData);
            }
            if (analysisDataTable.Count > 0)
            {
                IInteractionWindow[] windows = new IInteractionWindow[analysisDataTable.Count];
                analysisDataTable.Keys.CopyTo(windows, 0);
                for (int i = 0; i < windows.Length; i++)
                {
                    IInteractionWindow interactionWindow = windows[i];
                    if (interactionWindow.IsDisposed)
                    {
                        analysisDataTable[interactionWindow].Dispose();
                        analysisDataTable.Remove(interactionWindow);
                    }
                }
            }
        }

        void SessionUpdated(object sender, EventArgs eventArgs)
        {
        }

        bool IRenderAnalysisTool.Render(GraphicsScene scene, IAbstractView view, double pixelSize, bool highLight)
        {
            // Draws nothing for missing, empty or deleted geometry. With a minimum of 1.0, a
            // maximum of 3.0 and accuracy a, the drawn range is 1.0 − a to 3.0 + a, so values on
            // the limits are not cut off by rounding.
            if (analysisData != null && !analysisData.IsEmpty && !analysisData.MeshOrBody.IsDeleted)
            {      
                scene.DrawMeshThickness(this.analysisData, ((MeshThicknessHandler)this.Handler).MinThickness - Accuracy.LengthAccuracy,
                                               ((MeshThicknessHandler)this.Handler).MaxThickness + Accuracy.LengthAccuracy, view);
            }
            // It returns true whether or not anything was drawn.
            return true;
        }

        bool IRenderAnalysisTool.IsRendered(IEvaluation eval)
        {
            if (analysisData == null || analysisData.IsEmpty)
                return false;
            // It is rendered only when the evaluation is the exact mesh or body held in the
            // analysis data.
            return (eval == analysisData.MeshOrBody);
        }

        /// <summary>
        /// This table is shared by all instances, with one entry per window. Add throws if a window
        /// already has an entry.
        /// </summary>
        private static Dictionary<IInteractionWindow, AnalysisThicknessData> analysisDataTable = new Dictionary<IInteractionWindow, AnalysisThicknessData>();

    }
}
