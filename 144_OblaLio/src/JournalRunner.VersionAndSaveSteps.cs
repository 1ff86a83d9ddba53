/*
 * Replays recorded journal steps: each method tagged with JournalMethod handles one step name and
 * repeats the recorded action, mostly by running the matching command on
 * InteractionWindow.ActiveWindow. The LegacyBehaviorVersion step sets the active legacy version,
 * restores old selections and reloads fonts, then calls OnJournalVersionRead, which applies
 * version-gated tweaks and raises JournalVersionRead. The save steps first make sure the target
 * folder exists through JournalCheckSaveDesignPath, and a false result from it stops that save.
 * Most handlers catch any exception and write its message to Trace, so one failing step does not
 * end the replay. The two unit steps fill copies of the document's units from the journal
 * parameters and pick a command overload based on whether secondary units were given.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Fonts;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class JournalRunner
    {
        /// <summary>
        /// Only an exact match with JournalKeys.Percentage stores Percentage. Any other value,
        /// including a misspelt one, stores JournalKeys.Pixel, so the session holds one of these
        /// two keys. A null name throws, because Equals is called on it.
        /// </summary>
        [JournalMethod("PixelOrPercentage")]
        private static void OnJournalStepPixelOrPercentage(string name)
        {
            if (name.Equals(JournalKeys.Percentage))
            {
                Session.PixelOrPercentage = name;
            }
            else
            {
                Session.PixelOrPercentage = JournalKeys.Pixel;
            }
        }

        /// <summary>
        /// Raised as the last step of OnJournalVersionRead, so subscribers run after the legacy
        /// tweaks and the sheet metal update.
        /// </summary>
        private event EventHandler JournalVersionRead;

        /// <summary>
        /// Runs only after LegacyBehavior.SetActiveVersion in the LegacyBehaviorVersion step, so
        /// each IsLegacy check below reads the version that step just set.
        /// </summary>
        private void OnJournalVersionRead()
        {
            GraphicsWindow gfxWin = ActiveWindow as GraphicsWindow;
            // gfxWin is null when the active window is not a GraphicsWindow, and then every
            // window-specific tweak in this method is skipped.
            if (gfxWin != null && LegacyBehavior.IsLegacy(1.304))
            {
                gfxWin.UpdateShowScrollBars();
            }

            // Sheet Metal behaviours need to be discovered on the first read of the journal version 
            if (!smtOneShotFired)
            {
                // The flag is set before the null check on gfxWin. If no graphics window is active
                // on the first version read, the sheet metal update is not tried again on a later
                // read.
                smtOneShotFired = true;
                if (gfxWin != null)
                {
                    gfxWin.UpdateSheetMetalObjects();
                    if (!LegacyHelper.SheetMetalTabRework)
                    {
                        // With the tab rework setting off, the window no longer sends preselection
                        // hit-list changes to the sheet metal upselector.
                        gfxWin.PreselectionHitListChanged -= SheetMetalUpselector.HandlePreselectionHitListChanged;
                    }
                }
            }

            if (LegacyBehavior.IsLegacy(1.344))
            {
                // For journals older than this legacy threshold, import processing is told not to
                // import object names. The value is written to the default user settings, so it
                // stays after the step ends.
                UserSettings.Default.FileSettings.ImportProcessing.ImportObjectNames = false;
            }

            //Send out the event
            if (JournalVersionRead != null)
            {
                // The null check skips raising the event when nothing has subscribed.
                JournalVersionRead(this, EventArgs.Empty);
            }
        }

        [JournalMethod("JournalVersion")]
        private void OnJournalStepJournalVersion(double versionNumber)
        {
            // Records only the journal version. Font reloading and the legacy tweaks happen in the
            // LegacyBehaviorVersion step, not here.
            JournalVersion.SetActiveVersion(versionNumber);
        }

        [JournalMethod("LegacyBehaviorVersion")]
        private void OnJournalStepLegacyBehaviorVersion(double versionNumber)
        {
            // The legacy version can be read from the journal and also overridden by the -legacy command line option.  
            // If the -legacy option was used then we want to ignore the journal entry.
            if (CommandLine.Instance.LegacyVersion != 0)
            {
                // The override also replaces LastReadInJournalVersion, so with -legacy 1.3 and a
                // journal entry of 1.5 both values become 1.3 and the journal value is dropped.
                LegacyBehavior.SetActiveVersion(CommandLine.Instance.LegacyVersion);
                LegacyBehavior.LastReadInJournalVersion = CommandLine.Instance.LegacyVersion;
            }
            else
            {
                LegacyBehavior.SetActiveVersion(versionNumber);
                LegacyBehavior.LastReadInJournalVersion = versionNumber;
            }
            // This method needs to be called after the journal version is read 
            // because the changed treatment of fonts is controlled by the journal version.
            // We pass a flag so that we don't do glyph cleanup because we're in the middle
            // of reading the journal and don't want to remove our currently active glyphs.
            // Glyph cleanup will happen automatically at the end of journal reading.
            if (MainForm != null)
            {
                // Each dock item is checked on its own, so a missing one skips only its own
                // restore.
                if (MainForm.SelectionDockItem != null)
                {
                    MainForm.SelectionDockItem.RestoreOldPowerSelection(MainForm);
                }
                if (MainForm.NamedGroupDockItem != null)
                {
                    MainForm.NamedGroupDockItem.RestoreOldNamedGroupSelection(MainForm);
                }
            }
            FontCache.ReloadFontsWithoutGlyphCleanup();
            // Must follow SetActiveVersion and the font reload, so that the version checks and the
            // event inside see the new legacy version.
            OnJournalVersionRead();
        }

        [JournalMethod("Display")]
        private static void OnJournalStepDisplay(string hlr)
        {
            try
            {
                // The string is compared in turn with each supported rendering mode. A value that
                // matches none changes nothing, but the journal click below is still written.
                if (hlr.Equals(RenderingMode.Wireframe))
                {
                    SetRenderingModeCommand.Execute(InteractionWindow.ActiveWindow, RenderingMode.Wireframe);
                }
                else if (hlr.Equals(RenderingMode.HiddenLineVisible))
                {
                    SetRenderingModeCommand.Execute(InteractionWindow.ActiveWindow, RenderingMode.HiddenLineVisible);
                }
                else if (hlr.Equals(RenderingMode.ZeroThicknessShaded))
                {
                    SetRenderingModeCommand.Execute(InteractionWindow.ActiveWindow, RenderingMode.ZeroThicknessShaded);
                }
                else if (hlr.Equals(RenderingMode.QuickShading))
                {
                    SetRenderingModeCommand.Execute(InteractionWindow.ActiveWindow, RenderingMode.QuickShading);
                }
                else if (hlr.Equals(RenderingMode.XrayShading))
                {
                    SetRenderingModeCommand.Execute(InteractionWindow.ActiveWindow, RenderingMode.XrayShading);
                }
                else if (hlr.Equals(RenderingMode.DrawingView))
                {
                    SetRenderingModeCommand.Execute(InteractionWindow.ActiveWindow, RenderingMode.DrawingView);
                }
                else if (hlr.Equals(RenderingMode.NormalShading))
                {
                    SetRenderingModeCommand.Execute(InteractionWindow.ActiveWindow, RenderingMode.NormalShading);
                }

                // The click is written after the mode change and also for unknown values. If a
                // mode command throws, the write is skipped and only the message is traced.
                JournalManager.Instance.WriteJournalClick(JournalKeyNames.WC, JournalScenes.MainForm,
                    JournalKeyValues.OD, JournalKeyNames.DC, hlr);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("Window")]
        private static void OnJournalStepWindow(int numberWindows)
        {
            try
            {
                // Only writes the window-count click to the journal. No window is opened or closed
                // here.
                JournalManager.Instance.WriteJournalClick(JournalKeyNames.WC, JournalScenes.MainForm,
                    JournalKeyValues.OW, JournalKeyNames.DC, numberWindows);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Returns true when the folder of the target path exists or has just been created. It
        /// returns false when that fails, which tells the journal not to play the save back.
        /// </summary>
        private static bool JournalCheckSaveDesignPath(string path)
        {
            try
            {
                // An empty or malformed path makes FileInfo throw, which the catch turns into
                // false.
                FileInfo fi = new FileInfo(path);
                // DirectoryName is null for a bare root path. Directory.Exists then returns false
                // and CreateDirectory throws, so the result is false.
                string dirName = fi.DirectoryName;
                if (Directory.Exists(dirName))
                {
                    return true;
                }
                // CreateDirectory also creates any missing parent folders along the path.
                if (Directory.CreateDirectory(dirName) != null) // create the directory as needed
                {
                    return true;
                }

                // Records the folder that could not be prepared, for the journal manager to
                // report.
                JournalManager.Instance.JournalsMissingFile = dirName;
                return false; // Tell the journal not to play back.
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns false only when the target folder cannot be prepared. An exception during the
        /// save itself is traced and still returns true, so playback goes on.
        /// </summary>
        [JournalMethod("SaveDesignCommand")]
        private bool OnJournalStepSaveDesignCommand(string name)
        {
            try
            {
                if (!JournalCheckSaveDesignPath(name))
                {
                    return false;
                }

                SaveDesignCommand.Execute(InteractionWindow.ActiveWindow, name);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }

            return true;
        }

        [JournalMethod("SaveAllDesignsCommand")]
        private bool OnJournalStepSaveAllDesignsCommand(string xml)
        {
            try
            {
                SaveAllInfo info = SaveAllInfo.FromXmlString(xml);
                // With Force set, every open document is saved. Otherwise only the documents
                // modified in this session are saved.
                var docs = info.Force ? DocManager.Instance.Documents : DocManager.GetModifiedDocumentsInSession();
                SaveAllDesignsCommand.Execute(InteractionWindow.ActiveWindow, docs.ToList(), info);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }

            return true;
        }

        [JournalMethod("SaveTableCommand")]
        private bool OnJournalStepSaveTableCommand(string fileName)
        {
            try
            {
                // Uses the same folder check as a design save, so a table save into a missing,
                // uncreatable folder stops playback.
                if (!JournalCheckSaveDesignPath(fileName))
                {
                    return false;
                }

                TableEditTool.TrySaveTableFromCurrentSelection(InteractionWindow.ActiveWindow, true, fileName);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }

            return true;
        }

        /// <summary>
        /// Overload for the same step name with two arguments. The second argument is either an XML
        /// block of save options or a single conversion option.
        /// </summary>
        [JournalMethod("SaveDesignCommand")]
        private void OnJournalStepSaveDesignCommand(string name, string xml)
        {
            try
            {
                // Text that does not start with "<" is treated as the conversion choice and passed
                // to the three-argument overload with black-and-white turned off. That overload
                // checks the path itself.
                if (!xml.StartsWith("<")) //is just a single option for converting
                {
                    OnJournalStepSaveDesignCommand(name, xml, false);
                    return;
                }

                if (!JournalCheckSaveDesignPath(name))
                {
                    return;
                }

                SaveDesignOptions options = SaveDesignOptions.CreateSaveOptions(InteractionWindow.ActiveWindow, name);
                // Options are first built for the active window and path, then the options parsed
                // from the journal XML are set on them before the save runs.
                options.JournalOptions = JournalSaveDesignOptions.FromXmlString(xml);
                SaveDesignCommand.Execute(InteractionWindow.ActiveWindow, options);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("SaveDesignCommand")]
        private void OnJournalStepSaveDesignCommand(string name, string choice, bool saveAsBlackAndWhite)
        {
            try
            {
                if (!JournalCheckSaveDesignPath(name))
                {
                    return;
                }

                SaveDesignOptions options = SaveDesignOptions.CreateSaveOptions(InteractionWindow.ActiveWindow, name);
                // The export version and the black-and-white flag are written to the default user
                // settings, not to the options, so they stay in effect for later saves as well.
                UserSettings.Default.FileSettings.Autocad.ExportVersion =
                    AutocadFileSettings.StringToExportVersion(choice);
                UserSettings.Default.FileSettings.Autocad.BlackAndWhite = saveAsBlackAndWhite;
                SaveDesignCommand.Execute(InteractionWindow.ActiveWindow, options);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("ConstantFilletCommand")]
        private static void OnJournalStepConstantFilletCommand(double radius, bool greenFillet)
        {
            try
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                ModificationOptions options = window.RootContext.ModificationOptions;
                // The radius comes from the journal, but the modification options are read from
                // the active window's current root context at replay time.
                Session.Current.ExecuteCommand(new ConstantFilletCommand(window, null, radius, options, true, false));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("VariableFilletCommand")]
        private static void OnJournalStepVariableFilletCommand(double radius)
        {
            try
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                Session.Current.ExecuteCommand(new VariableFilletCommand(window, radius, true));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("SetSheetCustomSizeCommand")]
        private static void OnJournalStepSetSheetCustomSizeCommand(double width, double height)
        {
            try
            {
                // Whether the size applies to every sheet is not recorded in the step. It is read
                // from the current ModifySheetOptions instance at replay time.
                SetSheetCustomSizeCommand.Execute(InteractionWindow.ActiveWindow, width, height,
                    ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("RenameDrawingViewCommand")]
        private static void OnJournalStepRenameDrawingViewCommand(string xml)
        {
            try
            {
                IDrawingView view;
                // When the selection check fails, the step returns without renaming anything and
                // without any trace output.
                if (!DrawingViewHelper.TryGetSingleDrawingViewSelection(InteractionWindow.ActiveWindow, out view))
                {
                    return;
                }

                RenameDrawingViewCommand.Execute(InteractionWindow.ActiveWindow, view, xml);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("CreateOrModifyNamedViewCommand")]
        private static void OnJournalStepCreateOrModifyNamedViewCommand(string xml)
        {
            try
            {
                CreateOrModifyNamedViewCommand.Execute(InteractionWindow.ActiveWindow, xml);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("RenameSectionCommand")]
        private static void OnJournalStepRenameSectionCommand(string name)
        {
            try
            {
                ICrossSection section;
                // As with drawing views, the rename runs only when the selection helper reports a
                // single section. Otherwise the step does nothing.
                if (!DrawingViewHelper.TryGetSingleSectionSelection(InteractionWindow.ActiveWindow, out section))
                {
                    return;
                }

                RenameSectionCommand.Execute(InteractionWindow.ActiveWindow, section, name);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("PublishSectionCommand")]
        private static void OnJournalStepPublishSectionCommand(string name)
        {
            try
            {
                ICollection<IDrawingView> hosts;
                if (!DrawingViewHelper.TryGetValidSelectionForPublishSection(InteractionWindow.ActiveWindow,
                    out hosts))
                {
                    return;
                }

                // The publish command runs once for each host view returned by the selection
                // check, each time against the active window.
                foreach (IDrawingView host in hosts)
                {
                    PublishSectionCommand.Execute(InteractionWindow.ActiveWindow, host);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("AddViewFromExternalDocumentCommand")]
        private static void OnJournalStepAddViewFromExternalDocumentCommand(string filename)
        {
            try
            {
                // The recorded filename is passed through the journal helper before it is used,
                // and the external document is then added with the flag set to true.
                filename = JournalHelper.ConvertFilenameToRightFilename(filename);
                AddGeneralViewHandler.TryAddExternalDocumentToRootPartsList(true, filename);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("ChamferCommand")]
        private static void OnJournalStepChamferCommand(double radius)
        {
            try
            {
                Session.Current.ExecuteCommand(new ChamferCommand(InteractionWindow.ActiveWindow, radius, true));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("ModifyThinCommand")]
        private static void OnJournalStepModifyThinCommand(double offset)
        {
            try
            {
                ModifyThinCommand.Execute(InteractionWindow.ActiveWindow, offset);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        [JournalMethod("UserSetUnitsCommand")]
        private void OnJournalStepUserSetUnitsCommand(params object[] parameters)
        {
            // Unlike most steps here, this one has no try/catch, so an exception from reading the
            // units or from the command reaches the caller.
            IDocumentUnits unitsDocument = DocumentUnitHelper.GetDocumentUnits(InteractionWindow.ActiveWindow.EvalContext);
            // SKETCH-835: we need to create local copies
            Units units = unitsDocument.Units.CreateLocalCopy();
            // The four unit objects are passed to SetUnitsFromJournalParameters and then handed to
            // the command, instead of the document's own unit objects.
            Units altUnits = unitsDocument.AlternateUnits.CreateLocalCopy();
            Units secondaryUnits = unitsDocument.UnitsSecondary.CreateLocalCopy();
            Units altSecondaryUnits = unitsDocument.AlternateUnitsSecondary.CreateLocalCopy();
            bool isSecondaryUnitSet, isDefault, isSi;
            bool? isMetric;
            // When the parameters cannot be applied, the method returns false and no command runs.
            if (SetUnitsFromJournalParameters(units, altUnits, secondaryUnits, altSecondaryUnits, out isSecondaryUnitSet, out isDefault, out isSi, out isMetric,
                parameters))
            {
                // When secondary units were set, the overload that takes all four unit sets is
                // used. Otherwise only the primary units are passed.
                if (isSecondaryUnitSet)
                {
                    UserSetUnitsCommand.Execute(InteractionWindow.ActiveWindow.Object, units, altUnits, secondaryUnits, altSecondaryUnits,
                            isDefault, isSi, isMetric);
                }
                else
                {
                    UserSetUnitsCommand.Execute(InteractionWindow.ActiveWindow.Object, units, isDefault, isSi, isMetric);
                }
            }
        }

        [JournalMethod("SetUnitsCommand")]
        private void OnJournalStepSetUnitsCommand(params object[] parameters)
        {
            // Same flow as the UserSetUnitsCommand step, with the same lack of exception handling,
            // but the units are applied through SetUnitsCommand.
            IDocumentUnits unitsDocument = DocumentUnitHelper.GetDocumentUnits(InteractionWindow.ActiveWindow.EvalContext);
            // SKETCH-835: we need to create local copies
            Units units = unitsDocument.Units.CreateLocalCopy();
            Units altUnits = unitsDocument.AlternateUnits.CreateLocalCopy();
            Units secondaryUnits = unitsDocument.UnitsSecondary.CreateLocalCopy();
            Units altSecondaryUnits = unitsDocument.AlternateUnitsSecondary.CreateLocalCopy();
            bool isSecondaryUnitSet, isDefault, isSi;
            bool? isMetric;
            if (SetUnitsFromJournalParameters(units, altUnits, secondaryUnits, altSecondaryUnits, out isSecondaryUnitSet, out isDefault, out isSi, out isMetric,
                parameters))
            {
                // The secondary-unit flag from the parser chooses between the four-unit overload
                // and the primary-only overload, as in the step above.
                if (isSecondaryUnitSet)
                {
                    SetUnitsCommand.Execute(InteractionWindow.ActiveWindow.Object, units, altUnits, secondaryUnits, altSecondaryUnits, isDefault,
                        isSi, isMetric);
                }
                else
                {
                    SetUnitsCommand.Execute(InteractionWindow.ActiveWindow.Object, units, isDefault, isSi, isMetric);
                }
            }
        }
    }
}
