/*
 * Implements the ribbon's block gallery for a partial command container: inserting a chosen
 * symbol, keeping the gallery button's text and image in step with the current block, and building
 * the gallery's tabbed popup. blockGalleryCommand_Initialize unregisters and rebuilds the
 * per-block and remove-library commands, imports each external symbol file and fills a local tab
 * plus one tab per external file. selectSymbolLibraryAction_Execute is driven by journal
 * parameters. It either picks a block of the current document or imports one from a library,
 * matching it against local blocks by original and version ids. blockGalleryCommand_Update reads
 * the window's current block and the last shown command to decide when to redraw and resize the
 * ribbon.
 */
namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using global::OblaLio.Annotations;
    using global::OblaLio.Api.V23;
    using global::OblaLio.Collections;
    using global::OblaLio.Commands;
    using global::OblaLio.Geometry;
    using global::OblaLio.Journal;
    using global::OblaLio.UICommands;
    using global::OblaLio.UserInterface;
    using DevComponents.DotNetBar;
    using global::OblaLio.Sketch;
    using Image = System.Drawing.Image;
    using Session = global::OblaLio.UserInterface.Session;
    using INote = global::OblaLio.Annotations.INote;

    public partial class CoreCommandContainer : Component
    { // Command manager

        #region Block Commands
        /// <summary>
        /// Command of the insert-block tool; its Text is passed as the tool label when the gallery
        /// switches back to InsertBlockTool.
        /// </summary>
        internal UICommand blockInsertCommand = new UICommand { CommandName = "BlockInsert" };
        /// <summary>
        /// Gallery command; its Components are the ribbon buttons whose popups are closed after a
        /// pick and whose AutoExpandOnClick is toggled in blockGalleryCommand_Update.
        /// </summary>
        internal UICommand blockGalleryCommand = new UICommand { CommandName = "BlockGallery" };
        /// <summary>
        /// Command whose text and image the gallery button shows at present. It is null until the
        /// first update, which forces that update to redraw. Afterwards it is either the gallery
        /// command itself or a per-block insert command.
        /// </summary>
        [IgnoreLanguageChange]
        UICommand prevBlockGalleryCommand = null;
        /// <summary>
        /// Default gallery image, loaded lazily from the image resources and reloaded whenever the
        /// gallery is disabled.
        /// </summary>
        Image blockGalleryImage;
        /// <summary>
        /// Text of prevBlockGalleryCommand when it was last shown, so a renamed block command is
        /// detected even if the command object is unchanged.
        /// </summary>
        String prevBlockGalleryCommandText;
        #endregion


        /// <summary>
        /// Handles the select-symbol-library journal action. It parses the parameters, resolves the
        /// block to use (a local one, or one imported from a library file with conflict handling),
        /// makes it the window's current block, closes the gallery popups and reselects the
        /// insert-block tool.
        /// </summary>
        void selectSymbolLibraryAction_Execute(object sender, JournalActionEventArgs e)
        {
            // The loop body runs once; every path leaves by return or by the closing break.
            while (true)
            {
                // Only an empty or null array is rejected here; later indexing assumes the
                // remaining parameters are present, and bool.Parse or int.Parse throw on malformed
                // text.
                if (e.Parameters == null || e.Parameters.Length < 1) return;

                int parameterIndex = 0;
                // Parameter 0 tells whether the block comes from an external library file (false)
                // or from the current document (true).
                bool isExternal = bool.Parse(e.Parameters[parameterIndex++]);

                // Parameter 1 is the button index: the block's position in the library's import
                // list, or in the current document's block list.
                int buttonIndex = int.Parse(e.Parameters[parameterIndex++]);

                string symbolLibrary = string.Empty;
                // Parameter 2 names the symbol library file only for external blocks. During
                // journal playback the recorded name is adjusted by
                // JournalHelper.ConvertFilenameToRightFilename before use.
                if (!isExternal)
                {
                    symbolLibrary = e.Parameters[parameterIndex];
                    if (JournalManager.Instance.IsJournalRunning)
                        symbolLibrary = JournalHelper.ConvertFilenameToRightFilename(symbolLibrary);
                }
                // Slot 2 is skipped unless a journal is running and the block is local, in which
                // case it is absent. For example ["False","3","lib","Replace"] reads the option at
                // index 3, and ["True","0","Use"] during playback reads it at index 2.
                if (!JournalManager.Instance.IsJournalRunning || !isExternal) parameterIndex++;

                // The option (Use, Replace, or otherwise keep both) decides what happens when a
                // local block already carries an older version of the library symbol.
                ImportBlockDialogOption option = (ImportBlockDialogOption)StringHelper.ConvertFromInvariantString(typeof(ImportBlockDialogOption), e.Parameters[parameterIndex++]);
                // Without an active window, root context or live window object there is nothing to
                // insert into, so the action ends without changing the current block or tool.
                IInteractionWindow window = this.ActiveWindow;
                if (window == null)
                    return;

                IRootContext rootContext = window.RootContext;
                if (rootContext == null)
                    return;

                IEvaluation currentBlock = window.Object;
                if (currentBlock == null || currentBlock.IsDeleted)
                    return;

                IBlock newBlock = null;

                // Library path: the library file is imported into a separate document and its
                // block at buttonIndex is compared with the current document's blocks.
                if (!isExternal)
                {
                    // The import runs through the session; a null EvalContext afterwards means the
                    // file was not loaded, and no document has to be released.
                    ImportBlocksCommand importCommand = new ImportBlocksCommand(window, symbolLibrary, false);
                    Session.Current.ExecuteCommand(importCommand);
                    if (importCommand.EvalContext == null)
                        return;
                    IBlock externalBlock;
                    // An index outside the imported list ends the action, but the imported
                    // document is still released first.
                    try
                    {
                        externalBlock = importCommand.Blocks[buttonIndex];
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        importCommand.ReleaseDocument();
                        return;
                    }
                    catch (IndexOutOfRangeException)
                    {
                        importCommand.ReleaseDocument();
                        return;
                    }
                    if (externalBlock != null)
                    {
                        IBlock localConflict = null;
                        // Version id of the library definition in its current update state;
                        // together with the definition's PersistentId it identifies this exact
                        // revision of the symbol.
                        PersistentId externalBlockVersionId = externalBlock.Definition.Document.GetPersistentId(externalBlock.Definition.UpdateState);

                        // A local block is linked to a library symbol when its OriginalId equals
                        // the symbol's PersistentId; the first such block decides the outcome and
                        // the search stops.
                        foreach (IBlock localBlock in BlockManager.CurrentDocumentBlocks(rootContext))
                        {
                            if (localBlock.Definition.OriginalId == externalBlock.Definition.PersistentId)
                            {
                                // Equal version ids mean the library symbol was already imported
                                // unchanged, so the local block is reused and nothing is copied.
                                if (localBlock.Definition.VersionId == externalBlockVersionId)
                                {
                                    //same symbol
                                    newBlock = localBlock;
                                    break;
                                }
                                else
                                {
                                    // Same origin with a different version is a conflict, resolved
                                    // below according to option.
                                    localConflict = localBlock;
                                    break;
                                }
                            }
                        }
                        // newBlock is still null when no unchanged copy exists locally; the
                        // conflict case and the fresh import case are handled next.
                        if (newBlock == null)
                        {
                            if (localConflict != null)
                            {
                                // Use keeps the local definition as it is and simply inserts it.
                                if (option == ImportBlockDialogOption.Use)
                                {
                                    //use the local symbol
                                    newBlock = localConflict;
                                }
                                else
                                {
                                    // Replace and keep-both both change the document, so they run
                                    // as one session command under the import-symbol label;
                                    // newBlock is assigned inside the lambda.
                                    Session.Current.ExecuteCommand(BlockImportHelper.ImportSymbolTranslatedString, () => {
                                    // Replace moves the library content into the existing local
                                    // definition rather than swapping definitions, so block
                                    // references in the document keep pointing at the same
                                    // definition.
                                    if (option == ImportBlockDialogOption.Replace)
                                    {
                                        //prepare the external symbol
                                        newBlock = ImportBlocksCommand.CopyBlock(window, externalBlock);

                                        //remember local curves ids
                                        List<ObjectId> persistentIds = new List<ObjectId>();
                                        // Curve ids and note ids are recorded in child order in
                                        // separate lists, so they can be handed back by position
                                        // to the replacing children of the same kind.
                                        List<ObjectId> persistentIds2 = new List<ObjectId>();
                                        // Only sketch curve and note definitions are recorded;
                                        // other kinds of child are deleted below without their ids
                                        // being kept.
                                        foreach (IDefinition definition in localConflict.Definition.GetChildren<IDefinition>())
                                        {
                                            if (definition is ISketchCurveDef)
                                            {
                                                persistentIds.Add(definition.Id);
                                            }
                                            else if (definition is INoteDef)
                                            {
                                                persistentIds2.Add(definition.Id);
                                            }
                                        }

                                        //delete all local sketch curves and annotations since they will be replaced with external ones
                                        foreach (IDefinition definition in localConflict.Definition.GetChildren<IDefinition>())
                                        {
                                            // Every child of the local definition is deleted, not
                                            // only curves and notes.
                                            definition.Delete();
                                        }

                                        //copy the external symbol curves to the local one. This keeps all the references working
                                        foreach (IDefinition definition in newBlock.Definition.GetChildren<IDefinition>())
                                        {
                                            // Reparenting the copied children moves them under the
                                            // local definition; the temporary copy is deleted
                                            // afterwards.
                                            definition.Parent = localConflict.Definition;
                                        }
                                        
                                        //copy other properties from the external symbol to the local one
                                        localConflict.Definition.SetFrom(newBlock.Definition);

                                        //delete the temporary external symbol
                                        newBlock.Delete();
                                        // From here newBlock is the local definition, now holding
                                        // the library content.
                                        newBlock = localConflict;

                                        // Maps each variable-note original that resolves in the
                                        // document to its definition. The monikers can then be
                                        // rebuilt after the note ids change; monikers that fail to
                                        // resolve are left untouched.
                                        Dictionary<IDefinition, IMoniker<INote>> varNoteOrigMap = new Dictionary<IDefinition, IMoniker<INote>>();
                                        if (newBlock.Definition.VariableNoteOriginals.Count > 0)
                                        {
                                            foreach (IMoniker<INote> c in newBlock.Definition.VariableNoteOriginals)
                                            {
                                                IDefinition def;
                                                if (Moniker.TryResolveDefinition((IMoniker)c, newBlock.Definition.Document, out def) == ExplicitMonikerResolveStatus.NoError)
                                                {
                                                    varNoteOrigMap.Add(def, c);
                                                }
                                            }
                                        }
                                        // i and j count curves and notes seen so far, so the nth
                                        // curve receives the nth recorded curve id. With 3 old
                                        // curves and 4 new ones, the fourth keeps its own id.
                                        int i = 0;
                                        int j = 0;
                                        //set the ids of the external curves and notes to the old local ones
                                        foreach (IDefinition definition in newBlock.Definition.GetChildren<IDefinition>())
                                        {
                                            // Id replacement is positional per kind: only the
                                            // order of GetChildren on both definitions ties an old
                                            // curve or note to its replacement.
                                            if (definition is ISketchCurveDef)
                                            {
                                                if (i < persistentIds.Count)
                                                {
                                                    newBlock.Definition.Document.ReplaceDefinitionId(definition, persistentIds[i]);
                                                }
                                                i++;
                                            }
                                            else if (definition is INoteDef)
                                            {
                                                if (j < persistentIds2.Count)
                                                {
                                                    newBlock.Definition.Document.ReplaceDefinitionId(definition, persistentIds2[j]);
                                                    // A note that was a variable-note original is
                                                    // re-registered with a new BasicMoniker built after
                                                    // its id changed; the old moniker is removed first
                                                    // so the note is listed once.
                                                    if (varNoteOrigMap.ContainsKey(definition))
                                                    {
                                                        newBlock.Definition.VariableNoteOriginals.Remove(varNoteOrigMap[definition]);
                                                        newBlock.Definition.VariableNoteOriginals.Add(new BasicMoniker<INote>(definition));
                                                    }
                                                }
                                                j++;
                                            }
                                        }

                                        //this is how copies doesn't create conflicts
                                        newBlock.Definition.OriginalId = externalBlock.Definition.PersistentId;
                                        // Stamping the library's persistent and version ids makes
                                        // a later pick of the same library symbol match this block
                                        // as the same symbol.
                                        newBlock.Definition.VersionId = externalBlockVersionId;
                                    }
                                    else //Keep both
                                    {
                                        // Keep both copies the library block as a new definition
                                        // linked to the library revision.
                                        newBlock = ImportBlocksCommand.CopyBlock(window, externalBlock);
                                        newBlock.Definition.OriginalId = externalBlock.Definition.PersistentId;
                                        newBlock.Definition.VersionId = externalBlockVersionId;

                                        //this is how copies doesn't create conflicts
                                        localConflict.Definition.OriginalId = PersistentId.Empty;
                                        // Clearing the old local block's ids unlinks it from the
                                        // library, so later imports match only the new copy and do
                                        // not raise a conflict with it.
                                        localConflict.Definition.VersionId = PersistentId.Empty;
                                    }
                                    });
                                }
                            }
                            else
                            {
                                // No local block came from this library symbol, so it is copied in
                                // and linked to its library ids inside a session command.
                                Session.Current.ExecuteCommand(BlockImportHelper.ImportSymbolTranslatedString, () => {
                                    //symbol doesn't have conflicts
                                    newBlock = ImportBlocksCommand.CopyBlock(window, externalBlock);
                                    newBlock.Definition.OriginalId = externalBlock.Definition.PersistentId;
                                    newBlock.Definition.VersionId = externalBlockVersionId;
                                });
                            }
                        }
                    }
                    // Releases the imported library document after the copy; blocks copied into
                    // the current document were created by CopyBlock.
                    importCommand.ReleaseDocument();
                }
                else
                {
                    // Local path: buttonIndex indexes the current document's block list directly;
                    // an empty or null list ends the action.
                    IList<IBlock> blocks = BlockManager.CurrentDocumentBlocks(rootContext);
                    if (blocks == null || blocks.Count < 1)
                        return;
                    newBlock = blocks[buttonIndex];
                }

                // newBlock may still be null here, for example when the library index held a null
                // block; that null becomes the current block.
                window.BlockManager.CurrentBlock = newBlock;

                // close the popup after the block is inserted
                if (this.blockGalleryCommand != null)
                {
                    // Each ButtonItem bound to the gallery command has its popup closed, so the
                    // gallery disappears once a block is chosen.
                    foreach (IComponent component in this.blockGalleryCommand.Components)
                    {
                        if (component is ButtonItem)
                        {
                            ((ButtonItem)component).ClosePopup() ;
                        }
                    }
                }

                // change back to the previous tool
                SetToolCommand.Execute(this.ActiveWindow, new InsertBlockTool(ActiveWindow), blockInsertCommand.Text, SetToolOperation.Help);
                break;
            }
        }

        /// <summary>
        /// Update handler of a per-block insert command: checks the command when its Tag is the
        /// window's current block, using C# == between the Tag and the block.
        /// </summary>
        void selectBlockCommand_Update(object sender, EventArgs e)
        {
            UICommand outerCommand = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window == null)
                return;

            IBlock currentBlock = window.BlockManager.CurrentBlock;
            // With no current block, only a command whose Tag is null would be checked.
            outerCommand.Checked = (outerCommand.Tag == currentBlock);
        }

        /// <summary>
        /// Update handler of the gallery command. It enables the gallery when a window is active,
        /// checks it while the insert-block tool is active, and shows either the default Insert
        /// text and image or those of the current block's insert command.
        /// </summary>
        void blockGalleryCommand_Update(object sender, EventArgs e)
        {
            while (true)
            {
                MainForm instance = MainForm.Instance;
                if (instance == null) return;

                UICommand command = (UICommand)sender;
                IInteractionWindow window = this.ActiveWindow;
                // The gallery is enabled exactly when there is an active window; everything that
                // needs the window is guarded by this flag.
                Boolean enabled = window != null;
                command.Enabled = enabled;

                UICommand selectedBlockCommand = null;
                // Checked state follows the active tool only, not whether a block is selected.
                Boolean blockToolActive = this.ActiveTool is InsertBlockTool;
                if (enabled)
                {
                    IBlock selectedBlock = window.BlockManager.CurrentBlock;
                    if (selectedBlock != null)
                    {
                        // Local blocks are keyed as (true, (moniker, empty file name)), the same
                        // shape used when the local gallery tab is built.
                        Pair<Boolean, Pair<IMoniker<IBlock>, String>> key = new Pair<bool, Pair<IMoniker<IBlock>, string>>(true, new Pair<IMoniker<IBlock>, string>(selectedBlock.Moniker, string.Empty));

                        UICommand selectedBlockGalleryCommand;
                        if (window.BlockManager.TryGetInsertSymbolCommand(0, 0, selectedBlock.Context, key, this.selectBlockCommand_Execute, this.selectBlockCommand_Update, out selectedBlockGalleryCommand))
                            selectedBlockCommand = selectedBlockGalleryCommand;

                    }

                    // With a current block, clicking a gallery button does not auto-expand the
                    // popup; with none, it opens the gallery so a block can be chosen.
                    bool hasSymbol = (selectedBlock != null);
                    foreach (IComponent cmpt in this.blockGalleryCommand.Components)
                        if (cmpt is ButtonItem)
                            ((ButtonItem)cmpt).AutoExpandOnClick = !hasSymbol;

                }
                command.Checked = blockToolActive;

                // True when the same block's insert command is still selected but its Text differs
                // from what was last shown.
                bool commandChanged = selectedBlockCommand != null && selectedBlockCommand.Text != prevBlockGalleryCommandText;
                // Redraw is needed on the first update, when switching between the default and a
                // block command, when the block command changes, or when its text changed.
                // Otherwise the displayed text and image are left as they are.
                if (prevBlockGalleryCommand == null || (selectedBlockCommand == null && prevBlockGalleryCommand != blockGalleryCommand) || (selectedBlockCommand != null && prevBlockGalleryCommand != selectedBlockCommand) || commandChanged)
                {
                    String text;
                    Image image;
                    if (selectedBlockCommand == null || !enabled)
                    {
                        text = Properties.Resources.Insert;
                        // Reloading the image while disabled restores the default resource image
                        // on every redraw in that state.
                        if (blockGalleryImage == null || !enabled) blockGalleryImage = Properties.ImageResources.BlockInsert;
                        image = blockGalleryImage;
                        // In the default case the sender itself is remembered; when sender is the
                        // gallery command, later updates without a selection see no change.
                        prevBlockGalleryCommand = command;
                        prevBlockGalleryCommandText=command.Text;
                    }
                    else
                    {
                        text = selectedBlockCommand.Text;
                        image = selectedBlockCommand.Image;
                        prevBlockGalleryCommand = selectedBlockCommand;
                        prevBlockGalleryCommandText = selectedBlockCommand.Text;
                    }

                    //save the previous size so the ribbon isn't changing size too much
                    Size prevSize = instance.BlocksGalleryItemContainer.Size;
                    ItemContainer container = instance.BlocksGalleryItemContainer;
                    // MinimumSize is seeded once from the current size and is raised only below,
                    // so the container can grow with longer block names but never shrinks back.
                    if (container.MinimumSize.IsEmpty) container.MinimumSize = prevSize;
                    command.Text = text;
                    command.Image = image;
                    Size newSize = container.Size;
                    // Layout is recomputed only when the new text made the container wider or the
                    // block's name changed. Narrower text keeps the earlier, larger minimum.
                    if (newSize.Width > prevSize.Width || commandChanged)
                    {
                        // Pinning the minimum to the new width makes that width the floor for
                        // later redraws.
                        container.MinimumSize = container.Size;

                        instance.BlocksRibbonBar.RecalcLayout();
                        instance.BlocksRibbonBar.Parent.PerformLayout();
                        instance.BlocksRibbonBar.Parent.Refresh();
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Builds the gallery popup contents. It re-registers insert and remove commands for every
        /// external symbol file. On the first open it creates a tab control with a local tab and
        /// one tab per external file, then rebuilds the remove-library submenu and scrolls to the
        /// current block's button.
        /// </summary>
        void blockGalleryCommand_Initialize(object sender, EventArgs e)
        {
            while (true)
            {
                MainForm instance = MainForm.Instance;
                if (instance == null) return;
                // Work is done only when the truncated gallery button is expanded by the user or a
                // journal is being played back.
                if (!instance.BlocksGalleryTruncatedButtonItem.Expanded && !JournalManager.Instance.IsJournalRunning)
                    return; //user opens it

                //create the tab nav panel
                DevComponents.DotNetBar.TabControl tabControl = null;
                TabItem tabItemLocal = null;
                TabControlPanel tabControlPanel = null;
                ItemPanel blockItemPanel = null;
                GalleryContainer localGalleryContainer = null;

                IInteractionWindow window = this.ActiveWindow;
                if (window == null) return;
                IInteractionContext rootContext = window.RootContext;
                if (rootContext == null) return;
                // Existing remove-library buttons are cleared so the submenu is rebuilt from the
                // current file list below.
                UICommandHelper.ClearItems(instance.RemoveBlocksButtonItem.SubItems);

                // The values are copied to a list before unregistering, so the map itself is not
                // enumerated while the commands are removed; the map is then cleared.
                List<UICommand> allCommands = new List<UICommand>(BlockManager.ExternalBlockInfoMap.Values);
                foreach (UICommand command in allCommands)
                {
                    UICommandManager.Instance.RemoveUICommand(command);
                }
                BlockManager.ExternalBlockInfoMap.Clear();

                allCommands.Clear();
                allCommands.AddRange(BlockManager.ExternalSymbolLibrariesRemoveCommands.Values);
                foreach (UICommand command in allCommands)
                {
                    UICommandManager.Instance.RemoveUICommand(command);
                }
                BlockManager.ExternalSymbolLibrariesRemoveCommands.Clear();

                //read the symbol libraries and store them in the maps
                foreach (string fileName in BlockManager.ExternalSymbolFiles)
                {
                    // IndexOf gives the first position of the name, so a file listed twice gets
                    // the same index on both passes.
                    int file_index = BlockManager.ExternalSymbolFiles.IndexOf(fileName);
                    UICommand removeLibraryCommand;
                    BlockManager.TryGetRemoveSymbolLibraryCommand(file_index, fileName, this.removeLibraryCommand_Execute, this.removeLibraryCommand_Update, out removeLibraryCommand);

                    // Each library file is imported only to enumerate its blocks; the imported
                    // document is released after its commands are registered.
                    ImportBlocksCommand importCommand = new ImportBlocksCommand(window, fileName, false);
                    Session.Current.ExecuteCommand(importCommand);

                    if (importCommand.EvalContext != null)
                    {
                        foreach (IBlock block in importCommand.Blocks)
                        {
                            Pair<bool, Pair<IMoniker<IBlock>, string>> key = new Pair<bool, Pair<IMoniker<IBlock>, string>>(false, new Pair<IMoniker<IBlock>, string>(block.Moniker, fileName));
                            // Each block's command is requested with its file index, its block
                            // index and an external key (false, (moniker, file name)), the same
                            // shape PopulatePanelWithBlockButtons compares against.
                            int button_index = BlockManager.GetBlockIndex(block);
                            UICommand blockGalleryCommand;
                            window.BlockManager.TryGetInsertSymbolCommand(file_index, button_index, importCommand.EvalContext, key, this.selectBlockCommand_Execute, this.selectBlockCommand_Update, out blockGalleryCommand);
                        }
                        importCommand.ReleaseDocument();
                    }
                }

                //group the files per directory for when the tabs are populated
                MultiValueDictionary<string, Pair<bool, Pair<IMoniker<IBlock>, string>>> directories = new MultiValueDictionary<string, Pair<bool, Pair<IMoniker<IBlock>, string>>>();
                
                // Keys in ExternalBlockInfoMap are grouped by their file name part; each group
                // becomes one tab below.
                foreach (Pair<bool, Pair<IMoniker<IBlock>, string>> key in BlockManager.ExternalBlockInfoMap.Keys)
                    directories.Add(key.Second.Second, key);

                // Gallery container of each external tab, keyed by file name, filled after all
                // tabs exist.
                Dictionary<string, GalleryContainer> externalGalleyContainers = new Dictionary<string,GalleryContainer>();

                IBlock selectedBlock = window.BlockManager.CurrentBlock;

                // Set by PopulatePanelWithBlockButtons to the button of the current block and its
                // container; both stay null when no button matches.
                ButtonItem selectedButtonItem = null;
                GalleryContainer selectedItemPanel = null;
                //If the block gallery is empty, add the tab nav control
                if (instance.BlocksControlContainerItem.ContainerControl == null)
                {
                    // The tab control is built only while the gallery's container item holds no
                    // control; on later opens this whole block is skipped, and only the commands
                    // and the remove submenu are refreshed.
                    tabControlPanel = new TabControlPanel();

                    tabItemLocal = new TabItem();

                    tabControl = new DevComponents.DotNetBar.TabControl();
                    // BeginInit and SuspendLayout are paired with EndInit and ResumeLayout(false)
                    // at the end of this block, so tabs are added without intermediate layouts.
                    tabControl.BeginInit();
                    tabControl.SuspendLayout();
                    tabControl.CanReorderTabs = true;
                    tabControl.Name = "tabControl";
                    tabControl.SelectedTabIndex = 0;
                    tabControl.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
                    tabControl.Tabs.Add(tabItemLocal);
                    tabControl.Dock = DockStyle.Fill;
                    tabControl.Size = new Size(300, 300);

                    //these settings were copied from installed symbols manager tab container control
                    tabItemLocal.AttachedControl = tabControlPanel;
                    tabItemLocal.Name = "tabItem";
                    tabItemLocal.Text = Properties.Resources.LocalTab;

                    //these settings were copied from installed symbols manager tab panel control
                    tabControlPanel.Name = "tabControlPanel";
                    tabControlPanel.Style.Border = eBorderType.SingleLine;
                    tabControlPanel.Style.BorderSide = (eBorderSide)(eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom);
                    tabControlPanel.TabItem = tabItemLocal;
                    tabControlPanel.Dock = DockStyle.Fill;

                    blockItemPanel = new ItemPanel();
                    blockItemPanel.AutoScroll = true;
                    blockItemPanel.Name = "blockItemPanel";
                    blockItemPanel.LayoutOrientation = eOrientation.Vertical;
                    blockItemPanel.Dock = DockStyle.Fill;
                    blockItemPanel.ItemSpacing = 0;
                    blockItemPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    blockItemPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);

                    tabControlPanel.Controls.Add(blockItemPanel);
                    localGalleryContainer = new GalleryContainer();
                    localGalleryContainer.DefaultSize = new System.Drawing.Size(290, 270);
                    localGalleryContainer.Name = "localGalleryContainer";

                    localGalleryContainer.EnableGalleryPopup = false;
                    localGalleryContainer.IncrementalSizing = false;
                    localGalleryContainer.ItemSpacing = 0;

                    blockItemPanel.Items.Add(localGalleryContainer);
                    tabControl.Controls.Add(tabControlPanel);

                    // The gallery label is made as wide as the tab control, 300 pixels as set
                    // above.
                    instance.BlocksLabelItem.Width = tabControl.Width;

                    instance.BlocksControlContainerItem.Control = tabControl;

                    //create the buttons
                    Pair<bool, Pair<IMoniker<IBlock>, string>> currentLocalBlock = new Pair<bool, Pair<IMoniker<IBlock>, string>>(true, new Pair<IMoniker<IBlock>, string>(selectedBlock == null ? null : selectedBlock.Moniker, string.Empty));

                    // Local tab keys use true and an empty file name, matching the key built for
                    // the current block, so the current local block's button can be found.
                    List<Pair<bool, Pair<IMoniker<IBlock>, string>>> localBlocks = new List<Pair<bool, Pair<IMoniker<IBlock>, string>>>();
                    foreach (IBlock localBlock in BlockManager.CurrentDocumentBlocks(rootContext))
                    {
                        Pair<bool, Pair<IMoniker<IBlock>, string>> key = new Pair<bool, Pair<IMoniker<IBlock>, string>>(true, new Pair<IMoniker<IBlock>, string>(localBlock.Moniker, string.Empty));
                        localBlocks.Add(key);
                    }

                    // Old local insert commands are unregistered and the map cleared before the
                    // local tab is refilled.
                    allCommands.Clear();
                    allCommands.AddRange(window.BlockManager.LocalBlockInfoMap.Values);
                    foreach (UICommand command in allCommands)
                    {
                        UICommandManager.Instance.RemoveUICommand(command);
                    }
                    window.BlockManager.LocalBlockInfoMap.Clear();
                    // Local buttons use the window object's context; external tabs below pass a
                    // null context.
                    PopulatePanelWithBlockButtons(window, window.Object.Context, localGalleryContainer, localBlocks, currentLocalBlock, ref selectedButtonItem, ref selectedItemPanel);

                    // Numbers the controls of external tabs, starting at 1 because the local tab
                    // uses the unnumbered names.
                    int externalTabs = 1;
                    foreach (string path in directories.Keys)
                    {
                        // A library that is the currently open document gets no external tab.
                        if (path == DocManager.Instance.GetDocumentPath(rootContext.Object.Context.Document)) continue;

                        //create the new tab for each directory containing blocks
                        TabControlPanel externalTabChholderPanel = new TabControlPanel();
                        tabControl.Controls.Add(externalTabChholderPanel);
                        externalTabChholderPanel.Name = "tabControlPanel" + externalTabs.ToString();
                        externalTabChholderPanel.Style.Border = eBorderType.SingleLine;
                        externalTabChholderPanel.Style.BorderSide = (eBorderSide)(eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom);
                        externalTabChholderPanel.Dock = DockStyle.Fill;

                        TabItem tabItemExternal = new TabItem();
                        tabItemExternal.AttachedControl = externalTabChholderPanel;
                        tabItemExternal.Name = "tabItem" + externalTabs.ToString();
                        // Tab text is the library file name without its folder or extension.
                        tabItemExternal.Text = Path.GetFileNameWithoutExtension(path); ;

                        externalTabChholderPanel.TabItem = tabItemExternal;
                        tabControl.Tabs.Add(tabItemExternal);

                        ItemPanel externalBlockItemPanel = new ItemPanel();
                        externalBlockItemPanel.AutoScroll = true;
                        externalBlockItemPanel.Name = "blockItemPanel" + externalTabs.ToString();
                        externalBlockItemPanel.LayoutOrientation = eOrientation.Vertical;
                        externalBlockItemPanel.Dock = DockStyle.Fill;
                        // The panel's minimum size is copied from the tab control, whose
                        // MinimumSize is not set above.
                        externalBlockItemPanel.MinimumSize = tabControl.MinimumSize;
                        externalBlockItemPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                        externalBlockItemPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                        externalBlockItemPanel.ItemSpacing = 0;
                        externalTabChholderPanel.Controls.Add(externalBlockItemPanel);

                        GalleryContainer externalGalleryContainer = new GalleryContainer();
                        externalGalleryContainer.DefaultSize = new System.Drawing.Size(290, 270);
                        externalGalleryContainer.Size = externalBlockItemPanel.Size;
                        externalGalleryContainer.EnableGalleryPopup = false;
                        externalGalleryContainer.Name = "localGalleryContainer" + externalTabs.ToString();
                        externalGalleryContainer.IncrementalSizing = false;
                        externalGalleryContainer.ItemSpacing = 0;

                        externalBlockItemPanel.Items.Add(externalGalleryContainer);
                        // Adding a second container under the same file name would throw, but the
                        // keys come from a dictionary grouped by file name, so each name appears
                        // once.
                        externalGalleyContainers.Add(path, externalGalleryContainer);
                        ++externalTabs;
                    }

                    foreach (string key in externalGalleyContainers.Keys)
                    {
                        GalleryContainer panel;
                        externalGalleyContainers.TryGetValue(key, out panel);
                        // Current-block matching also runs here, but external keys carry false
                        // while currentLocalBlock carries true, so the selected button can only
                        // come from the local tab.
                        PopulatePanelWithBlockButtons(window, null, panel, directories.GetValues(key), currentLocalBlock, ref selectedButtonItem, ref selectedItemPanel);
                    }

                    tabControl.EndInit();
                    tabControl.ResumeLayout(false);
                }

                //create the Remove symbol library button
                foreach (string fileName in BlockManager.ExternalSymbolFiles)
                {
                    UICommand removeLibraryCommand;
                    // When a remove command is returned for a library file, a submenu button bound
                    // to it is added to the remove-library menu.
                    if (BlockManager.TryGetRemoveSymbolLibraryCommand(0, fileName, this.removeLibraryCommand_Execute, this.removeLibraryCommand_Update, out removeLibraryCommand))
                    {
                        ButtonItem button = new ButtonItem();
                        button.Style = eDotNetBarStyle.StyleManagerControlled;
                        button.ButtonStyle = eButtonStyle.Default;
                        button.Stretch = false;
                        // Tag marks the button for UICommandFormatAttributes.NoKeyTipsValidation;
                        // SetUICommand then binds it to the remove command.
                        button.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
                        button.Name = removeLibraryCommand.CommandName + "ButtonItem";
                        button.CanCustomize = false;
                        UICommandManager.Instance.SetUICommand(button, removeLibraryCommand);
                        instance.RemoveBlocksButtonItem.SubItems.Add(button);
                    }
                }

                // The scroll to the selected button is queued through InvokeHelper.BeginInvoke
                // instead of being run directly inside this handler.
                if (selectedButtonItem != null)
                {
                    // make sure our new button is visible.
                    InvokeHelper.BeginInvoke(new MethodInvoker(delegate { selectedItemPanel.EnsureVisible(selectedButtonItem); }));
                }

                break;
            }


        }


        /// <summary>
        /// Replaces the container's items with one button per key, in the given order, and reports
        /// through the ref parameters the button whose key matches currentBlock.
        /// </summary>
        void PopulatePanelWithBlockButtons(IInteractionWindow window, IEvalContext context, GalleryContainer panel, IEnumerable<Pair<bool, Pair<IMoniker<IBlock>, string>>> blocks, Pair<bool, Pair<IMoniker<IBlock>, string>> currentBlock, ref ButtonItem selectedButtonItem, ref GalleryContainer selectedItemPanel)
        {
            while (true)
            {
                // Any existing buttons are cleared first, so calling this again refills the panel
                // instead of appending to it.
                UICommandHelper.ClearItems(panel.SubItems);
                int index = 0;
                foreach (Pair<bool, Pair<IMoniker<IBlock>, string>> block in blocks)
                {
                    UICommand command;
                    // index is the button's position in this panel, counting from 0 in the order
                    // of blocks.
                    ButtonItem button = MakeBlockButton(window, context, block, index, out command);
                    panel.SubItems.Add(button);

                    //Find the current block. If the block comes from external symbol, they must have same file name and same block name.
                    if (block.First == currentBlock.First && block.Second.First == currentBlock.Second.First && block.Second.Second == currentBlock.Second.Second) 
                    {
                        // A match needs the same local flag, moniker and file name; when several
                        // keys match, the last one wins. When none match, the ref values passed in
                        // are kept.
                        selectedButtonItem = button;
                        selectedItemPanel = panel;
                    }
                    ++index;
                }
                break;
            }
        }
        /// <summary>
        /// Sizes an item panel to fit its items, at most five rows high, widening for a vertical
        /// scroll bar when more items exist, and copies the width to the gallery label.
        /// </summary>
        void SetBlockPanelSize(ItemPanel itemPanel)
        {
            while (true)
            {
                MainForm instance = MainForm.Instance;
                if (instance == null)
                    return;

                // A 10-pixel margin is added to each item's width; heights of only the first five
                // items count.
                int scrollBarBuffer = 10;
                int maxItemsPerRow = 5;
                bool vertScrollBarVisible = false;

                // Width starts at the panel's current width and only grows; height starts at 0 and
                // is rebuilt from the items.
                int width = itemPanel.Size.Width;
                int height = 0;
                int itemSpacing = itemPanel.ItemSpacing;

                int count = 0;
                foreach (BaseItem item in itemPanel.Items)
                {
                    item.RecalcSize();
                    // RecalcSize refreshes each item's size before it is measured, so the newest
                    // text or image is counted.
                    width = Math.Max(width, item.Size.Width + scrollBarBuffer);

                    // For example seven items 80 pixels high with spacing 0 give height 400, and
                    // the sixth and seventh set the scroll bar flag.
                    if (count < maxItemsPerRow)
                        height += item.Size.Height + itemSpacing;
                    else
                        vertScrollBarVisible = true;

                    ++count;
                }
                // Width grows by the system scroll bar width only when some items were left out of
                // the height.
                if (vertScrollBarVisible)
                    width += SystemInformation.VerticalScrollBarWidth;

                // For example a 200-pixel panel whose widest item is 250 pixels becomes 260 pixels
                // wide, plus the scroll bar width when needed.
                itemPanel.Size = new Size(width, height);

                instance.BlocksLabelItem.Width = itemPanel.Size.Width;
                break;
            }
        }
    }
}
