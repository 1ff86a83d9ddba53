using System;
using System.Diagnostics;
using System.Xml;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public sealed class SetUserSettingsCommand : ICommand, IJournalCommand
    {
        #region Public trivia
        /// <summary>
        /// Runs the command through the session, which calls Prepare, Apply and Complete and
        /// journals it.
        /// </summary>
        public static bool Execute()
        {
            return Session.Current.ExecuteCommand(new SetUserSettingsCommand());
        }

        /// <summary>
        /// Used during journal replay. Old setting values are upgraded in the raw XML before it is
        /// parsed.
        /// </summary>
        public static bool Execute(string xml)
        {
            try
            {
                // The CGR input option "Lightweight" is mapped to CatiaV5CGRInputOptions.Both.
                var fromSting = String.Format("<CGRInputOption>{0}</CGRInputOption>", "Lightweight");
                if (xml.Contains(fromSting))
                {
                    var toString = String.Format("<CGRInputOption>{0}</CGRInputOption>", CatiaV5CGRInputOptions.Both.ToString());
                    xml = xml.Replace(fromSting, toString);
                }

                // The old boolean value of Parameters becomes a number: "true" becomes 3 and
                // "false" becomes 0. The "false" check only runs when no "true" was found.
                var paramFromSting = String.Format("<Parameters>{0}</Parameters>", "true");
                if (xml.Contains(paramFromSting))
                    xml = xml.Replace(paramFromSting, String.Format("<Parameters>{0}</Parameters>", 3));
                else
                {
                    var paramFromStingFalse = String.Format("<Parameters>{0}</Parameters>", "false");
                    if (xml.Contains(paramFromStingFalse))
                        xml = xml.Replace(paramFromStingFalse, String.Format("<Parameters>{0}</Parameters>", 0));
                }

                // The order matters here. "HexaDominant" is a prefix of "HexaDominant2". Running
                // the second replace first would turn "HexaDominant2" into "HexCore2".
                if (xml.Contains("HexaDominant2"))
                    xml = xml.Replace("HexaDominant2", "HexDominant");
                if (xml.Contains("HexaDominant"))
                    xml = xml.Replace("HexaDominant", "HexCore");

                
                // Settings are reset before the restore, so values missing from the XML fall back
                // to defaults instead of keeping the current ones.
                UserSettings.Default.Reset();

                // For journals older than a given version, some defaults are changed before the
                // restore. This reproduces the behaviour of those versions when the XML leaves the
                // setting out.
                if (LegacyBehavior.IsLegacy(1.282))
                    UserSettings.Default.QuerySelectLoopEdges = false;

                if (LegacyBehavior.IsLegacy(1.303))
                    UserSettings.Default.ShowOrigin = false;          
                
                UserSettings.Default.RestoreFromXmlString(xml);
            }
            catch (XmlException ex)
            {
                // Only XmlException is caught. The failure is traced with the journal step and
                // returns false without running the command. Other exceptions propagate to the
                // caller.
                Trace.WriteLine(String.Format("Failed to parse UserSettings at journal line {0}\n{1}", Journal.JournalManager.Instance.JournalReplayingStepNumber, ex.Message));
                Trace.WriteLine("Line: " + ex.LineNumber);
                Trace.WriteLine("Position: " + ex.LinePosition);
                if (ex.InnerException != null)
                    Trace.WriteLine("  InnerException=" + ex.InnerException.Message);
                return false;
            }

            return Execute();
        }
        #endregion

        #region ICommand Members
        /// <summary>
        /// Gets the name of the command.
        /// </summary>
        public string Name { get { return "Set User Settings"; } }
        /// <summary>
        /// Prepares the command to execute.
        /// </summary>
        public void Prepare()
        {
        }
        /// <summary>
        /// Applies the command.
        /// </summary>
        public void Apply()
        {
            //If we're not playing a journal, save the changes out to the currently active options file
            if (!Session.Current.IsJournalRunning)
                UserSettings.Default.Save();

            //Make changes take effect immediately
            bool updateScene = true;

            // The values below are pushed from the stored settings into the live session and
            // graphics state.
            Session.ZoomFactor = UserSettings.Default.ZoomFactor;
            Session.HitRadius = UserSettings.Default.HitRadius;

            GraphicsSceneContext.SetTessellationQuality(UserSettings.Default.TessellationQuality);

            var device = GraphicsSceneContext.GraphicsDevice;
            // The device is reset only when it is valid, supports multisampling, and the
            // antialiasing setting differs. A reset already redraws, so updateScene is cleared to
            // skip a second full redraw.
            if (device.IsValid && DxWrapper.Gx.Device.MultiSampleLevels > 0)
                if (device.AntiAliasing != UserSettings.Default.AntiAliasing)
                { //Resetting the device has side effect ==> redraw
                    device.ResetDevice(UserSettings.Default.AntiAliasing);
                    updateScene = false;
                }
            //We are using the ShowCrossSections user setting outside of the SectionDialog.
            //The SectionDialog by default is displayed in the active 3D window.
            //Inside CADImport, user settings get restored after loading each CAD file.
            //So after importing a file that has a section plane in the file (SectionPlaneData.ShowEdges == true) then show cross sections gets set to true.
            //We need to update the windows so the data gets inserted in the scene.
            if (Session.ShowCrossSections != UserSettings.Default.ShowCrossSections)
            {
                Session.ShowCrossSections = UserSettings.Default.ShowCrossSections;
                // updateScene makes sure at most one scene refresh runs across the checks below.
                // The first setting that changes triggers it and clears the flag.
                if (updateScene)
                {
                    foreach (var window in MainForm.InteractionWindows)
                        window.UpdateScenes(UpdateSceneType.Full);
                    updateScene = false;
                }
            }
            if (Session.ShowCrossSectionsFaces != UserSettings.Default.ShowCrossSectionsFaces)
            {
                Session.ShowCrossSectionsFaces = UserSettings.Default.ShowCrossSectionsFaces;
                if (updateScene)
                {
                    foreach (var window in MainForm.InteractionWindows)
                        window.UpdateScenes(UpdateSceneType.Full);
                    updateScene = false;
                }
            }

            // These 2+ settings can be changed in the App or via Journal so always update the V ScrollBar if needed.
            foreach (var window in MainForm.InteractionWindows)
                window.UpdateShowScrollBars();

            if (Session.ShowCurvesCenters != UserSettings.Default.ShowCurvesCenters)
            {
                Session.ShowCurvesCenters = UserSettings.Default.ShowCurvesCenters;
                if (updateScene)
                {
                    foreach (var window in MainForm.InteractionWindows)
                        window.UpdateScenes(UpdateSceneType.GraphicsButNotTessellations);
                    updateScene = false;
                }
            }
            
            // Passes true as the second argument to SetIncrementalTessellation.
            GraphicsSceneContext.SetIncrementalTessellation(UserSettings.Default.IncrementalTessellation, true);

            // Origin visibility is applied to every window only under the journal-version checks
            // shown in the condition.
            if (LegacyBehavior.IsCurrent(1.239) || LegacyBehavior.IsLegacy(1.303) )
                foreach (var window in MainForm.InteractionWindows)
                    window.ShowOrigin = UserSettings.Default.ShowOrigin;

            // The ribbon style is not reapplied in the multi-window prototype or in the minimal
            // build.
            if (LegacyBehavior.IsCurrent(1.31) &&  !FullEmbedding.IsMultiWindowPrototype && !MinimalHelper.Instance.IsMinimalSr)
            {
                if (MainForm.Instance != null)
                {
                    //Signal control to start deferring the new layout of its child controls.
                    MainForm.Instance.SuspendLayout();
                    MainForm.Instance.SetRibbonStyleAndColorScheme(UserSettings.Default.RibbonStyle, (RibbonColorScheme)UserSettings.Default.ColorScheme, UserSettings.Default.ColorSchemeBaseColor, UserSettings.Default.RibbonColorGenerator, false);
                    //Resume normal layout logic.
                    MainForm.Instance.ResumeLayout();
                    //Repaint everything.
                    MainForm.Instance.Refresh();
                }

            }

            // The dimming setting is applied only to the selected view of the active window, and
            // only when that view's value differs.
            IInteractionWindow window1 = InteractionWindow.ActiveWindow;
            if (window1 != null)
            {
                var scene = window1.SelectedView;
                if (scene != null && scene.DimView != UserSettings.Default.DimSceneUnderGrid)
                {
                    scene.DimView = UserSettings.Default.DimSceneUnderGrid;
                    scene.UpdateScene(UpdateSceneType.Graphics);
                }
            }

            // The cast with ?. skips windows that have no section dialog. A dialog of any other
            // type throws InvalidCastException.
            foreach (var window in InteractionWindow.AllWindows)
                ((UserInterface.DxUI.PlaneStalkerDialog)window.SectionDialog)?.ResetLocation(true);
            if (MainForm.Instance != null)
                MainForm.Instance.UpdateCustomizedRibbonTabVisibility();
        }
        /// <summary>
        /// Completes the command.
        /// </summary>
        public void Complete()
        {
        }
        /// <summary>
        /// Does any cleanup of the command after execution, called independent of success or failure.
        /// </summary>
        public void Finally(bool succeeded)
        {
        }
        /// <summary>
        /// Gets whether execution of the command aborted.
        /// </summary>
        public bool IsAborted { get { return false; } }
        /// <summary>
        /// Gets a string that uniquely identifies the command to the Undo/Redo mechanism.
        /// </summary>
        public string Signature { get { return UserSettings.Default.SaveToXmlString(); } }
        #endregion

        #region IJournalCommand Members
        /// <summary>
        /// Gets a flag on whether the command needs be journaled before being Prepared and changes applied.
        /// This should always be true since this command relies on the current state before the change.
        /// </summary>
        public bool IsJournaledBeforeExecuted { get { return true; } }
        #endregion
    }
}
