/*
 * Wires UI command events to their handlers and implements the table-editing and bill-of-materials
 * commands of the command container. Table commands find the table through the active tool. That
 * is either a TableEditTool directly or, while a cell's text is being edited, the tool returned by
 * NotesEditTool.TryGetTableEditTool. They read the selection's start and end indices from
 * GetSelection, turn them into a start and a count, and pass these with the first selected table
 * to the matching command. Update handlers run apart from Execute and set Enabled, Checked or
 * Visible from the same lookups. BOM commands resolve a part through GetPartForBom, build a table
 * from it, then make a new TableEditTool on that table the active tool.
 */
using System;
using System.Windows;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        /// <summary>
        /// Sets up the handlers of the journaling commands and of the commands the main form runs.
        /// </summary>
        internal void InitializeUICommandHandlers()
        {
            // Journaling handlers are wired first. Both helpers only add subscriptions, and each
            // += adds another delegate, so every call of this method adds one more run of each
            // handler per event.
            InitializeJournalingCommandHandlers();
            InitializeMainFormUiCommandHandlers();
        }

        /// <summary>
        /// Each journaling command here gets only an Execute handler, and every handler is a member
        /// of MainForm.
        /// </summary>
        private void InitializeJournalingCommandHandlers()
        {
            journalBreakAtCommand.Execute += MainForm.ExecuteJournalBreakAt;
            journalRunnerWindowCommand.Execute += MainForm.ExecuteJournalRunnerWindow;
            journalDebugCommand.Execute += MainForm.ExecuteJournalDebug;
            journalEchoCommand.Execute += MainForm.OnEchoJournalExecute;
            journalPauseCommand.Execute += MainForm.ExecuteJournalPause;
            journalSaveAndContinueCommand.Execute += MainForm.ExecuteJournalSaveAndContinue;
            journalShowCursorCommand.Execute += MainForm.JournalShowCursorCommand_Execute;
            journalAutoUpdateValidationsCommand.Execute += MainForm.JournalAutoUpdateValidationsCommand_Execute;
            journalStepCommand.Execute += MainForm.ExecuteJournalStep;
        }

        /// <summary>
        /// Binds Execute and Update events of the main form's commands. Most handlers live on
        /// MainForm; only the ribbon minimize/expand pair is handled by this container itself.
        /// </summary>
        private void InitializeMainFormUiCommandHandlers()
        {
            // These two handlers are members of this class rather than of MainForm.
            ribbonMinimizeExpandCommand.Execute +=
                ribbonMinimizeExpandCommand_Execute;
            ribbonMinimizeExpandCommand.Update += ribbonMinimizeExpandCommand_Update;

            applyToLayerCommand.Execute +=
                MainForm.ExecuteApplyStyleToLayer;
            helpCommand.Execute +=
                MainForm.helpCommand_Execute;
            debugGenerateMassPropertiesCommand.Execute +=
                MainForm.generateMassPropertiesCommand_Execute;

            journalCreateBookCommand.Execute += MainForm.ExecuteJournalCreateBook;
            journalInsertChapterCommand.Execute += MainForm.ExecuteJournalInsertChapter;
            journalReplayCommand.Execute += MainForm.ExecuteJournalReplay;
            journalReplayCosmeticCommand.Execute += MainForm.ExecuteJournalReplayCosmetic;
            journalReplayDebugCommand.Execute += MainForm.journalReplayDebugCommand_Execute;
            journalReplayPreviousCommand.Execute += MainForm.ExecuteJournalReplayPrevious;
            journalReplayWithDelayCommand.Execute += MainForm.ExecuteJournalReplayWithDelay;
            journalReplayWithDelayAtStepCommand.Execute += MainForm.ReplayWithDelayAtStepCommand_Execute;
            journalRunChapterCommand.Execute += MainForm.runChapterCommand_Execute;
            journalSaveCurrentCommand.Execute += MainForm.ExecuteJournalSaveCurrent;
            journalSavePreviousCommand.Execute += MainForm.ExecuteJournalSavePrevious;

            debugJournalOpenCommand.Execute += MainForm.ExecuteDebugOpenJournal;
            debugLogFileOpenCommand.Execute += MainForm.ExecuteDebugOpenLogFile;

            newLayerCommand.Execute += MainForm.ExecuteNewLayer;

            // Its Update handler is attached further down, with the other Update bindings.
            rSOrderComponentsCommand.Execute += MainForm.OnRSOrderComponents;
            #region Script
            toggleScriptCommand.Execute += MainForm.toggleScriptCommand_Execute;
            toggleScriptCommand.Update += MainForm.toggleScriptCommand_Update;
            #endregion Script

            trackFeaturesCommand.Execute += MainForm.trackFeaturesCommand_Execute;
            // The old and the current feature-tracking commands run the same Execute handler, but
            // only the current one gets an Update handler below.
            trackFeaturesOldCommand.Execute += MainForm.trackFeaturesCommand_Execute;
            // Three commands share this one Execute handler, and the handler receives the sender
            // to tell them apart if it needs to.
            getKeyShotCommand.Execute += MainForm.getKeyShotCommand_Execute;
            aboutKeyShotCommand.Execute += MainForm.getKeyShotCommand_Execute;
            sampleKeyShotGalleryCommand.Execute += MainForm.getKeyShotCommand_Execute;
            closeGetKeyShotTabCommand.Execute += MainForm.closeGetKeyShotTabCommand_Execute;

            subscriptionLicenseCommand.Execute += MainForm.subscriptionLicenseCommand_Execute;

            statusCommand.Execute += MainForm.statusCommand_Execute;
            statusClearListCommand.Execute += MainForm.statusClearListCommand_Execute;
            statusCopyCommand.Execute += MainForm.statusCopyCommand_Execute;
            statusShowErrorGeometryCommand.Execute += MainForm.statusShowErrorGeometryCommand_Execute;
            statusZoomToFitCommand.Execute += MainForm.statusZoomToFitCommand_Execute;

            debugCreateImportGroupTestCommand.Execute += MainForm.debugCreateImportGroupTestCommand_Execute;
            keyShot3CameraPerspectiveCommand.Execute += MainForm.keyShot3CameraPerspectiveCommand_Execute;
            keyShot3CameraOrthographicCommand.Execute += MainForm.keyShot3CameraOrthographicCommand_Execute;
            showEditAnalysisCurvatureCommand.Execute += MainForm.showEditAnalysisCurvatureCommand_Execute;
            showEditAnalysisGridCommand.Execute += MainForm.showEditAnalysisGridCommand_Execute;
            showEditAnalysisCombCommand.Execute += MainForm.showEditAnalysisCombCommand_Execute;
            randomizeColorsCommand.Execute += MainForm.randomizeColorsCommand_Execute;
            discoveryWelcomeStartCommand.Execute += MainForm.DiscoveryWelcomeStartCommand_Execute;

            sheetMetalRibbonTabCommand.Execute += MainForm.SheetMetalRibbonTabCommand_Execute;
            editSketchRibbonTabCommand.Execute += MainForm.EditSketchRibbonTabCommand_Execute;

            // These tab commands get only an Update handler and no Execute handler.
            geometricToleranceRibbonTabCommand.Update += MainForm.geometricToleranceRibbonTabCommand_Update;

            journalRibbonTabCommand.Update += MainForm.journalRibbonTabCommand_Update;

            rSRibbonTabCommand.Update += MainForm.rSRibbonTabCommand_Update;
            // From here on, Update handlers are added to commands whose Execute was bound above,
            // so their state is refreshed separately from running them.
            rSOrderComponentsCommand.Update += MainForm.RSOrderComponents_Update;
            trackFeaturesCommand.Update += MainForm.trackFeaturesCommand_Update;
            statusCommand.Update += MainForm.statusCommand_Update;
            statusClearListCommand.Update += MainForm.statusClearListCommand_Update;
            statusCopyCommand.Update += MainForm.statusCopyCommand_Update;
            statusShowErrorGeometryCommand.Update += MainForm.statusShowErrorGeometryCommand_Update;
            statusZoomToFitCommand.Update += MainForm.statusZoomToFitCommand_Update;
            editSplineRibbonTabCommand.Update += MainForm.UpdateEditSplineTab;
            editSketchRibbonTabCommand.Update += MainForm.UpdateEditSketchTab;
            keyShot3CameraPerspectiveCommand.Update += MainForm.keyShot3CameraPerspectiveCommand_Update;
            keyShot3CameraOrthographicCommand.Update += MainForm.keyShot3CameraOrthographicCommand_Update;
            showEditAnalysisCurvatureCommand.Update += MainForm.showEditAnalysisCurvatureCommand_Update;
            showEditAnalysisGridCommand.Update += MainForm.showEditAnalysisGridCommand_Update;
            showEditAnalysisCombCommand.Update += MainForm.showEditAnalysisCombCommand_Update;
            hyperShotRibbonTabCommand.Update += MainForm.hyperShotRibbonTabCommand_Update;
            randomizeColorsCommand.Update += MainForm.randomizeColorsCommand_Update;
            additiveMfgRibbonTabCommand.Update += MainForm.additiveMfgRibbonTabCommand_Update;
            subscriptionLicenseCommand.Update += MainForm.subscriptionLicenseCommand_Update;
        }

        /// <summary>
        /// Opens a new TableEditTool on the active window. By default it replaces the current tool;
        /// when LegacyBehavior.IsCurrent(1.188) is true, the temporary push operation is passed to
        /// SetToolCommand instead.
        /// </summary>
        private void createTableCommand_Execute(object sender, UICommandEventArgs e)
        {
            var operation = SetToolOperation.ReplaceTool;
            if (LegacyBehavior.IsCurrent(1.188))
                operation = SetToolOperation.TemporarilyPushTool;
            TableEditTool tableEditTool = new TableEditTool(ActiveWindow, true);
            SetToolCommand.Execute(ActiveWindow, tableEditTool, null, operation);
        }

        /// <summary>
        /// Enabled follows AnnotationToolsEnabled. Checked is true only when the active tool is a
        /// TableEditTool that is creating none of a new bill of materials, hole table or Mfg curve
        /// table. Because the create-BOM button is checked only when CreatingNewBillOfMaterials is
        /// set, the two buttons are never both checked by these handlers. Checked is written only
        /// when it differs from its current value.
        /// </summary>
        private void createTableCommand_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;

            bool enable = AnnotationToolsEnabled;
            cmd.Enabled = enable;
            bool check = cmd.Checked;
            // When annotation tools are off, the command is unchecked as well as disabled.
            if (!enable)
            {
                if (check)
                {
                    cmd.Checked = false;
                }
            }
            else
            {
                TableEditTool tooltool = ActiveTool as TableEditTool;
                if (tooltool != null && !tooltool.CreatingNewBillOfMaterials && !tooltool.CreatingNewHoleTable && !tooltool.CreatingNewMfgCurveTable)
                {
                    if (!check)
                    {
                        cmd.Checked = true;
                    }
                }
                else
                {
                    if (check)
                    {
                        cmd.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Merges the selected rectangle of cells in the first selected table. Width and height
        /// come from inclusive indices: columns 1..3 and rows 0..1 give a width of 3 and a height
        /// of 2. Unlike the insert and delete commands, it does nothing while a NotesEditTool is
        /// the active tool, because the cast then yields null.
        /// </summary>
        void mergeCellsCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the selected table
            TableEditTool tableEditTool = ActiveTool as TableEditTool;

            if (tableEditTool == null)
                return;

            int columnStart, rowStart, columnEnd, rowEnd;

            // When GetSelection returns false, nothing is merged.
            if (tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
            {
                MergeCellsCommand.Execute(tableEditTool.SelectedTables[0], columnStart, rowStart, columnEnd - columnStart + 1, rowEnd - rowStart + 1);
            }
        }

        /// <summary>
        /// Enabled only when a TableEditTool is active and reports that the selection can be
        /// merged. A cell text edit leaves this command disabled, since the notes tool is not
        /// searched here.
        /// </summary>
        void mergeCellsCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            TableEditTool editTool = ActiveTool as TableEditTool;

            // check for no tool
            if (editTool == null)
            {
                cmd.Enabled = false;
            }
            else
            {
                // check selection
                cmd.Enabled = editTool.CanSelectionBeMerged;
            }
        }

        /// <summary>
        /// Mirrors the merge command: the same tool lookup and the same start-and-count arithmetic,
        /// but it calls UnmergeCellsCommand.
        /// </summary>
        void unmergeCellsCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the selected table
            TableEditTool tableEditTool = ActiveTool as TableEditTool;

            if (tableEditTool == null)
                return;

            int columnStart, rowStart, columnEnd, rowEnd;
            if (tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
            {
                UnmergeCellsCommand.Execute(tableEditTool.SelectedTables[0], columnStart, rowStart, columnEnd - columnStart + 1, rowEnd - rowStart + 1);
            }
        }

        /// <summary>
        /// Same rule as the merge update, using CanSelectionBeUnmerged instead.
        /// </summary>
        void unmergeCellsCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            TableEditTool editTool = ActiveTool as TableEditTool;

            // check for no tool
            if (editTool == null)
            {
                cmd.Enabled = false;
            }
            else
            {
                // check selection
                cmd.Enabled = editTool.CanSelectionBeUnmerged;
            }
        }

        /// <summary>
        /// Inserts as many columns as are selected, passing true for the left-side variant. With
        /// columns 2..4 selected, the count is 4 - 2 + 1 = 3 and the start is column 2. The row
        /// range is read but plays no part.
        /// </summary>
        void insertColumnsToLeftCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the selected table

            int columnStart, rowStart, columnEnd, rowEnd;

            TableEditTool tableEditTool = ActiveTool as TableEditTool;
            if (tableEditTool != null)
            {
                if (tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    InsertColumnsCommand.Execute(tableEditTool.SelectedTables[0], columnStart, columnEnd - columnStart + 1, true);
                }
            }
            else
            {
                // No TableEditTool is active. If a cell's text is being edited, the table tool is
                // reached through NotesEditTool.TryGetTableEditTool, and the insert runs only when
                // that tool also has a selection.
                NotesEditTool notesTool = ActiveTool as NotesEditTool;
                if (notesTool != null && NotesEditTool.TryGetTableEditTool(out tableEditTool) &&
                    tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    // The cell text edit is ended before the table's columns change, and only once
                    // the lookup and the selection have both succeeded.
                    notesTool.AbortNotesEditTool();
                    InsertColumnsCommand.Execute(tableEditTool.SelectedTables[0], columnStart, columnEnd - columnStart + 1,
                                              true);
                }
            }
        }

        /// <summary>
        /// Every insert and delete command reuses deleteRowsCommand_Update. It is enabled whenever
        /// a table selection exists, either directly or through a notes edit.
        /// </summary>
        void insertColumnsToLeftCommand_Update(object sender, EventArgs e)
        {
            deleteRowsCommand_Update(sender, e);
        }

        /// <summary>
        /// Same as the left-side insert but passes false, the right-side variant.
        /// </summary>
        void insertColumnsToRightCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the selected table

            int columnStart, rowStart, columnEnd, rowEnd;

            TableEditTool tableEditTool = ActiveTool as TableEditTool;
            if (tableEditTool != null)
            {
                if (tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    InsertColumnsCommand.Execute(tableEditTool.SelectedTables[0], columnStart, columnEnd - columnStart + 1,
                                              false);
                }
            }
            else
            {
                NotesEditTool notesTool = ActiveTool as NotesEditTool;
                if (notesTool != null && NotesEditTool.TryGetTableEditTool(out tableEditTool) &&
                    tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    notesTool.AbortNotesEditTool();
                    InsertColumnsCommand.Execute(tableEditTool.SelectedTables[0], columnStart, columnEnd - columnStart + 1,
                                              false);
                }
            }
        }

        void insertColumnsToRightCommand_Update(object sender, EventArgs e)
        {
            deleteRowsCommand_Update(sender, e);
        }

        /// <summary>
        /// Row version of the column insert. The count comes from the row range, so rows 5..6
        /// insert two rows; true selects the above variant.
        /// </summary>
        void insertRowsAboveCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the selected table

            int columnStart, rowStart, columnEnd, rowEnd;

            TableEditTool tableEditTool = ActiveTool as TableEditTool;
            if (tableEditTool != null)
            {
                if (tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    InsertRowsCommand.Execute(tableEditTool.SelectedTables[0], rowStart, rowEnd - rowStart + 1, true);
                }
            }
            else
            {
                NotesEditTool notesTool = ActiveTool as NotesEditTool;
                if (notesTool != null && NotesEditTool.TryGetTableEditTool(out tableEditTool) &&
                    tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    notesTool.AbortNotesEditTool();
                    InsertRowsCommand.Execute(tableEditTool.SelectedTables[0], rowStart, rowEnd - rowStart + 1, true);
                }
            }
        }

        void insertRowsAboveCommand_Update(object sender, EventArgs e)
        {
            deleteRowsCommand_Update(sender, e);
        }

        /// <summary>
        /// Passes false for the below variant; otherwise it matches the row insert above.
        /// </summary>
        void insertRowsBelowCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the selected table

            int columnStart, rowStart, columnEnd, rowEnd;

            TableEditTool tableEditTool = ActiveTool as TableEditTool;
            if (tableEditTool != null)
            {
                if (tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    InsertRowsCommand.Execute(tableEditTool.SelectedTables[0], rowStart, rowEnd - rowStart + 1, false);
                }
            }
            else
            {
                NotesEditTool notesTool = ActiveTool as NotesEditTool;
                if (notesTool != null && NotesEditTool.TryGetTableEditTool(out tableEditTool) &&
                    tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    notesTool.AbortNotesEditTool();
                    InsertRowsCommand.Execute(tableEditTool.SelectedTables[0], rowStart, rowEnd - rowStart + 1, false);
                }
            }
        }

        void insertRowsBelowCommand_Update(object sender, EventArgs e)
        {
            deleteRowsCommand_Update(sender, e);
        }

        /// <summary>
        /// Deletes columnEnd - columnStart + 1 columns starting at columnStart, whatever rows are
        /// selected. Columns 0..1 delete two columns.
        /// </summary>
        void deleteColumnsCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the selected table

            int columnStart, rowStart, columnEnd, rowEnd;

            TableEditTool tableEditTool = ActiveTool as TableEditTool;
            if (tableEditTool != null)
            {
                if (tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    DeleteColumnsCommand.Execute(tableEditTool.SelectedTables[0], columnStart, columnEnd - columnStart + 1);
                }
            }
            else
            {
                NotesEditTool notesTool = ActiveTool as NotesEditTool;
                if (notesTool != null && NotesEditTool.TryGetTableEditTool(out tableEditTool) &&
                    tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    notesTool.AbortNotesEditTool();
                    DeleteColumnsCommand.Execute(tableEditTool.SelectedTables[0], columnStart, columnEnd - columnStart + 1);
                }
            }
        }

        void deleteColumnsCommand_Update(object sender, EventArgs e)
        {
            deleteRowsCommand_Update(sender, e);
        }

        /// <summary>
        /// Deletes every selected row, whatever columns the selection covers. A selection of rows
        /// 3..3 deletes one row.
        /// </summary>
        void deleteRowsCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the selected table

            int columnStart, rowStart, columnEnd, rowEnd;

            TableEditTool tableEditTool = ActiveTool as TableEditTool;
            if (tableEditTool != null)
            {
                if (tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    DeleteRowsCommand.Execute(tableEditTool.SelectedTables[0], rowStart, rowEnd - rowStart + 1);
                }
            }
            else
            {
                NotesEditTool notesTool = ActiveTool as NotesEditTool;
                if (notesTool != null && NotesEditTool.TryGetTableEditTool(out tableEditTool) &&
                    tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
                {
                    notesTool.AbortNotesEditTool();
                    DeleteRowsCommand.Execute(tableEditTool.SelectedTables[0], rowStart, rowEnd - rowStart + 1);
                }
            }
        }

        /// <summary>
        /// Shared Update for the insert and delete commands. It is enabled exactly when a table
        /// tool is found, directly or through a notes edit, and its GetSelection returns true.
        /// </summary>
        void deleteRowsCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            TableEditTool editTool = ActiveTool as TableEditTool;

            // Only a NotesEditTool is searched further; any other active tool leaves editTool
            // null, and the command is disabled.
            if (editTool == null && ActiveTool is NotesEditTool)
            {
                // Check to see if selection is in a table sub-selection, if so simply update the command state to that table's.
                NotesEditTool.TryGetTableEditTool(out editTool);
            }

            // check for no tool
            if (editTool == null)
            {
                cmd.Enabled = false;
            }
            else
            {
                // check selection
                int columnStart, rowStart, columnEnd, rowEnd;
                cmd.Enabled = editTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd);
            }
        }

        /// <summary>
        /// Sorts the first selected table by one column. The selection must span exactly one
        /// column, for example columns 3..3. A selection of several columns is ignored without any
        /// message.
        /// </summary>
        void sortBillOfMaterialsByColumnCommand_Execute(object sender, UICommandEventArgs e)
        {
            // get the selected table
            TableEditTool tableEditTool = ActiveTool as TableEditTool;
            NotesEditTool notesTool = null;
            if (tableEditTool == null)
            {
                // While text in a cell is being edited, the table is found through the notes tool.
                notesTool = ActiveTool as NotesEditTool;
                // Returns when no notes tool is active, when TryGetTableEditTool fails, or when
                // the tool it gives back is null.
                if (notesTool == null || !NotesEditTool.TryGetTableEditTool(out tableEditTool) || tableEditTool == null)
                    return;
            }

            int columnStart, rowStart, columnEnd, rowEnd;
            if (tableEditTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd))
            {
                // The sort key is columnStart, so a selection of columns 4..4 sorts by column 4.
                if (columnStart == columnEnd) // only one column selected
                {
                    // notesTool is non-null only when the table was reached through a notes edit.
                    // That edit is ended here, after the single-column check, so an invalid
                    // selection leaves the text edit open.
                    if (notesTool != null)
                        notesTool.AbortNotesEditTool();
                    SortTableByColumnCommand.Execute(tableEditTool.SelectedTables[0], columnStart);
                }
            }
        }

        /// <summary>
        /// Like execute, this update also looks through the notes tool to find the table.
        /// </summary>
        void sortBillOfMaterialsByColumnCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            TableEditTool editTool = ActiveTool as TableEditTool;

            if (editTool == null && ActiveTool is NotesEditTool)
            {
                // Check to see if selection is in a table sub-selection, if so simply update the command state to that table's.
                NotesEditTool.TryGetTableEditTool(out editTool);
            }

            // check for no tool
            if (editTool == null)
            {
                cmd.Enabled = false;
            }
            else
            {
                // only enable if one column is selected
                int columnStart, rowStart, columnEnd, rowEnd;
                // The row range does not matter: a selection of column 2 across many rows still
                // enables the sort.
                bool hasSelection = editTool.GetSelection(out columnStart, out rowStart, out columnEnd, out rowEnd);

                cmd.Enabled = (hasSelection && (columnStart == columnEnd));
            }
        }


        /// <summary>
        /// Enabled follows AnnotationToolsEnabled. Checked is true only while the active
        /// TableEditTool is creating a new bill of materials, and it is written only when it
        /// changes.
        /// </summary>
        private void createBillOfMaterialsCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            bool enable = AnnotationToolsEnabled;
            cmd.Enabled = enable;
            bool check = cmd.Checked;
            if (!enable)
            {
                if (check)
                {
                    cmd.Checked = false;
                }
            }
            else
            {
                TableEditTool editTool = ActiveTool as TableEditTool;
                if (editTool == null || !editTool.CreatingNewBillOfMaterials)
                {
                    if (check)
                    {
                        cmd.Checked = false;
                    }
                }
                else
                {
                    if (!check)
                    {
                        cmd.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the part a BOM is built from, starting with the master of the active window's root
        /// part. If that part's evaluation context has a source configuration, the part is resolved
        /// again through its moniker in the evaluation context of the source document. Whatever
        /// results, possibly null, is returned; every caller here does nothing on null.
        /// </summary>
        internal IPart GetPartForBom()
        {
            IPart rootPart = Occurrence.GetMaster<IPart>(CurrentPartHelper.GetRootPart(ActiveWindow));
            if (rootPart != null)
            {
                var evalContext = rootPart.Context;
                if (evalContext.SourceConfiguration != null)
                    rootPart = rootPart.Moniker.Resolve(DocManager.GetEvalContext(evalContext.SourceConfiguration.SourceDocument));
            }
            return rootPart;
        }

        /// <summary>
        /// Builds a BOM from the template file named in user settings. It does nothing when the
        /// setting is off, no part is found, the path is blank, or
        /// CreateCustomBillOfMaterialsCommand returns false. Otherwise the table and the template
        /// it returns go to a new TableEditTool.
        /// </summary>
        private void createDefaultBomCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!UserSettings.Default.UseBomTemplateFile)
                return;

            IPart rootPart = GetPartForBom();

            if (rootPart != null)
            {
                var templateFilename = UserSettings.Default.BomTemplateFileLocation;
                if (string.IsNullOrWhiteSpace(templateFilename))
                    return;

                if (!CreateCustomBillOfMaterialsCommand.Execute(rootPart, templateFilename, out var bomTable,
                        out var template))
                    return;


                TableEditTool tableEditTool = new TableEditTool(ActiveWindow, bomTable, true, template);
                SetToolCommand.Execute(ActiveWindow, tableEditTool);
            }
        }

        /// <summary>
        /// Shows or hides the command rather than enabling it. It is visible only when template use
        /// is on and the location is not blank, which matches the early returns in Execute. Visible
        /// is written only when it changes.
        /// </summary>
        private void createDefaultBomCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;

            var enable = UserSettings.Default.UseBomTemplateFile;
            if (enable && string.IsNullOrWhiteSpace(UserSettings.Default.BomTemplateFileLocation))
                enable = false;

            if (enable && !cmd.Visible)
                cmd.Visible = true;
            else if (!enable && cmd.Visible)
                cmd.Visible = false;
        }



        /// <summary>
        /// Creates a top-level BOM for the resolved part and makes a TableEditTool on it the active
        /// tool, with the true flag and no template.
        /// </summary>
        private void createTopLevelBomCommand_Execute(object sender, UICommandEventArgs e)
        {
            IPart rootPart = GetPartForBom();

            if (rootPart != null)
            {
                CreateBillOfMaterialsCommand.Execute(rootPart, BillOfMaterialsType.TopLevel, out IBillOfMaterials table);
                TableEditTool tableEditTool = new TableEditTool(ActiveWindow, table, true, null);
                SetToolCommand.Execute(ActiveWindow, tableEditTool);
            }

        }

        /// <summary>
        /// Empty: the state of this command is not changed here, and the same holds for the other
        /// empty BOM Update handlers below.
        /// </summary>
        private void createTopLevelBomCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same flow as the top-level command, using BillOfMaterialsType.Complete.
        /// </summary>
        private void createPartsOnlyBomCommand_Execute(object sender, UICommandEventArgs e)
        {
            IPart rootPart = GetPartForBom();

            if (rootPart != null)
            {
                CreateBillOfMaterialsCommand.Execute(rootPart, BillOfMaterialsType.Complete, out IBillOfMaterials table);
                TableEditTool tableEditTool = new TableEditTool(ActiveWindow, table, true, null);
                SetToolCommand.Execute(ActiveWindow, tableEditTool);
            }
        }

        private void createPartsOnlyBomCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same flow as the top-level command, using BillOfMaterialsType.IndentedBills.
        /// </summary>
        private void createIndentedBomCommand_Execute(object sender, UICommandEventArgs e)
        {
            IPart rootPart = GetPartForBom();

            if (rootPart != null)
            {
                CreateBillOfMaterialsCommand.Execute(rootPart, BillOfMaterialsType.IndentedBills, out IBillOfMaterials table);
                TableEditTool tableEditTool = new TableEditTool(ActiveWindow, table, true, null);
                SetToolCommand.Execute(ActiveWindow, tableEditTool);
            }
        }

        private void createIndentedBomCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks the user for a template file, then follows the same path as the default BOM
        /// command. A null or empty file name ends the command before any table is made.
        /// </summary>
        private void createCustomBomCommand_Execute(object sender, UICommandEventArgs e)
        {
            IPart rootPart = GetPartForBom();

            if (rootPart != null)
            {
                // The delegate sets the dialog's initial folder from the save-dialog setting,
                // along with its title and file filter.
                var templateFilename = FileHelper.GetOpenFileNameFromUser(delegate (OpenFileDialogEx dialog)
            {
                FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.FileSaveDialogInitialDirectory);
                dialog.Title = Resources.BrowseForBomTemplate;
                dialog.Filter = Resources.FileFilterBomTableOpen;
            });
                if (string.IsNullOrEmpty(templateFilename))
                    return;

                if (!CreateCustomBillOfMaterialsCommand.Execute(rootPart, templateFilename, out var bomTable,
                        out var template))
                    return;


                TableEditTool tableEditTool = new TableEditTool(ActiveWindow, bomTable, true, template);
                SetToolCommand.Execute(ActiveWindow, tableEditTool);
            }
        }

        private void createCustomBomCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a TableEditTool on an existing BOM, but only when the active window's single
        /// selection is an IBillOfMaterials. It passes false and no template, unlike the create
        /// commands, which pass true.
        /// </summary>
        private void showBillOfMaterialsCommand_Execute(object sender, UICommandEventArgs e)
        {
            IBillOfMaterials bom = ((IHasSelection)ActiveWindow.RootContext).SingleSelection as IBillOfMaterials;

            if (bom != null)
            {
                TableEditTool tableEditTool = new TableEditTool(ActiveWindow, bom, false, null);
                SetToolCommand.Execute(ActiveWindow, tableEditTool);
            }
        }
    }
}
