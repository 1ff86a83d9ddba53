/*
 * Implements the handlers behind the editor's ribbon commands for the clipboard, bill-of-materials
 * balloons, hole and manufacturing-curve tables, table splitting and saving, scene snapshots and
 * file insertion. Each command usually has an Execute handler that acts and an Update handler that
 * sets Enabled, Checked or Visible from the active window, its root context selection and the
 * active tool. Cut, copy and paste first let an active tool that implements ICustomClipboard
 * handle the request, and otherwise go through ClipboardHelper and the CutToClipboardCommand,
 * CopyToClipboardCommand and PasteFromClipboardCommand operations. Paste tries the clipboard
 * formats in a fixed priority order, and CanPaste checks them in the same order. Clipboard writes
 * go through JournalClipboard rather than the clipboard directly.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;

using OblaLio.UICommands;
using OblaLio.UserInterface;

using DxWrapper;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Inference;
using OblaLio.Ribbon;
using OblaLio.Tools;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.Annotations;
using DevComponents.DotNetBar.Ribbon;

#endregion

namespace OblaLio
{
   using Component = System.ComponentModel.Component;
   public partial class CoreCommandContainer : Component
   {
        /// <summary>
        /// Its Tag holds the text that copyTextToJournalClipboardCommand_Execute puts on the
        /// journal clipboard, so whoever raises the command must set Tag to a string first.
        /// </summary>
        internal UICommands.UICommand copyTextToJournalClipboardCommand;

        /// <summary>
        /// Disables the command when there is no active window or root context. Otherwise it is
        /// enabled only if the single selection implements IBillOfMaterials.
        /// </summary>
        private void showBillOfMaterialsCommand_Update(object sender, System.EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (ActiveWindow == null || ActiveWindow.RootContext == null)
            {
                command.Enabled = false;
                return;
            }
            command.Enabled = ActiveWindow.RootContext.SingleSelection is IBillOfMaterials;
        }

        #region SPLIT TABLE

        /// <summary>
        /// Splits the first selected table at the first row of the current cell selection. Nothing
        /// happens unless a TableEditTool is active and GetSelection reports a selection.
        /// </summary>
        private void splitTableCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UserInterface.TableEditTool tableTool = this.ActiveTool as OblaLio.UserInterface.TableEditTool;
            if (tableTool == null)
                return;

            int startColumn, startRow, endColumn, endRow;
            if (tableTool.GetSelection(out startColumn, out startRow, out endColumn, out endRow))
                OblaLio.Commands.SplitTableCommand.Execute(tableTool.SelectedTables[0], startRow);
        }

        /// <summary>
        /// Mirrors the Execute handler's preconditions and also disables the command when the
        /// selection spans every row of the first table. For example, a 5-row grid with startRow 0
        /// and endRow 4 gives 4 - 0 + 1 = 5, which equals Rows.Count, so there is nothing left to
        /// split off.
        /// </summary>
        private void splitTableCommand_Update(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.UserInterface.TableEditTool tableTool = this.ActiveTool as OblaLio.UserInterface.TableEditTool;
            if (tableTool == null)
            {
                command.Enabled = false;
                return;
            }

            int startColumn, startRow, endColumn, endRow;
            bool enabled = tableTool.GetSelection(out startColumn, out startRow, out endColumn, out endRow);
            if (enabled)
            {
                OblaLio.Annotations.ITable[] tables = tableTool.SelectedTables;
                if (tables.Length == 0 || tables[0].Grid.Rows.Count == endRow - startRow + 1)
                    enabled = false;
            }
            command.Enabled = enabled;
        }
        #endregion SPLIT TABLE

        #region COMMANDS
        #region Balloons
        private void createBalloonCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
        }

        /// <summary>
        /// Enabled only when BalloonTool.HasBillsOfMaterials finds a bill of materials in the
        /// active window. The command shows as checked whenever any BalloonTool is active, whatever
        /// its balloon type.
        /// </summary>
        private void createBalloonCommand_Update(object sender, System.EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Enabled = OblaLio.UserInterface.BalloonTool.HasBillsOfMaterials(ActiveWindow);
            command.Checked = this.ActiveTool is OblaLio.UserInterface.BalloonTool;
        }

        /// <summary>
        /// Installs a new BalloonTool for item-number balloons, using the command's text as the
        /// tool caption and the LastResort set-tool operation. The part-number and
        /// item-number-and-quantity handlers below differ only in the BalloonType they pass.
        /// </summary>
        void createItemNumberBalloonCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.BalloonTool(ActiveWindow, BalloonType.ItemNumber), command.Text, SetToolOperation.LastResort);
        }
        void createItemNumberBalloonCommand_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Enabled = OblaLio.UserInterface.BalloonTool.HasBillsOfMaterials(ActiveWindow);
        }
        void createPartNumberBalloonCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.BalloonTool(ActiveWindow, BalloonType.PartNumber), command.Text, SetToolOperation.LastResort);
        }
        void createPartNumberBalloonCommand_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Enabled = OblaLio.UserInterface.BalloonTool.HasBillsOfMaterials(ActiveWindow);
        }
        void createItemNumberAndQuantityBalloonCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.BalloonTool(ActiveWindow, BalloonType.ItemNumberAndQuantity), command.Text, SetToolOperation.LastResort);
        }
        void createItemNumberAndQuantityBalloonCommand_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Enabled = OblaLio.UserInterface.BalloonTool.HasBillsOfMaterials(ActiveWindow);
        }
        /// <summary>
        /// Runs AutoBalloonCommand on the active window with the BalloonTool.AutoBalloonItemNumber
        /// member. The two handlers that follow pass the part-number and item-number-and-quantity
        /// variants instead.
        /// </summary>
        void autoBalloonItemNumberCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            AutoBalloonCommand.Execute(ActiveWindow, OblaLio.UserInterface.BalloonTool.AutoBalloonItemNumber);
        }
        void autoBalloonPartNumberCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            AutoBalloonCommand.Execute(ActiveWindow, OblaLio.UserInterface.BalloonTool.AutoBalloonPartNumber);
        }
        void autoItemNumberAndQuantityCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            AutoBalloonCommand.Execute(ActiveWindow, OblaLio.UserInterface.BalloonTool.AutoBalloonItemNumberAndQuantity);
        }
        #endregion
        #region Tables
        #region Tables Actions
        /// <summary>
        /// Does nothing while a journal is running. Otherwise it asks TableEditTool to save the
        /// table from the current selection, passing false and null.
        /// </summary>
        void tableSaveAsCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;

            OblaLio.UserInterface.TableEditTool.TrySaveTableFromCurrentSelection(ActiveWindow, false, null);
        }
        void tableSaveAsCommand_Update(object sender, EventArgs e)
        {
        }

        #endregion
        #region CSV
        /// <summary>
        /// Uses the same journal guard as the Save As handler, then exports the selected table
        /// through RsSaveTableAsCsvFromCurrentSelection.
        /// </summary>
        void saveTableAsCsvCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;

            OblaLio.UserInterface.TableEditTool.RsSaveTableAsCsvFromCurrentSelection(ActiveWindow, false, null);
        }
        void saveTableAsCsvCommand_Update(object sender, EventArgs e)
        {
            // The command is visible only for the TorbeFen licence. It is enabled only when the
            // single selection is a table or lies inside one.
            UICommand command = sender as UICommand;
            // Enabled is reset to false before the null checks, so each early return below leaves
            // the command disabled.
            command.Visible = License.Instance.IsTorbeFen;
            command.Enabled = false;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IRootContext context = window.RootContext;
            if (context == null)
                return;

            if (context.SingleSelection == null)
                return;

            command.Enabled = context.SingleSelection.GetParentOrSelf<ITable>() != null;
        }
        #endregion
        #region Commands
        /// <summary>
        /// Starts a HoleTableEditTool with the BeforeTip set-tool operation, unlike the balloon
        /// tools, which use LastResort.
        /// </summary>
        void createHoleTableCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.HoleTableEditTool(ActiveWindow), command.Text, SetToolOperation.BeforeTip);
        }

        /// <summary>
        /// The command is checked while a HoleTableEditTool is active, or while a TableEditTool is
        /// creating a new hole table. Checked is only written when its value actually changes.
        /// </summary>
        void createHoleTableCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = AnnotationToolsEnabled;

            if (this.ActiveTool is OblaLio.UserInterface.HoleTableEditTool)
            {
                command.Checked = true;
                return;
            }

            bool checkedState = command.Checked;
            OblaLio.UserInterface.TableEditTool edit = ActiveTool as OblaLio.UserInterface.TableEditTool;
            if (edit != null && edit.CreatingNewHoleTable)
            {
                if (!checkedState)
                    command.Checked = true;
            }
            else
            {
                if (checkedState)
                    command.Checked = false;
            }
        }

        /// <summary>
        /// Opens a TableEditTool on the hole table behind the selection. A selected
        /// IHoleTableHandle supplies its Parent; otherwise a selected ITable is used only if its
        /// DataSource is an IHoleTable. Any other selection leaves the active tool unchanged.
        /// </summary>
        void showHoleTableCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            IHoleTableHandle hole = ActiveWindow.RootContext.SingleSelection as IHoleTableHandle;
            if (hole != null)
            {
                ActiveWindow.ActiveTool = new OblaLio.UserInterface.TableEditTool(ActiveWindow, hole.Parent, false);
            }
            else
            {
                OblaLio.Annotations.ITable table = ActiveWindow.RootContext.SingleSelection as OblaLio.Annotations.ITable;
                if (table != null && table.DataSource != null && table.DataSource is OblaLio.Annotations.IHoleTable)
                    ActiveWindow.ActiveTool = new OblaLio.UserInterface.TableEditTool(ActiveWindow, table.DataSource, false);
            }
        }

        void showHoleTableCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same selection logic as showHoleTableCommand_Execute, but it uses the TableEditTool
        /// constructor that takes the "HoleChart" string instead of false.
        /// </summary>
        void showHoleChartCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            IHoleTableHandle hole = ActiveWindow.RootContext.SingleSelection as IHoleTableHandle;
            if (hole != null)
            {
                ActiveWindow.ActiveTool = new OblaLio.UserInterface.TableEditTool(ActiveWindow, hole.Parent, "HoleChart");
            }
            else
            {
                OblaLio.Annotations.ITable table = ActiveWindow.RootContext.SingleSelection as OblaLio.Annotations.ITable;
                if (table != null && table.DataSource != null && table.DataSource is OblaLio.Annotations.IHoleTable)
                    ActiveWindow.ActiveTool = new OblaLio.UserInterface.TableEditTool(ActiveWindow, table.DataSource, "HoleChart");
            }
        }

        void showHoleChartCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts a MfgCurveTableTool with the BeforeTip operation. Its Update handler below
        /// follows the same checked-state rules as the hole table command, keyed on
        /// CreatingNewMfgCurveTable.
        /// </summary>
        void insertMfgCurveTableCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.MfgCurveTableTool(ActiveWindow), command.Text, SetToolOperation.BeforeTip);
        }
        void insertMfgCurveTableCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = AnnotationToolsEnabled;

            if (this.ActiveTool is OblaLio.UserInterface.MfgCurveTableTool)
            {
                command.Checked = true;
                return;
            }

            bool checkedState = command.Checked;
            OblaLio.UserInterface.TableEditTool edit = ActiveTool as OblaLio.UserInterface.TableEditTool;
            if (edit != null && edit.CreatingNewMfgCurveTable)
            {
                if (!checkedState)
                    command.Checked = true;
            }
            else
            {
                if (checkedState)
                    command.Checked = false;
            }
        }
        #endregion

        #endregion
        #endregion
        #region Cut/Copy/Paste
        #region Cut
        /// <summary>
        /// Cut takes one of three routes. A tool with ICustomClipboard and a selection handles it
        /// itself, with special handling for TableEditTool. Any other case cuts the root context
        /// selection through CutToClipboardCommand without the special flag.
        /// </summary>
        void ExecuteCut(object sender, UICommandEventArgs e)
        {
            if (!CanCutCopy())
                return;
            if (ActiveTool is OblaLio.UserInterface.ICustomClipboard && 
                ((OblaLio.UserInterface.ICustomClipboard)ActiveTool).HasSelection)
            {
                OblaLio.UserInterface.ICustomClipboard customClipboardOwner = (OblaLio.UserInterface.ICustomClipboard)ActiveTool;
                OblaLio.UserInterface.TableEditTool tableControl = customClipboardOwner as OblaLio.UserInterface.TableEditTool;
                if (tableControl != null)
                {
                    // Exactly one selected table takes the three-step copy-then-cut path. Zero or
                    // several selected tables fall back to a plain cut of the root context
                    // selection.
                    if (tableControl.SelectedTables.Length == 1)
                    {
                        // a sneaky way to handle both ends with one operation
                        CopyToClipboardCommand.Execute(ActiveWindow.RootContext, false); // setup clipboard for a table. This will enable pasting into Excel
                        customClipboardOwner.CopyToClipboard(); // overrides with our internal format
                        CutToClipboardCommand.Execute(ActiveWindow.RootContext, false, tableControl.SelectedTables); // setup device to delete the table
                        return;
                    }
                    else
                    {
                        CutToClipboardCommand.Execute(ActiveWindow.RootContext, false);
                        return;
                    }
                }
                {
                    // Reached only when the custom clipboard owner is not a TableEditTool, because
                    // both table branches return first.
                    customClipboardOwner.CutToClipboard();
                }
            }
            else
            {
                CutToClipboardCommand.Execute(ActiveWindow.RootContext, false);
            }
        }
        void UpdateCut(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = CanCutCopy();
        }
        /// <summary>
        /// Cut Special passes true as the second argument of CutToClipboardCommand. It is refused
        /// whenever CanCutCopySpecial is false, which includes every time an ICustomClipboard tool
        /// is active.
        /// </summary>
        void ExecuteCutSpecial(object sender, UICommandEventArgs e)
        {
            if (!CanCutCopySpecial())
                return;
            CutToClipboardCommand.Execute(ActiveWindow.RootContext, true);
        }
        void UpdateCutSpecial(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = CanCutCopySpecial();
        }
        #endregion
        #region Copy
        /// <summary>
        /// Follows the same order as the table path in ExecuteCut. For a TableEditTool the standard
        /// copy runs first, and the tool's own CopyToClipboard runs after it, so the tool's format
        /// is written last.
        /// </summary>
        void ExecuteCopy(object sender, UICommandEventArgs e)
        {
            if (!CanCutCopy())
                return;
            if (ActiveTool is OblaLio.UserInterface.ICustomClipboard && 
                ((OblaLio.UserInterface.ICustomClipboard)ActiveTool).HasSelection)
            {
                OblaLio.UserInterface.ICustomClipboard customClipboardOwner = (OblaLio.UserInterface.ICustomClipboard)ActiveTool;
                if (customClipboardOwner is OblaLio.UserInterface.TableEditTool)
                {
                    CopyToClipboardCommand.Execute(ActiveWindow.RootContext, false);
                }
                customClipboardOwner.CopyToClipboard();
            }
            else
            {
                CopyToClipboardCommand.Execute(ActiveWindow.RootContext, false);
            }
        }
        void UpdateCopy(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = CanCutCopy();
        }
        void ExecuteCopySpecial(object sender, UICommandEventArgs e)
        {
            if (!CanCutCopySpecial())
                return;
            CopyToClipboardCommand.Execute(ActiveWindow.RootContext, true);
        }
        void UpdateCopySpecial(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = CanCutCopySpecial();
        }
        #endregion
        #region Paste
        /// <summary>
        /// Runs the normal paste, then reads PasteFromClipboardCommand.LastPastedObjects, keeps
        /// only the IComponent entries and makes them independent. If nothing pasted is a
        /// component, MakeIndependentCommand is not run.
        /// </summary>
        void ExecutePasteIndependent(object sender, UICommandEventArgs e)
        {
            ExecutePaste(sender, e);
            IRootContext context = OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext;
            IList<IComponent> pasted = new List<IComponent>(Walk.Filter<IComponent>(PasteFromClipboardCommand.LastPastedObjects));
            if (pasted.Count > 0)
            {
                MakeIndependentCommand.Execute(context, pasted);
            }
        }
        void UpdatePasteIndependent(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Paste sources are tried in priority order: the active tool's custom clipboard, then
        /// ClipboardHelper's Excel data, then its MOI data, and finally the generic clipboard
        /// objects. Each earlier source that succeeds returns at once, so only one source is
        /// pasted.
        /// </summary>
        void ExecutePaste(object sender, UICommandEventArgs e)
        {
            if (!CanPaste())
                return;
            if (ActiveTool is OblaLio.UserInterface.ICustomClipboard &&
                ((OblaLio.UserInterface.ICustomClipboard)ActiveTool).HasClipboard)
            {
                ((OblaLio.UserInterface.ICustomClipboard)ActiveTool).PasteFromClipboard();
                return;
            }

            if (ClipboardHelper.HasExcelClipboardData())
            {
                object data;
                string tableName;
                // If the Excel data is detected but cannot be read, the handler does not stop
                // here. It goes on to the MOI and generic checks.
                if (ClipboardHelper.TryGetExcelClipboardData(out data, out tableName))
                {
                    PasteFromClipboardCommand.Execute(this.ActiveWindow, OblaLio.UserInterface.TableEditTool.PasteFromExcelClipboard, data, tableName);
                    return;
                }
            }

            if (ClipboardHelper.HasMOIClipboardData())
            {
                object data;
                if (ClipboardHelper.TryGetMOIClipboardData(out data))
                {
                    PasteFromClipboardCommand.Execute(this.ActiveWindow, CoreCommandContainer.PasteFromMOIClipboard, data, string.Empty);
                    return;
                }
            }


            {
                ICollection<object> objects = ClipboardHelper.GetObjectsFromClipboard(false);
                // The last argument tells the paste command whether the clipboard contents came
                // from a cut, based on ClipboardHelper.LastOperation.
                PasteFromClipboardCommand.Execute(this.ActiveWindow, (ICollection<object>)objects, (ClipboardHelper.LastOperation == ClipboardHelper.Operation.Cut));
                PasteRefImages(objects);
            }
        }

        // If our objectsFromClipboard contains a suitable item to paste a ref image then used that. Otherwise check the clipboard
        // for anything to attempt to paste it from.
        private void PasteRefImages(IEnumerable<object> objectsFromClipboard)
        {
            // Reference images carried in the pasted objects take precedence. The raw image
            // formats on the clipboard are tried only when none of those wrappers yielded data.
            bool shouldPasteFromClipboard = true;

            foreach (var image in Walk.Filter<IRefImageWrapper>(objectsFromClipboard))
            {
                object data;
                // A negative Id together with an existing file makes Source a file path that is
                // handed over as is. Otherwise Source is used as a clipboard format key to fetch
                // the data.
                if (image.Id < 0 && File.Exists(image.Source))
                    data = image.Source; //its a real file - this is the way we paste from the png file.
                else
                    ClipboardHelper.TryGetClipboardData(image.Source, out data);

                if (data != null)
                {
                    // A RefImageInsertTool is set up for each wrapper that produced data, using
                    // the insert-image command's name as its caption.
                    SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.RefImageInsertTool(ActiveWindow, data), InsertImageFromFileCommand.CommandName, SetToolOperation.LastResort);
                    shouldPasteFromClipboard = false;
                }
            }
            if (shouldPasteFromClipboard)
                if (ClipboardHelper.HasImageClipboardData())
                {
                    object data;
                    ClipboardHelper.ImageData datatype;
                    if (ClipboardHelper.TryGetImageClipboardData(out data, out datatype))
                    {
                        // arrBytes stays null if the data is neither a MemoryStream nor an Image,
                        // if the stream's type is neither PNG nor DIB, or if any step throws. In
                        // each of these cases no insert tool is started.
                        byte[] arrBytes = null;
                        try
                        {
                            //ClipBoard Data is either an Image or a Stream (PNG or DIB Data)
                            MemoryStream msBitmap = data as MemoryStream;
                            if (msBitmap != null)
                            {
                                if (datatype == ClipboardHelper.ImageData.PNG)
                                {
                                    // PNG bytes are copied unchanged, reading from the stream's
                                    // current position for its full Length.
                                    int iSize = (int)msBitmap.Length; // just copy it into the byte stream we don't need to decompress and resave
                                    arrBytes = new byte[iSize];
                                    msBitmap.Read(arrBytes, 0, iSize);
                                }
                                if (datatype == ClipboardHelper.ImageData.DIB)
                                {
                                    // DIB streams are passed to Gx.GetDibData to produce the
                                    // bytes.
                                    arrBytes = Gx.GetDibData(msBitmap);
                                }
                                msBitmap.Dispose();
                            }
                            else
                            {
                                System.Drawing.Image img = data as System.Drawing.Image;
                                if (img != null)
                                {
                                    // A clipboard Image is re-encoded as PNG. The stream is
                                    // rewound after Save so that Read returns the bytes just
                                    // written.
                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        img.Save(ms, ImageFormat.Png);

                                        ms.Seek(0, SeekOrigin.Begin);
                                        int iSize = (int)ms.Length;
                                        arrBytes = new byte[iSize];
                                        ms.Read(arrBytes, 0, iSize);
                                    }
                                    img.Dispose();
                                }
                            }
                        }
                        catch
                        {
                            arrBytes = null;
                        }

                        if (arrBytes != null)
                        {
                            SetToolCommand.Execute(ActiveWindow, new OblaLio.UserInterface.RefImageInsertTool(ActiveWindow, arrBytes), InsertImageFromFileCommand.CommandName, SetToolOperation.LastResort);
                        }
                    }
                }
        }

        /// <summary>
        /// Its parameters match those of the other paste callbacks given to
        /// PasteFromClipboardCommand.Execute. newObjects is always returned empty. It returns false
        /// only when the temporary path cannot be created or ClipboardHelper cannot write the data
        /// to it. Otherwise it returns true, even if the insert produced no component.
        /// </summary>
        public static   bool PasteFromMOIClipboard(OblaLio.UserInterface.IInteractionWindow window, object clipboardData, string clipboardText, out ICollection<IEvaluation> newObjects)
        {
            newObjects = OblaLio.Collections.EmptyCollection<IEvaluation>.Default;

            string path;
            string tempFile;
            try
            {
                // GetTempFileName creates a zero-byte file. Appending the extension gives a second
                // path, and both paths are deleted below.
                tempFile = Path.GetTempFileName();
                path = tempFile + ".3dm";
            }
            catch (Exception)
            {
                return false;
            }
            try
            {
            // This early return still runs the finally block, so the temporary files are removed
            // on this path as well.
            if (!ClipboardHelper.WriteMOIClipboardToFile(clipboardData, path))
                return false;
            // Inserts the written file into the window's current part through the session, so the
            // insert runs as an ordinary session command.
            InsertFromFileCommand command = new InsertFromFileCommand(window, path, CurrentPartHelper.GetCurrentPart(window), false, false, false, null);
            OblaLio.UserInterface.Session.Current.ExecuteCommand((ICommand)command);
            IComponent component = command.Component;
            if (component != null)
            {
                // Internalizes the master of the inserted component, pairing the master's
                // evaluation context with its source part. The occurrence's source occurrence then
                // receives a unique name built from the pasted-objects caption resource.
                IComponent master = Occurrence.GetMaster(component);
                Session.Current.ExecuteCommand((ICommand)new InternalizeComponentsCommand(CollectionHelper.Collection<System.Tuple<IEvalContext, IPart>>(new System.Tuple<IEvalContext, IPart>(((IEvaluation)master).Context, master.Source)), false));
                IPart keyOccurrence = component.SourceOccurrence;
                if (keyOccurrence != null)
                {
                    string name = Caption.GetUniqueName(Properties.Resources.PastedObjectsCaption);
                    CaptionHelper.SetName((IEvaluation)keyOccurrence, name, false, true);
                }
            }
            }
            finally
            {
            // A failed delete is ignored, because the temporary files are no longer needed once the
            // insert has finished.
            try
            {
                File.Delete(tempFile);
                File.Delete(path);
            }
            catch (Exception)
            {
            }
            }
            return true;
        }
        
        /// <summary>
        /// Enabled when no UI components are bound to the command or when ApplicationHelper.IsWin8
        /// is true. Only in the remaining cases does the command depend on CanPaste.
        /// </summary>
        void UpdatePaste(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // When the components are nothing, consider to enable this buttion
            if (command.Components.Count == 0)
            {
                command.Enabled = true;
                return;
            }

            if (ApplicationHelper.IsWin8)
            {
                command.Enabled = true;
                return;
            }
            command.Enabled = CanPaste();
        }
        void ExecutePasteSpecial(object sender, UICommandEventArgs e)
        {
            //Special paste ribbon buttons are hidden. But we still need to keep the related commands here. 
        }
        /// <summary>
        /// Paste Special is always disabled, which matches its empty Execute handler.
        /// </summary>
        void UpdatePasteSpecial(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = false;
        }
        #endregion
        #endregion
        #region scene
        /// <summary>
        /// Renders the selected view to an image and places it on the journal clipboard as both a
        /// Bitmap and a "PNG" stream. Any exception is swallowed, so the success status is reported
        /// only when every step completes.
        /// </summary>
        internal void copySceneCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            try
            {
                JournalClipboard.RetryClear();
                using (new SetWaitCursor(false))
                {
                    UserSettings settings = UserSettings.Default;
                    var view = ((OblaLio.UserInterface.IHostWindow)ActiveWindow).SelectedView;
                    // Scale is always kept and sketch constraint markers are always shown. Tool
                    // graphics, datums and a transparent background come from the user settings.
                    CreateThumbNailOptions options = new CreateThumbNailOptions
                    {
                        KeepScale = true,
                        ShowToolGraphics = settings.AddToolGraphicsToSceneImage,
                        ShowDatums = settings.AddDatumsToSceneImage,
                        TransparentBack = settings.SceneAsImageTransparentBackground,
                        ShowSketchConstraintsMarkers = true,
                    };

                    if (ApplicationHelper.Instance.IsDisco)
                    {
                        options.ShowPhysicsMarkers = true;
                        options.ShowOverlays = true;
                    }

                    System.Drawing.Size clientSize = view.Size;
                    // Scales the view size and rounds to the nearest pixel. For example, with a
                    // scale of 1.5 an 801x600 view gives 801 * 1.5 + 0.5 = 1202 and 600 * 1.5 +
                    // 0.5 = 900.5, which truncates to 900.
                    if (GraphicsScene.SnapshotImageSizeScaleInternal != 1)
                    {
                        clientSize = new System.Drawing.Size((int)(clientSize.Width * GraphicsScene.SnapshotImageSizeScaleInternal + 0.5), (int)(clientSize.Height * GraphicsScene.SnapshotImageSizeScaleInternal + 0.5));
                    }
                    using (Image image = view.GetThumbNail(clientSize, view.Projection, ref options))
                    {
                        using (MemoryStream memStream = new MemoryStream())
                        {
                            image.Save(memStream, ImageFormat.Png);
                            DataObject dataObject = new DataObject();
                            dataObject.SetData(System.Windows.DataFormats.Bitmap, image);
                            dataObject.SetData("PNG", memStream);
                            JournalClipboard.SetDataObject(dataObject, true);
                            Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.CopySceneCompleted, StatusMessageType.Success);
                        }
                    }
                }
            }
            catch { }
        }
        private void copySceneCommand_Update(object sender, System.EventArgs e)
        {
        }
        #endregion scene

        #region Helper methods
        /// <summary>
        /// If an annotations tool is active, a selection in its custom clipboard counts only while
        /// text editing is allowed. Otherwise the decision falls through to the root context check,
        /// even when that tool is a custom clipboard owner. Any other custom clipboard tool decides
        /// by HasSelection alone.
        /// </summary>
        private bool CanCutCopy()
        {
            OblaLio.UserInterface.ICustomClipboard customClipboardOwner = ActiveTool as OblaLio.UserInterface.ICustomClipboard;
            OblaLio.UserInterface.IAnnotationsEditTool annotationsTool = ActiveTool as OblaLio.UserInterface.IAnnotationsEditTool;
            if (annotationsTool != null)
            {
                if (annotationsTool.IsTextEditingAllowed)
                    return customClipboardOwner.HasSelection;
            }
            else if (customClipboardOwner != null)
            {
                return customClipboardOwner.HasSelection;
            }
            var context = ActiveRootContext;
            return context != null && ClipboardHelper.CanCutCopy(context);
        }
        /// <summary>
        /// Special cut and copy are never offered while the active tool owns its own clipboard. In
        /// all other cases ClipboardHelper decides from the active root context, and a null context
        /// gives false.
        /// </summary>
        private bool CanCutCopySpecial()
        {
            if (this.ActiveTool is OblaLio.UserInterface.ICustomClipboard)
                return false;
            var context = ActiveRootContext;
            return context != null && ClipboardHelper.CanCutCopySpecial(context);
        }
        /// <summary>
        /// The checks run in this order. A minimized main form or a missing window gives false. A
        /// custom clipboard tool then decides alone. After that, the Excel, MOI and image formats
        /// are checked in the same order ExecutePaste uses, with ClipboardHelper.CanPaste as the
        /// final fallback.
        /// </summary>
        private bool CanPaste()
        {
            if (MainForm.Instance != null && MainForm.Instance.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                return false;
            if (ActiveWindow == null)
                return false;

            if (ActiveTool is OblaLio.UserInterface.ICustomClipboard)
                return ((OblaLio.UserInterface.ICustomClipboard)ActiveTool).HasClipboard;

            IDataObject dataObject = JournalClipboard.GetDataObject();
            if (dataObject == null)
                return false;

            if (ClipboardHelper.HasExcelClipboardData(dataObject))
                return true;

            if (ClipboardHelper.HasMOIClipboardData(dataObject))
                return true;

            if (ClipboardHelper.HasImageClipboardData(dataObject))
                return true;
            return ClipboardHelper.CanPaste();
        }
        #endregion
        #region journal clipboard
        /// <summary>
        /// The journal clipboard is cleared before the text is set, and a null Tag leaves it
        /// untouched. The cast requires that a non-null Tag be a string.
        /// </summary>
        private void copyTextToJournalClipboardCommand_Execute(object sender, UICommandEventArgs e)
        {
            object tag = copyTextToJournalClipboardCommand.Tag;
            if (tag != null)
            {
                JournalClipboard.RetryClear();
                JournalClipboard.SetText((string)tag);
            }
        }
        #endregion
        #region drag/drop
        /// <summary>
        /// Inserts all dropped files through one wrapper command, then zooms the active window to
        /// the extents of the inserted files.
        /// </summary>
        public void ExecuteInsertDragDropFile(object sender, GraphicsSceneDragDropEventArgs e)
        {
            Session.Current.ExecuteCommand(new InsertManyFilesWrapperCommand(e));
            ZoomExtents.Execute(ActiveWindow, true, true, true);
        }
        #endregion

        #region Overflow popup handling

        /// <summary>
        /// Close the overflow popup if it belongs to the item associated with this command.
        /// </summary>
        private void CloseOverflowPopup(OblaLio.UICommands.UICommand command)
        {
            // Nothing is closed unless CollectionHelper.TryGetSingleMember yields a single
            // component from the command. That component must be a ButtonItem whose owner is a
            // RibbonBar.
            System.ComponentModel.IComponent component;
            if (!CollectionHelper.TryGetSingleMember(command.Components, out component))
                return;

            DevComponents.DotNetBar.ButtonItem buttonItem = component as DevComponents.DotNetBar.ButtonItem;
            if (buttonItem == null)
                return;

            DevComponents.DotNetBar.RibbonBar owner = buttonItem.GetOwner() as DevComponents.DotNetBar.RibbonBar;
            if (owner == null)
                return;

            owner.CloseOverflowPopup();
        }

        #endregion

        /// <summary>
        /// Delegates to ExecuteInsertFromFile with the Normal file open type.
        /// </summary>
        public void insertFromFileCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            ExecuteInsertFromFile(sender, e, FileHelper.FileOpenType.Normal);
        }
    }


}
