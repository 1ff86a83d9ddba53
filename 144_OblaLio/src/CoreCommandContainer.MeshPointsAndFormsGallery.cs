/*
 * Handles command execution for several features: mesh point and mesh conversion commands,
 * toggling faces between fillets and chamfers, the sketch curve construction toggle, fillet
 * transition types, building and driving the sheet metal forms gallery, and picking a block from
 * the symbol library. Most Execute handlers read the active interaction window, filter its root
 * context selection, build a command object from the result and run it through
 * Session.Current.ExecuteCommand. The matching Update handlers only set Enabled or Checked on the
 * sending UICommand. The forms gallery is filled only when its Initialize event fires, and
 * AddSheetMetalFormUICommandHandlers is what attaches that handler. Block picking resolves the
 * chosen block to an index, importing it from its file when needed, and then hands the pick to a
 * journal action as strings.
 */
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xml = System.Xml;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    /// <summary>
    /// Contains handlers for command execution.
    /// </summary>
    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// Returns false only when no journal is running, MeshToSolidCommand.HasHighFacetCount
        /// reports a high facet count for the evaluations, and the user answers No. While a journal
        /// is running the dialog is never shown, so playback cannot stop at a prompt.
        /// </summary>
        private bool ContinueConvertHighFacetCount(ICollection<IEvaluation> evals)
        {
            if (!Session.Current.IsJournalRunning && MeshToSolidCommand.HasHighFacetCount(evals))
            {
                if (UIMessageBox.Show(ApplicationHelper.Instance.TopWindow, Resources.ConvertToSolidDialogCaption, Resources.ConvertToSolidDialogMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// UI command behind the sheet metal forms gallery. Its Update and Initialize handlers are
        /// attached in AddSheetMetalFormUICommandHandlers, and the Initialize handler looks the
        /// command up again by this same "SmtFormsGallery" name.
        /// </summary>
        internal UICommand smtFormsGalleryCommand = new UICommand { CommandName = "SmtFormsGallery" };

        /// <summary>
        /// Passes the whole current selection to MeshToConnectedCommand. Nothing happens when there
        /// is no active window or the selection is empty.
        /// </summary>
        private void meshConvertToConnectedCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            ICollection<IEvaluation> selection = window.RootContext.Selection;
            if (selection.Count <= 0)
            {
                return;
            }

            MeshToConnectedCommand command = new MeshToConnectedCommand(window, selection);


            // The command is built now but run later through BeginInvoke, so this UI event handler
            // returns before the conversion starts. The lambda captures the command, so the
            // conversion uses the selection taken above.
            InvokeHelper.BeginInvoke(new MethodInvoker(() => Session.Current.ExecuteCommand(command)));
        }

        /// <summary>
        /// Passes the whole selection, unfiltered, to ClearAllPersistentMeshPointsCommand and runs
        /// it at once. An empty selection does nothing.
        /// </summary>
        private void clearAllPersistentMeshPointCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            ICollection<IEvaluation> selection = window.RootContext.Selection;

            if (selection.Count > 0)
            {
                ClearAllPersistentMeshPointsCommand command = new ClearAllPersistentMeshPointsCommand(window, selection);
                Session.Current.ExecuteCommand(command);
            }
        }

        private void deletePersistentMeshPointCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            // Keeps only the selected persistent mesh points and types them back as IEvaluation so
            // the list matches the command's parameter. Any other selected objects are ignored.
            List<IEvaluation> pmpToDelete = window.RootContext.Selection.OfType<IPersistentMeshPoint>().ToList<IEvaluation>();

            if (pmpToDelete.Any())
            {
                DeletePersistentMeshPointCommand command = new DeletePersistentMeshPointCommand(window, pmpToDelete);
                Session.Current.ExecuteCommand(command);
            }
        }

        private void createPersistentMeshPointCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            // Keeps only mesh points that are not already persistent. For example, two plain mesh
            // points and one persistent point give a list of two, so only the plain points are
            // promoted.
            List<IEvaluation> meshPointSel = window.RootContext.Selection.OfType<IMeshPoint>().Where(m => !(m is IPersistentMeshPoint)).ToList<IEvaluation>();

            // Create all PP from user selection
            if (meshPointSel.Count > 0)
            {
                CreatePersistentMeshPointCommand command = new CreatePersistentMeshPointCommand(window, meshPointSel);
                Session.Current.ExecuteCommand(command);
            }
        }

        private void objectPropertyFaceChamferCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = this.ActiveWindow;
            if (window is null) return;
            var nomFaces = window.RootContext.FilterSelection<INominalFace>();
            // These Where queries are lazy. Any, GetFirstMember and ToArray each enumerate the
            // face selection again.
            var fillets = nomFaces.Where(Fillet3DHelper.IsFilletFace);
            var chamfers = nomFaces.Where(Chamfer3DHelper.IsChamferFace);

            if (fillets.Any())
            {
                // The single radius read from the first fillet face is used for every selected
                // fillet face. If that radius cannot be read, no command runs.
                if (Fillet3DHelper.GetFilletRadius(fillets.GetFirstMember(), out double filletRadius))
                {
                    // An empty edge collection is passed together with the fillet faces, so the
                    // chamfer is built on those faces rather than on selected edges.
                    var command = new ChamferCommand(window, filletRadius, EmptyCollection<INominalEdge>.Default, fillets.ToArray());
                    Session.Current.ExecuteCommand(command);
                }
            }
            else if (chamfers.Any())
            {
            }
        }

        /// <summary>
        /// Checked takes the value that TryGetCommonValue reports for IsChamferFace across the
        /// selected nominal faces. It stays false when no value is reported or no window is active.
        /// </summary>
        private void objectPropertyFaceChamferCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            bool checked_ = false;
            var window = this.ActiveWindow;

            if (window is object)
            {
                if (window.RootContext.FilterSelection<INominalFace>().TryGetCommonValue(nomFace => Chamfer3DHelper.IsChamferFace(nomFace), out bool value))
                    checked_ = value;
            }

            command.Checked = checked_;
        }

        private void objectPropertyFaceRoundCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = this.ActiveWindow;
            if (window is null) return;
            var nomFaces = window.RootContext.FilterSelection<INominalFace>();
            var chamfers = nomFaces.Where(Chamfer3DHelper.IsChamferFace);
            var fillets = nomFaces.Where(Fillet3DHelper.IsFilletFace);

            if (chamfers.Any())
            {
                // The left setback of the first chamfer face becomes the radius of the constant
                // fillet applied to every selected chamfer face. If no setback can be read, no
                // command runs.
                if (Chamfer3DHelper.GetLeftSetback(chamfers.GetFirstMember(), out double chamferSetback))
                {
                    // The Cast is needed because this constructor takes an IEvaluation array,
                    // while ChamferCommand above takes the face array directly.
                    var command = new ConstantFilletCommand(window, chamferSetback, chamfers.Cast<IEvaluation>().ToArray());
                    Session.Current.ExecuteCommand(command);
                }
            }
            else if (fillets.Any())
            {
            }
        }

        /// <summary>
        /// Works like the chamfer update above, but the Checked value comes from IsFilletFace.
        /// </summary>
        private void objectPropertyFaceRoundCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            bool checked_ = false;
            var window = this.ActiveWindow;

            if (window is object)
            {
                if (window.RootContext.FilterSelection<INominalFace>().TryGetCommonValue(nomFace => Fillet3DHelper.IsFilletFace(nomFace), out bool value))
                    checked_ = value;
            }

            command.Checked = checked_;
        }

        private void objectPropertySketchConstructionCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = this.ActiveWindow;
            if (window is null) return;
            // Generated curves are excluded, so only curves the user drew have their construction
            // state changed.
            var sketchCurves = window.RootContext.FilterSelection<ISketchCurve>().Where(sketchCurve => !sketchCurve.IsGeneratedCurve).ToArray();

            // determine current state
            bool ignored;
            // The new state is the inverse of what IsConstructionLine reports for the filtered
            // curves. The availability output is not needed here.
            bool currentState = SketchHelper.IsConstructionLine(sketchCurves, out ignored);

            // execute command
            SetSketchCurveConstructionCommand.Execute(sketchCurves, !currentState);
        }

        private void objectPropertySketchConstructionCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            bool available = false;
            bool checked_ = false;
            var window = this.ActiveWindow;

            // Enabled comes from the out flag of IsConstructionLine, so with no active window the
            // command is both disabled and unchecked.
            if (window is object)
                checked_ = SketchHelper.IsConstructionLine(window.RootContext.FilterSelection<ISketchCurve>(), out available);

            command.Enabled = available;
            command.Checked = checked_;
        }

        private void roundTransitionSweepAroundCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The three transition commands differ only in the FilletTransitionType they pass. All
            // three share SetRoundTransition and UpdateRoundTransition.
            SetRoundTransition(FilletTransitionType.SweepAround);
        }

        private void roundTransitionSweepAroundCommand_Update(object sender, EventArgs e)
        {
            UpdateRoundTransition((UICommand)sender);
        }

        private void roundTransitionSweepOnMiterCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetRoundTransition(FilletTransitionType.SweepOnMiter);
        }

        private void roundTransitionSweepOnMiterCommand_Update(object sender, EventArgs e)
        {
            UpdateRoundTransition((UICommand)sender);
        }

        private void roundTransitionMiterBlendedCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetRoundTransition(FilletTransitionType.MiterBlended);
        }

        private void roundTransitionMiterBlendedCommand_Update(object sender, EventArgs e)
        {
            UpdateRoundTransition((UICommand)sender);
        }

        /// <summary>
        /// TryGetArguments extracts the fillet faces from the raw selection. The command runs only
        /// when that succeeds. The CommandResults instance is created for the constructor and is
        /// not read afterwards.
        /// </summary>
        private void SetRoundTransition(FilletTransitionType transitionType)
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window is object && FilletTransitionChangeCommand.TryGetArguments(window.RootContext.Selection, out ICollection<INominalFace> nomFaces))
            {
                var results = new CommandResults();
                Session.Current.ExecuteCommand(new FilletTransitionChangeCommand(window.RootContext, nomFaces, transitionType, results));
            }
        }

        /// <summary>
        /// Enabled depends only on whether the selection is valid for a transition change. Checked
        /// is never set, so no transition type is shown as the current one.
        /// </summary>
        private void UpdateRoundTransition(UICommand command)
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window is null)
            {
                command.Enabled = false;
                return;
            }

            command.Enabled = FilletTransitionChangeCommand.IsValidArguments(window.RootContext.Selection);
        }

        internal void AddSheetMetalFormUICommandHandlers()
        {
            // The gallery's contents are built only inside the Initialize handler attached here.
            smtFormsGalleryCommand.Update += smtFormsGalleryCommand_Update;
            smtFormsGalleryCommand.Initialize += smtFormsGalleryCommand_Initialize;

            // for doing perf runs
            var uiCommand = new UICommand();
            uiCommand.CommandName = "DebugCreateThumbnailCurrentProjection";
            uiCommand.Text = "Debug create thumbnail";
            UICommandManager.Instance.UICommands.Add(uiCommand);
            uiCommand.Execute += debugCreateThumbnailCurrentProjection_Execute;
        }

        /// <summary>
        /// Renders a trimetric thumbnail of the active window to a file. The size and path come
        /// from the SIZE and OUTFILENAME environment variables, and the method returns silently
        /// when either is missing or empty.
        /// </summary>
        private void debugCreateThumbnailCurrentProjection_Execute(object sender, UICommandEventArgs e)
        {
            var command = (UICommand)sender;
            var window = this.ActiveWindow;
            if (window is null) return;

            string sizeStr = Environment.GetEnvironmentVariable("SIZE");
            if (String.IsNullOrEmpty(sizeStr)) return;
            string fileName = Environment.GetEnvironmentVariable("OUTFILENAME");
            if (String.IsNullOrEmpty(fileName)) return;

            // A SIZE value that is not an integer makes int.Parse throw a FormatException.
            int size = int.Parse(sizeStr);
            // For sizes under 100, for example SIZE=64, every datum of the active design context's
            // root part is hidden first, inside a command named "Debug". At 100 or more the datums
            // keep their current visibility.
            if (size < 100)
            {
                Session.Current.ExecuteCommand("Debug", new Task(() =>
                {
                    foreach (IDatum datum in window.GetActiveContext<IDesignContext>().RootPart.Datums)
                        datum.SetVisible(false);
                }));
            }

            Matrix viewProjection = window.ViewProjection.Trimetric;
            var options = new CreateThumbNailOptions
            {
                TransparentBack = true
            };
            // ShowDatums is turned on only outside the IsDisco mode, and the background is always
            // transparent.
            if (!ApplicationHelper.Instance.IsDisco)
                options.ShowDatums = true;
            // The image is square, size by size pixels. The options are passed by ref to
            // GetThumbNail.
            window.GetThumbNail(new System.Drawing.Size(size, size), viewProjection, ref options).Save(fileName);
        }

        /// <summary>
        /// Builds the styled header label that separates sections of a gallery. Indent sets the
        /// left padding and defaults to 10.
        /// </summary>
        public static DevComponents.DotNetBar.LabelItem CreateGalleryLabelItem(string name, string text, int indent = 10)
        {
            return new LabelItem(name, text)
            {
                BackColor = Color.FromArgb(221, 231, 238),
                BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom,
                BorderType = DevComponents.DotNetBar.eBorderType.SingleLine,
                CanCustomize = false,
                ForeColor = Color.FromArgb(0, 21, 110),
                PaddingBottom = 1,
                PaddingLeft = indent,
                PaddingTop = 1,
                SingleLineColor = Color.FromArgb(197, 197, 197)
            };
        }

        private void smtFormsGalleryCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;

            // No Sheet Metal Forms when document units are set to nm to parallel the behavior in Disco

            bool isNanometer = ActiveWindow?.Document != null && DocumentUnitHelper.IsDocumentUnitNanometer(ActiveWindow.Document);
            // Enabled requires non-empty geometry, a folded sheet metal part for which the command
            // is enabled, and document units other than nanometers.
            command.Enabled = !UpdateInfo.IsGeometryEmpty && UpdateInfo.IsCommandEnabledForAnyPart(UpdatePartType.SheetMetalFolded) && !isNanometer;
            var currentTool = ActiveTool as SmtCreateFormTool;
            // Checked stays on while the active tool is a SmtCreateFormTool, meaning a form is
            // being placed.
            command.Checked = currentTool != null;
        }

        private void smtFormsGalleryCommand_Initialize(object sender, EventArgs e)
        {
            // Builds the gallery menu. Each display group gets a header label followed by a
            // horizontal container with one button per shape. A custom section then follows with
            // punch, emboss and application-registered forms.
            var field = (ButtonItem)UICommandManager.Instance.GetUICommand("SmtFormsGallery").Components.GetFirstMember();

            // don't allow multiple initializations
            if (field.SubItems.Count != 1)
                return;

            // Clearing removes that single placeholder before the groups are added.
            field.SubItems.Clear();

            foreach (SmtFormDisplayGroup displayGroup in SmtFormDatabase.Instance.DisplayGroups)
            {
                var displayGroupLabelItem = CreateGalleryLabelItem(displayGroup.InternalName + "LabelItem", displayGroup.Text);
                field.SubItems.Add(displayGroupLabelItem);

                var itemContainer = new ItemContainer
                {
                    Orientation = DevComponents.DotNetBar.eOrientation.Horizontal
                };
                itemContainer.BackgroundStyle.BackColor = Color.White;

                field.SubItems.Add(itemContainer);
                foreach (SmtFormGroup group in displayGroup.Groups)
                {
                    foreach (SmtFormShapeBase shape in group.Shapes)
                    {
                        var buttonItem = new ButtonItem
                        {
                            Name = shape.FullInternalName + "ButtonItem"
                        };
                        itemContainer.SubItems.Add(buttonItem);

                        // Each button is bound to its shape's own UICommand. The shared Execute
                        // handler later finds the shape again from that command through FindShape.
                        UICommandManager.Instance.SetUICommand(buttonItem, shape.UICommand);
                        // Because the guard above stops a second build, this Initialize handler
                        // attaches these handlers to each shape command only once.
                        shape.UICommand.Execute += smtFormsGalleryShape_Execute;
                        shape.UICommand.Update += smtFormsGalleryShape_Update;
                    }
                }
            }

            var label = CreateGalleryLabelItem("customGroupLabelItem", Resources.SmtFormsCustomToolsGalleryLabel);
            field.SubItems.Add(label);

            var container = new ItemContainer
            {
                Orientation = eOrientation.Horizontal,
                ItemSpacing = 10
            };
            container.BackgroundStyle.BackColor = System.Drawing.Color.White;
            container.BackgroundStyle.MarginTop = 10;
            container.BackgroundStyle.MarginBottom = 10;
            container.BackgroundStyle.MarginLeft = 10;

            field.SubItems.Add(container);

            ButtonItem punchButtonItem = new ButtonItem
            {
                Name = "smtPunchButtonItem",
                ButtonStyle = eButtonStyle.ImageAndText,
                ImagePosition = eImagePosition.Top
            };
            container.SubItems.Add(punchButtonItem);

            // These two buttons are bound by command name strings rather than by UICommand
            // objects.
            UICommandManager.Instance.SetUICommand(punchButtonItem, "SmtEmboss");

            ButtonItem embossButtonItem = new ButtonItem
            {
                Name = "smtEmbossButtonItem",
                ButtonStyle = eButtonStyle.ImageAndText,
                ImagePosition = eImagePosition.Top
            };
            container.SubItems.Add(embossButtonItem);

            UICommandManager.Instance.SetUICommand(embossButtonItem, "SmtPunch");

            // Each custom form registered with the application gets its own button. Its handler is
            // wrapped once in SmtFormShapeCustom.
            foreach (KeyValuePair<UICommand, ICustomSheetMetalFormHandler> pair in ApplicationManager.Application.CustomSheetMetalForms)
            {
                UICommand command = pair.Key;

                ButtonItem customButtonItem = new ButtonItem
                {
                    Name = command.CommandName + "ButtonItem",
                    ButtonStyle = eButtonStyle.ImageAndText,
                    ImagePosition = eImagePosition.Top
                };
                container.SubItems.Add(customButtonItem);

                UICommandManager.Instance.SetUICommand(customButtonItem, command);
                var shape = new SmtFormShapeCustom(pair.Value);
                // The lambda captures this iteration's command and shape, so each button starts
                // its own form. The tool is set only when Prepare returns true.
                command.Execute += (a, b) =>
                {
                    if (shape.Prepare())
                        SetToolCommand.Execute(ActiveWindow, new SmtCreateFormTool(ActiveWindow, shape), command.Text, SetToolOperation.NewGroup);
                };
            }
        }

        private void smtFormsGalleryShape_Execute(object sender, UICommandEventArgs e)
        {
            var command = (UICommand)sender;
            // Looks up the shape for the clicked command and starts SmtCreateFormTool in the
            // active window as a new group named after the command text.
            SmtFormShapeBase shape = SmtFormDatabase.Instance.FindShape(command);
            SetToolCommand.Execute(ActiveWindow, new SmtCreateFormTool(ActiveWindow, shape), command.Text, SetToolOperation.NewGroup);
        }

        private void smtFormsGalleryShape_Update(object sender, EventArgs e)
        {
        }


        private void editBlockTextHeightEditBoxCommand_ComponentAdded(object sender, UICommandEventArgs e)
        {
            // Forwards the event to the create block tool's initial state, which handles the text
            // height edit box.
            CreateBlockTool.CreateBlockToolInitialState.EditBlockTextHeightEditBox_ComponentAdded(sender, e);
        }

        /// <summary>
        /// Journal action that receives a block pick as four strings, built at the end of
        /// selectBlockCommand_Execute.
        /// </summary>
        private JournalExecutableAction selectSymbolLibraryAction;

        /// <summary>
        /// Resolves the block picked in the gallery to a BlockManager index, importing it from its
        /// file when it is not global, then invokes the journal action. Returns silently while a
        /// journal is running, or when there is no form, window or root context, or the window
        /// object is missing or deleted.
        /// </summary>
        private void selectBlockCommand_Execute(object sender, UICommandEventArgs e)
        {
            MainForm form = MainForm.Instance;
            if (form is null) return;

            UICommand command = (UICommand)sender;

            if (JournalManager.Instance.IsJournalRunning)
                return;

            IInteractionWindow window = this.ActiveWindow;
            if (window is null)
                return;

            IRootContext rootCtx = window.RootContext;
            if (rootCtx is null)
                return;

            IEvaluation parentObject = window.Object;

            if (parentObject is null || parentObject.IsDeleted)
                return;



            // check if the block is a global, or selectable symbol within the global symbol
            var blockInfo = (Pair<bool, Pair<IMoniker<IBlock>, string>>)command.Tag;
            bool pickedBlockIsGlobal = blockInfo.First;
            int blockIndex = -1;
            string fileName = blockInfo.Second.Second;
            var option = ImportBlockDialogOption.overwrite;
            IBlock block = null;

            if (pickedBlockIsGlobal != true)
            {
                TemporaryDocumentHolder backupDocHolder = null;
                IBlock externalBlock = null;
                // For a non-global block, the task opens the symbol file and resolves the block
                // from its moniker. Failure to open the file or to resolve the block throws a
                // CommandException inside the task.
                Session.Current.ExecuteCommand(BlockImportHelper.ImportSymbolTranslatedString, new Task(() =>
                {
                    IEvalContext evalContext = null;
                    // The SetFlag scope covers only the OpenDocument call.
                    using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading))
                    {
                        evalContext = Session.Current.OpenDocument(fileName);
                    }

                    if (evalContext is null)

                    {
                        throw CommandException.Create(string.Format(Resources.FailedToImportException, fileName));
                    }

                    // The holder is disposed on every exit path below that follows this task.
                    backupDocHolder = new TemporaryDocumentHolder(evalContext.Document);
                    externalBlock = blockInfo.Second.First.Resolve(evalContext);
                    if (externalBlock is null)
                        throw CommandException.Create(string.Format(Resources.FailedToImportException, fileName));
                }));


                // Tested here because externalBlock is assigned only inside the task.
                if (externalBlock != null)
                {
                    // The index comes from the external block, so the action still gets an index
                    // when the replacement dialog leaves block null.
                    blockIndex = BlockManager.GetBlockIndex(externalBlock);


                    IBlock candidateBlockInSessionForReplacement = null;
                    // The version id of the external definition is computed from its update state
                    // and compared with each document block's VersionId.
                    var externalBlockVersionId = externalBlock.Definition.Document.GetPersistentId(externalBlock.Definition.UpdateState);
                    // The first block whose OriginalId matches the external PersistentId ends the
                    // loop. A block of the same version is reused, and a block of any other
                    // version becomes the replacement candidate.
                    foreach (IBlock blk in BlockManager.CurrentDocumentBlocks(rootCtx))
                    {
                        if (blk.Definition.OriginalId == externalBlock.Definition.PersistentId)
                        {
                            if (blk.Definition.VersionId == externalBlockVersionId)
                            {
                                block = blk;
                                break;
                            }
                            else
                            {
                                //A different version of this same block exists in the current doc
                                candidateBlockInSessionForReplacement = blk;
                                break;
                            }
                        }
                    }
                    // Three outcomes follow. A same-version match is reused with no import. A
                    // different version shows the import dialog. No match copies the block into
                    // the document.
                    if (block == null)
                    {
                        if (candidateBlockInSessionForReplacement != null)
                        {
                            //show dialog
                            option = ImportBlockDialogOption.overwrite;
                            // The gallery dropdown is collapsed before the modal dialog opens, and
                            // the dialog's out value replaces the overwrite default.
                            form.BlocksGalleryTruncatedButtonItem.Expanded = false;
                            // If the dialog is cancelled, the method returns before the action
                            // runs. The temporary document holder is disposed first on this
                            // path.
                            if (!BlockImportHelper.TryShowImportBlockDialog(out option))
                            {
                                backupDocHolder?.Dispose();
                                return;
                            }
                        }
                        else
                        {
                            Session.Current.ExecuteCommand(BlockImportHelper.ImportSymbolTranslatedString, new Task(() =>
                            {
                                // The copy is stamped with the external persistent id and version
                                // id, so a later pick from the same file matches it as the same
                                // version.
                                block = ImportBlocksCommand.CopyBlock(window, externalBlock);
                                block.Definition.OriginalId = externalBlock.Definition.PersistentId;
                                block.Definition.VersionId = externalBlockVersionId;
                            }));
                        }
                    }
                }

                // Reached also when externalBlock is null, so the opened document is released on
                // that path too.
                backupDocHolder?.Dispose();
            }
            else
            {
                // A global block is resolved directly in the context of the window's object,
                // without opening a file. If it cannot be resolved, the index stays -1.
                block = blockInfo.Second.First.Resolve(parentObject.Context);

                if (block != null)
                    blockIndex = BlockManager.GetBlockIndex(block);
            }


            // An index of -1 means no block was indexed, and the journal action is not invoked.
            if (blockIndex == -1)
                return;


            // The arguments are invariant strings in a fixed order: global flag, block index, file
            // name and import option.
            selectSymbolLibraryAction.OnExecute(new string[]
            {
                pickedBlockIsGlobal.ConvertToInvariantString(),
                blockIndex.ConvertToInvariantString(),
                fileName,
                option.ConvertToInvariantString()
            });
        }


    }
}
