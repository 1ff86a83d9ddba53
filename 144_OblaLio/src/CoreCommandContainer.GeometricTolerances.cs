/*
 * Provides the execute and update handlers for the ribbon commands that deal with drawing formats,
 * drawing sheet windows, moving drawing views, geometric tolerance symbols and frames, note fields
 * and datum symbols, and locking features. Update handlers set each UICommand's Enabled and
 * Checked state from the active window, the active tool and the current selection. Execute
 * handlers pass the work on to command objects through Session.Current.ExecuteCommand,
 * SetToolCommand or ModifyCommand. The format handlers share state through the
 * ModifySheetOptions.Instance singleton: defaults are written before the file dialog opens and
 * read back once it closes. The symbol dropdowns share state through Tag values: a command's Tag
 * holds the symbol code and a button's Tag holds its row.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Microsoft.Win32;

using DevComponents.DotNetBar;

using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Drawing;
using OblaLio.Commands;
using OblaLio.Annotations;
using OblaLio.Win32;
using OblaLio.Properties;
#endregion

namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	/// <summary>
	/// Component holding the UI commands
	/// </summary>
	public partial class CoreCommandContainer : Component
	{

        #region Draw before (drawing format related commands)

        /// <summary>
        /// Handles the "more formats" command. It needs an active drawing sheet, snapshots the
        /// apply-to-all-sheets setting, clears the previous sheet-number error and then asks the
        /// user for a format file. Only a non-empty file name with no error string reaches the
        /// format change through moreFormatsCommand_Execute_from_UI.
        /// </summary>
        void moreFormatsCommand_Execute( object sender, UICommandEventArgs e )
        {
            // check for an active drawing sheet
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet( this.ActiveWindow );
            if( sheet == null )
            {
                return;
            }

            // SPCL-9263 - remember the original user setting for this
            // We need it to determine if the user wanted a journal command executed to
            // switch back to single sheet mode after he closed the dialog 
            bool bOriginalApplyToAllSheets = ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets;

            // Reset the error and warning strings before entering the dialog so we only
            // have to handle the case of the user not providing any information.
            ModifySheetOptions.Instance.InitializeFormatSheetNumber();

            // show file dialog
            string fileName = FileHelper.GetOpenFileNameFromUser(
                delegate( OpenFileDialogEx dialog )
                {
                    // The delegate sets up the dialog it is given. Each options panel is
                    // registered with both AddPanel and AddUserPanel.
                    dialog.Title = Properties.Resources.BrowseForFormat;

                    // the Drawing format number must have a default value for the control to work properly with this dialog
                    ModifySheetOptions.Instance.FormatSheetNumber = 1;

                    // The sheet-number panel is built after FormatSheetNumber is set to 1.
                    // Whatever ModifySheetOptions holds once the dialog closes is what the code
                    // uses further down.
                    AddFormatSheetNumberOptionsControl addFormatElementOptionsControl =
                        new AddFormatSheetNumberOptionsControl( dialog );
                    dialog.AddPanel( addFormatElementOptionsControl );
                    dialog.AddUserPanel( addFormatElementOptionsControl );

                    // SPCL-5911
                    // Only ask about replacing paper changes if
                    // the current drawing has multiple sheets
                    if( sheet != null && sheet.Parent.Sheets.Count > 1 )
                    {
                        // Controls the apply to all sheets check box option
                        AddFormatApplyToAllSheetsOptionsControl addFormatApplyToAllSheetsOptionsControl = 
                            new AddFormatApplyToAllSheetsOptionsControl( dialog );
                        dialog.AddPanel( addFormatApplyToAllSheetsOptionsControl );
                        dialog.AddUserPanel( addFormatApplyToAllSheetsOptionsControl );
                    } // SPCL-5911

                    // Copying BOMs starts out on and copying views (set below) starts out off. The
                    // values are read back from ModifySheetOptions.Instance when the change is
                    // run.
                    ModifySheetOptions.Instance.CopyBoms = true;
                    AddFormatCopyBOMsOptionsControl addFormatCopyBOMsOptionsControl =
                        new AddFormatCopyBOMsOptionsControl( dialog );
                    dialog.AddPanel( addFormatCopyBOMsOptionsControl );
                    dialog.AddUserPanel( addFormatCopyBOMsOptionsControl );

                    ModifySheetOptions.Instance.CopyViews = false;
                    AddFormatCopyViewsOptionsControl addFormatCopyViewsOptionsControl =
                        new AddFormatCopyViewsOptionsControl( dialog );
                    dialog.AddPanel( addFormatCopyViewsOptionsControl );
                    dialog.AddUserPanel( addFormatCopyViewsOptionsControl );
               } );
            // A null or empty file name ends the handler quietly: no status message is reported
            // and no command is journaled.
            if( !string.IsNullOrEmpty( fileName ) )
            {
                // A non-empty error string means the sheet-number input was rejected. The error is
                // reported as a status message and the format is left as it was.
                if( string.IsNullOrEmpty( ModifySheetOptions.Instance.FormatSheetNumberStringError ) )
                {
                    // SPCL-9263 - if the user changed the selection between "Use appropriate sheet" and "Apply to all sheets"
                    //             in the ModifySheetDialog, we need to journal a command to switch back to single sheet mode 
                    //             after the dialog is closed
                    if( bOriginalApplyToAllSheets != ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets )
                    {
                        // If no UICommand is registered under this name, nothing is journaled, but
                        // the format change below still runs.
                        UICommand command = UICommandManager.Instance.GetUICommand( "ApplyToAllSheets" );
                        if( command != null )
                        {
                            Session.Current.JournalCommand( command );
                        }
                    }

                    // -1 stands for "no specific sheet". For example, with UseSpecificSheetNumber
                    // false and FormatSheetNumber 3, the value passed on is -1, not 3.
                    int useSheetNumber = ( ModifySheetOptions.Instance.UseSpecificSheetNumber ) ? ModifySheetOptions.Instance.FormatSheetNumber : -1;
                    moreFormatsCommand_Execute_from_UI( fileName, useSheetNumber, ModifySheetOptions.Instance.CopyBoms, ModifySheetOptions.Instance.CopyViews );
                }
                else
                {
                    Session.Current.StatusQueue.ReportStatus(
                        ModifySheetOptions.Instance.FormatSheetNumberStringError, StatusMessageType.Error );
                }
            }
        }

        /// <summary>
        /// Shows a two-button command box about existing BOMs. It returns false, with copyBoms left
        /// false, when the box does not close with OK. Otherwise it returns true, and copyBoms is
        /// true only if the create-new button was chosen.
        /// </summary>
        static bool TryShowImportBOMDialog( out bool copyBoms )
        {
            copyBoms = false;

            int index = 1;
            // The post-increments give the first button the id 2001 and the second the id 2002.
            // Each id is later compared with the id of the button that was pressed.
            int BOMCreateNewCommandId = 2000 + ( index++ );
            int BOMUpdateExistingCommandId = 2000 + ( index++ );

            List<TaskDialogButton> options = new List<TaskDialogButton>();
            options.Add( new TaskDialogButton( BOMCreateNewCommandId, StringHelper.ProcessEscapes( Resources.ViewStateReplace ) ) );
            options.Add( new TaskDialogButton( BOMUpdateExistingCommandId, StringHelper.ProcessEscapes( RestoreVisibilityBehaviorHelper.VisiblityBehaviorDefault ) ) );

            int resultButtonIndex;
            // Any DialogResult other than OK counts as cancelled, so the method returns false.
            if( UITaskDialog.ShowCommandBox(
                null,
                Resources.AddReplaceDrawingFormat,
                Resources.BOMExistPrompt,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                options,
                true,
                TaskDialogIcon.None,
                TaskDialogIcon.None,
                out resultButtonIndex ) == DialogResult.OK )
            {
                // Every button id other than the create-new id, including the second button,
                // leaves copyBoms false.
                if( resultButtonIndex == BOMCreateNewCommandId )
                {
                    copyBoms = true;
                }
                else
                {
                    copyBoms = false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same sheet and file-name checks again before calling the internal overload,
        /// which then checks both a third time.
        /// </summary>
        private void moreFormatsCommand_Execute_from_UI( string fileName, int formatSheetIndex, bool copyBoms, bool copyViews )
        {
            if( DrawingWindowHelper.TryGetSheet( this.ActiveWindow ) == null )
            {
                return;
            }

            if( string.IsNullOrEmpty( fileName ) )
            {
                return;
            }

            moreFormatsCommand_Execute( fileName, formatSheetIndex, copyBoms, copyViews );
        }

        /// <summary>
        /// Changes the drawing format of the active sheet. The sheet-scope choice is always taken
        /// from ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets rather than from a
        /// parameter, so a caller must set that option before calling.
        /// </summary>
        internal void moreFormatsCommand_Execute( string fileName, int formatSheetIndex, bool copyBoms, bool copyViews )
        {
            // check for an active drawing sheet
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet( this.ActiveWindow );
            if( sheet == null )
            {
                return;
            }

            // check that we have a valid filename
            if( string.IsNullOrEmpty( fileName ) )
            {
                return;
            }

            // SPCL-6606
            // Check for changes in the drawing sheet on/off state after command execution.
            // If the drawing sheet was switched on/off, perform zoom extents on the window
            // so that the view of the drawing geometry is centered in the viewport.
            IDrawingSheet originalFormat = sheet.Format;
            // The command receives the file, the sheet index (-1 for none), the BOM and view copy
            // flags and the all-sheets setting.
            Session.Current.ExecuteCommand(
                new ChangeDrawingFormatCommand(
                    sheet, fileName, ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets,
                    formatSheetIndex, copyBoms, copyViews ) );

            // This is a reference comparison with the Format captured before the command ran. The
            // view is zoomed to extents only when the sheet now holds a different Format object.
            if( originalFormat != sheet.Format)
            {
                ZoomExtents.Execute( this.ActiveWindow, true, false, true );
            }
        }

        /// <summary>
        /// Enables the command whenever the active window yields a drawing sheet, whether or not
        /// that sheet already has a format.
        /// </summary>
        private void moreFormatsCommand_Update( object sender, EventArgs e )
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet( this.ActiveWindow );
            ( (UICommand)sender ).Enabled = ( sheet != null );
        }

        /// <summary>
        /// Removes the format only when the sheet has one. Unlike the format change, zoom extents
        /// always runs after a removal.
        /// </summary>
        private void removeCurrentFormatCommand_Execute( object sender, UICommandEventArgs e )
        {
            // check for an active drawing sheet
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet( this.ActiveWindow );
            if( sheet == null )
            {
                return;
            }
            
            if( sheet.HasFormat )
            {
                // SPCL-6606
                // Removing the drawing format involves changing the "on/off" state of the
                // drawing sheet, so the view of the drawing geometry must be panned to 
                // center the geometry in the viewport after it is removed.
                Session.Current.ExecuteCommand( 
                    new RemoveDrawingFormatCommand( 
                        sheet, ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets ) );

                ZoomExtents.Execute( this.ActiveWindow, true, false, true );
            }
        }

        private void removeCurrentFormatCommand_Update( object sender, EventArgs e )
        {
            // A sender that is not a UICommand leaves everything unchanged.
            UICommand command = sender as UICommand;
            if( command == null )
            {
                return;
            }

            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet( this.ActiveWindow );
            if( sheet == null )
            {
                command.Enabled = false;
                return;
            }

            // The command is enabled only for a sheet that currently has a format.
            command.Enabled = sheet.HasFormat;
        }

        private void validateDrawingSheetInformationCommand_Execute( object sender, UICommandEventArgs e )
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet( this.ActiveWindow );
            // The sheet is passed on exactly as TryGetSheet returns it. The matching update
            // handler keeps the command enabled only while a sheet is present.
            Session.Current.ExecuteCommand( new ValidateDrawingFormatCommand( sheet ) );
        }

        private void validateDrawingSheetInformationCommand_Update( object sender, EventArgs e )
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet( this.ActiveWindow );
            ( (UICommand)sender ).Enabled = sheet != null;
        }
        #endregion // Draw before (drawing format related commands)

        #region Sheet Window Commands
        /// <summary>
        /// Opens a window for a drawing sheet, but only when the root context's single selection is
        /// an IDrawingSheet. A multiple or empty selection does nothing.
        /// </summary>
        private void openDrawingSheetWindowCommand_Execute( object sender, UICommandEventArgs e )
        {
            IInteractionContext activeContext = GetActiveContext<IRootContext>();
            if( activeContext != null )
            {
                IDrawingSheet sheet = activeContext.SingleSelection as IDrawingSheet;
                if( sheet != null )
                {
                    OpenDrawingSheetWindowCommand.Execute( sheet, false );
                }
            }
        }

        private void openDrawingSheetWindowCommand_Update( object sender, EventArgs e )
        {
            UICommand command = (UICommand)sender;

            bool enabled = false;
            IInteractionContext activeContext = GetActiveContext<IRootContext>();
            if( activeContext != null )
            {
                // The command is enabled under the same condition that Execute checks.
                enabled = ( activeContext.SingleSelection is IDrawingSheet );
            }
            command.Enabled = enabled;
        }
        #endregion

        #region Drawing Views

        /// <summary>
        /// A thin wrapper that returns the result of the static
        /// MoveDrawingViewToSheetCommand.Execute for the given sheet and views.
        /// </summary>
        internal bool MoveDrawingViewToSheetCommand( IDrawingSheet sheet, ICollection<IDrawingView> views )
        {
            return OblaLio.Commands.MoveDrawingViewToSheetCommand.Execute( sheet, views );
        }

        /// <summary>
        /// Toggles the composite frame of the presentation being edited. The new value is the
        /// inverse of the current CompositeFrame. It is shown on the button before
        /// CompositeFrameCommand runs, and only while a NotesEditTool shows the geometric tolerance
        /// ribbon tab.
        /// </summary>
        private void geometricToleranceCompositeFrameCommand_Execute(object sender, UICommandEventArgs e)
        {
            NotesEditTool notesEditTool = this.ActiveTool as NotesEditTool;
            if (notesEditTool != null && notesEditTool.ShowGeometricToleranceRibbonTab)
            {
                UICommand command = sender as UICommand;
                bool val = !notesEditTool.GeometricTolerancePresentation.CompositeFrame;
                command.Checked = val;
                CompositeFrameCommand.Execute(val);
            }
        }

        private void geometricToleranceCompositeFrameCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            // With no active interaction window the handler returns early, so Enabled and Checked
            // keep whatever values they had before.
            if (InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            NotesEditTool notesEditTool = this.ActiveTool as NotesEditTool;

            bool enabled = notesEditTool != null && notesEditTool.ShowGeometricToleranceRibbonTab;
            bool val = false;

            // A missing presentation disables the command and leaves it unchecked, even while the
            // ribbon tab is shown.
            if (enabled)
            {
                IGeometricTolerancePresentation gtolPresentation = notesEditTool.GeometricTolerancePresentation;
                if (gtolPresentation == null)
                {
                    enabled = false;
                }
                else
                {
                    val = gtolPresentation.CompositeFrame;
                }
            }

            command.Enabled = enabled;
            command.Checked = val;
        }

        /// <summary>
        /// Inserts the symbol stored in the command's Tag, which must be an int, into the text box
        /// that has focus. It does nothing when the focused window is not a WinForms TextBox.
        /// </summary>
        internal static void insertSymbolCommand_Execute( object sender, UICommandEventArgs e )
        {
            GDTSymbolUnicode symbol = (GDTSymbolUnicode)(int)( sender as UICommand ).Tag;
            IntPtr focusHandle = UnsafeNativeMethods.GetFocus();
            if( focusHandle != IntPtr.Zero )
            {
                // Control.FromHandle returns null for a handle that does not belong to a WinForms
                // control, and that case skips the insert.
                Control focusControl = Control.FromHandle( focusHandle );
                if( focusControl != null )
                {
                    TextBox textBox = focusControl as TextBox;
                    if( textBox != null )
                    {
                        int startPosition = textBox.SelectionStart;
                        int selectionLength = textBox.SelectionLength;
                        string text = textBox.Text;
                        // The current selection is replaced by the single symbol character. For
                        // example, with the text "ABCD", SelectionStart 2 and SelectionLength 1,
                        // prefix is "AB", postfix is "D", the new text is "AB" + symbol + "D" and
                        // the caret is set to 3, just after the symbol.
                        string prefix = text.Substring( 0, startPosition );
                        string postfix = text.Substring( startPosition + selectionLength );
                        textBox.Text = prefix + (char)symbol + postfix;
                        textBox.SelectionStart = prefix.Length + 1;
                    }
                }
            }
        }

        #endregion Drawing Views

        private void geometricToleranceSymbolCommand_Execute( object sender, UICommandEventArgs e )
        {
            // commands not used.
        }

        /// <summary>
        /// Fills a symbol dropdown when it is initialized. The first character of the button's
        /// string Tag is the row digit. Row 0 gets only the characteristic symbols; every other row
        /// also gets a leading empty entry.
        /// </summary>
        private void geometricToleranceSymbolCommand_Initialize( object sender, UICommandEventArgs e )
        {
            ButtonItem subItem = e.Component as ButtonItem;
            if( subItem == null )
            {
                return;
            }

            string row = subItem.Tag as string;
            if( string.IsNullOrEmpty( row ) )
            {
                return;
            }

            // Only the first character is parsed, so a Tag of "2x" gives row 2. A non-digit first
            // character makes Convert.ToInt32 throw a FormatException.
            int index = System.Convert.ToInt32( row[ 0 ].ToString() );
            // The expected count is the number of GeometricCharacteristicSymbol values, plus 1 for
            // rows above 0 to account for the empty button. Only the count is compared before the
            // list is kept as it is.
            int itemCount = Enum.GetValues( typeof( GeometricCharacteristicSymbol ) ).Length + ( ( index == 0 ) ? 0 : 1 );

            // If the sub items already exist there's no need to recreate.
            if( subItem.SubItems.Count == itemCount )
            {
                return;
            }

            // Remove subitems (UICommands) remove from manager, so item can be added back again later, then dispose.
            UICommandHelper.ClearItems( subItem.SubItems );

            // Add subitem buttons for each symbol
            if( index > 0 )
            {
                // The empty entry uses '\0' as its symbol. Straightness then starts a new group
                // after it; in row 0 straightness comes first and starts no group.
                AddSymbolButton( subItem, '\0', "GtolEmptyCharacteristic", index, false );
            }
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.STRAIGHTNESS )[ 0 ], "GtolStraightness", index, index > 0 );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.FLATNESS )[ 0 ], "GtolFlatness", index, false );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.CIRCULARITY )[ 0 ], "GtolCircularity", index, false );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.CYLINDRICITY )[ 0 ], "GtolCylindricity", index, false );
            // The buttons for profile of a line, angularity, position and circular runout pass
            // beginGroup true, so each of them starts a new visual group in the dropdown.
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.PROFILE_OF_A_LINE )[ 0 ], "GtolProfileLine", index, true );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE )[ 0 ], "GtolProfileSurface", index, false );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.ANGULARITY )[ 0 ], "GtolAngularity", index, true );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.PERPENDICULARITY )[ 0 ], "GtolPerpendicularity", index, false );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.PARALLELISM )[ 0 ], "GtolParallelism", index, false );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.POSITION )[ 0 ], "GtolPosition", index, true );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.CONCENTRICITY )[ 0 ], "GtolConcentricity", index, false );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.SYMMETRY )[ 0 ], "GtolSymmetry", index, false );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.CIRCULAR_RUNOUT )[ 0 ], "GtolCircularRunout", index, true );
            AddSymbolButton( subItem, GDTSymbolUnicodeHelper.GetGDTString( GeometricCharacteristicSymbol.TOTAL_RUNOUT )[ 0 ], "GtolTotalRunout", index, false );            
        }

        /// <summary>
        /// Adds one button bound to the UICommand registered as commandName. The same command
        /// object is shared by every row that uses the symbol, so the row is stored on the button
        /// and not on the command.
        /// </summary>
        private void AddSymbolButton( ButtonItem parent, char symbol, string commandName, int row, bool beginGroup )
        {
            // The name combines the row with the symbol code in hexadecimal. For example, the
            // empty entry in row 2 gets "selectGtolCharacteristicSymbol_Row2_Symbol0_ButtonItem".
            ButtonItem button = new ButtonItem( string.Format( "selectGtolCharacteristicSymbol_Row{0}_Symbol{1:X}", row, (int)symbol ) + "_ButtonItem" );
            button.CanCustomize = false;
            button.ButtonStyle = eButtonStyle.ImageAndText;
            button.BeginGroup = beginGroup;
            // The row is read back from this Tag by selectGtolChracteristicSymbolCommand_Execute.
            button.Tag = row;

            UICommand command = UICommandManager.Instance.GetUICommand( commandName );
            //initialize on first time.
            if( command.Tag == null )
            {
                command.Image = MainForm.GetSymbolImage( (GDTSymbolUnicode)symbol, false /* largeIcon */);
                command.LargeImage = MainForm.GetSymbolImage( (GDTSymbolUnicode)symbol, true /* largeIcon */);
                command.Execute += selectGtolChracteristicSymbolCommand_Execute;
                command.Tag = (int)symbol;
            }
            UICommandManager.Instance.SetUICommand( button, command );

            parent.SubItems.Add( button );
        }

        /// <summary>
        /// Runs when a symbol button is picked. It takes the symbol from the shared command's Tag
        /// and the row from the clicked button's Tag, updates the parent dropdown's appearance, and
        /// writes the symbol into the feature control frame when the geometric tolerance ribbon tab
        /// is active.
        /// </summary>
        private void selectGtolChracteristicSymbolCommand_Execute( object sender, UICommandEventArgs e )
        {
            UICommand command = sender as UICommand;
            ButtonItem source = e.Component as ButtonItem;
            ButtonItem parent = source.Parent as ButtonItem;

            GDTSymbolUnicode unicode = (GDTSymbolUnicode)(int)command.Tag;
            MainForm.UpdateGtolCharacteristicSymbolButton( parent, unicode );

            int row = (int)source.Tag;

            // check active tool
            NotesEditTool notesEditTool = this.ActiveTool as NotesEditTool;
            if( notesEditTool != null && notesEditTool.ShowGeometricToleranceRibbonTab )
            {
                // The symbol is written to column 0 of the chosen row as the enum's ToString text.
                // That text is the member name when the code is a defined value and the number
                // otherwise.
                FeatureControlFrameCommand.Execute( row, 0, unicode.ToString() );
                // Only rows above 0 refresh the ribbon tab. If MainForm.Instance is null, the
                // frame has already been updated and only the refresh is skipped.
                if( row > 0 )
                {
                    MainForm mf = MainForm.Instance;
                    if( mf == null )
                    {
                        return;
                    }
                    mf.UpdateGeometricToleranceRibbonTab( unicode );
                }
            }
        }

        // leave this for backward compatiability reasons
        private void insertGeometricToleranceCommand_Execute( object sender, UICommandEventArgs e )
        {
            // Execute always starts the semantic tool, while the matching update handler chooses
            // its rules based on the active tool.
            insertSemanticGeometricToleranceCommand_Execute( sender, e );
        }

        // leave this for backward compatiability reasons
        private void insertGeometricToleranceCommand_Update( object sender, EventArgs e )
        {
            // While a FeatureControlFrameTool is active the semantic rules apply; otherwise the
            // note-based GTOL mode rules decide the command state.
            if ( this.ActiveTool is FeatureControlFrameTool ) 
            {
                insertSemanticGeometricToleranceCommand_Update( sender, e );
            }
            else
            {
                insertNonSemanticGeometricToleranceCommand_Update( sender, e );
            }
        }

        private void insertSemanticGeometricToleranceCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Replaces the active tool with a FeatureControlFrameTool that creates a new frame and
            // symbol. The command text is passed as the operation name.
            SetToolCommand.Execute( this.ActiveWindow, new FeatureControlFrameTool( this.ActiveWindow, FeatureControlFrameToolMode.CreateNewFeatureControlFrameAndSymbol ), command.Text );
        }

        private void insertSemanticGeometricToleranceCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Checked = this.ActiveTool is FeatureControlFrameTool;
            // The command is checked whenever a FeatureControlFrameTool is active. It is enabled
            // only when annotation tools are allowed and the geometry is not empty.
            command.Enabled = AnnotationToolsEnabled && !this.UpdateInfo.IsGeometryEmpty;
        }

        /// <summary>
        /// When notes are selected in a NotesEditTool, a geometric tolerance is inserted at the
        /// current position. Otherwise the handler switches to a NotesEditTool in GTOL mode, unless
        /// that mode is already active.
        /// </summary>
        private void insertNonSemanticGeometricToleranceCommand_Execute(object sender, UICommandEventArgs e)
        {
            NotesEditTool notesEditTool = this.ActiveTool as NotesEditTool;
            if (notesEditTool != null && notesEditTool.SelectedNotes.Length != 0)
            {
                notesEditTool.InsertGeometricToleranceAtCurrentPosition();
            }
            else
            {
                UICommand command = (UICommand)sender;
                if (notesEditTool != null && notesEditTool.ToolMode == NotesEditToolMode.CreateAndEditGTOL)
                {
                    // The NotesEditTool is for editing GTOL notes, bail out (ideally this
                    // should never happen anyway as the UICommand is disabled in this mode)
                    return;
                }

                // The outcome of the legacy-behavior check decides whether the tool is replaced
                // plainly or with a journal entry.
                SetToolOperation operation = LegacyBehavior.IsCurrent(1.188) ? SetToolOperation.Replace : SetToolOperation.ReplaceWithJournal;
                SetToolCommand.Execute(this.ActiveWindow, new NotesEditTool(this.ActiveWindow, NotesEditToolMode.CreateAndEditGTOL), command.Text, operation);
            }
        }

        private void insertNonSemanticGeometricToleranceCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // The enabled state is worked out by the shared note-mode helper for the GTOL mode.
            CreateNoteCommandUpdateByMode(command, NotesEditToolMode.CreateAndEditGTOL);
        }

        /// <summary>
        /// Follows the same pattern for fields, but without a guard for the current mode, and the
        /// tool is always replaced with a journal entry.
        /// </summary>
        private void insertFieldCommand_Execute(object sender, UICommandEventArgs e)
        {
            NotesEditTool notesEditTool = this.ActiveTool as NotesEditTool;
            if (notesEditTool != null && notesEditTool.SelectedNotes.Length != 0)
            {
                notesEditTool.InsertFieldAtCurrentPosition();
                return;
            }

            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new NotesEditTool(this.ActiveWindow, NotesEditToolMode.CreateAndEditField), command.Text, SetToolOperation.ReplaceWithJournal);
        }

        private void showFeatureControlFrameSymbolCommand_Execute( object sender, UICommandEventArgs e )
        {
            // Acts only when the single selection is a feature control frame. It then starts a
            // FeatureControlFrameTool that creates the symbol only.
            if( this.ActiveWindow.RootContext.SingleSelection is IFeatureControlFrame )
            {
                UICommand command = (UICommand)sender;
                SetToolCommand.Execute( this.ActiveWindow, new FeatureControlFrameTool( this.ActiveWindow, FeatureControlFrameToolMode.CreateNewFeatureControlFrameSymbolOnly ), command.Text );
            }
        }

        private void showFeatureControlFrameSymbolCommand_Update( object sender, EventArgs e )
        {
            UICommand command = (UICommand)sender;
            // A missing window or root context disables the command before the selection is
            // checked.
            if( ( ActiveWindow == null ) || ( ActiveWindow.RootContext == null ) )
            {
                command.Enabled = false;
                return;
            }

            command.Enabled = ( ActiveWindow.RootContext.SingleSelection is IFeatureControlFrame );
        }

        private void showSizeDimensionCommand_Execute( object sender, UICommandEventArgs e )
        {
            // Acts only for a single selected dimension representation, starting the tool in its
            // show-size-dimension mode.
            if( this.ActiveWindow.RootContext.SingleSelection is IDimensionRepresentation )
            {
                UICommand command = (UICommand)sender;
                SetToolCommand.Execute( this.ActiveWindow, new FeatureControlFrameTool( this.ActiveWindow, FeatureControlFrameToolMode.ShowSizeDimensionOnly ), command.Text );
            }
        }

        private void showSizeDimensionCommand_Update( object sender, EventArgs e )
        {
            UICommand command = (UICommand)sender;
            if( ( ActiveWindow == null ) || ( ActiveWindow.RootContext == null ) )
            {
                command.Enabled = false;
                return;
            }

            command.Enabled = ( ActiveWindow.RootContext.SingleSelection is IDimensionRepresentation );
        }

        /// <summary>
        /// Locks each selected feature that is unlocked and valid, with one ModifyCommand call per
        /// feature and the command text as its name. Selected items that are not features are
        /// skipped.
        /// </summary>
        private void lockFeatureCommand_Execute( object sender, UICommandEventArgs e )
        {
            UICommand command = (UICommand)sender;
            foreach( IEvaluation evalutation in this.ActiveWindow.RootContext.Selection )
            {
                IFeature feature = evalutation as IFeature;
                if( feature != null && !feature.Locked && feature.IsValid )
                {
                    ModifyCommand.Execute( delegate
                    {
                        feature.Locked = true;
                    }, command.Text );
                }
            }
        }

        /// <summary>
        /// Enabled as soon as one selected feature is unlocked and Feature.CanBeLocked allows it;
        /// the loop stops at the first match.
        /// </summary>
        private void lockFeatureCommand_Update( object sender, EventArgs e )
        {
            UICommand command = (UICommand)sender;

            if( ( ActiveWindow == null ) || ( ActiveWindow.RootContext == null ) )
            {
                command.Enabled = false;
                return;
            }

            bool enable = false;
            foreach( IEvaluation evaluation in this.ActiveWindow.RootContext.Selection )
            {
                IFeature feature = evaluation as IFeature;
                if(( feature != null ) && !feature.Locked && Feature.CanBeLocked( feature ) )
                {
                    enable = true;
                    break;
                }
            }

            command.Enabled = enable;
        }

        /// <summary>
        /// Unlocks each locked feature in the selection, again with one ModifyCommand call per
        /// feature.
        /// </summary>
        private void unlockFeatureCommand_Execute( object sender, UICommandEventArgs e )
        {
            UICommand command = (UICommand)sender;
            foreach( IEvaluation evaluation in this.ActiveWindow.RootContext.Selection )
            {
                IFeature feature = evaluation as IFeature;
                if( ( feature != null ) && feature.Locked )
                {
                    ModifyCommand.Execute( delegate
                    {
                        feature.Locked = false;
                    }, command.Text );
                }
            }
        }

        private void unlockFeatureCommand_Update( object sender, EventArgs e )
        {
            UICommand command = (UICommand)sender;
            if( ( ActiveWindow == null ) || ( ActiveWindow.RootContext == null ) )
            {
                command.Enabled = false;
                return;
            }

            // Enabled as soon as any selected feature is locked.
            bool enable = false;
            foreach( IEvaluation evaluation in this.ActiveWindow.RootContext.Selection )
            {
                IFeature feature = evaluation as IFeature;
                if( ( feature != null ) && feature.Locked )
                {
                    enable = true;
                    break;
                }
            }

            command.Enabled = enable;
        }

        private void insertFieldCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // The enabled state comes from the shared note-mode helper for the field mode.
            CreateNoteCommandUpdateByMode(command, NotesEditToolMode.CreateAndEditField);
        }

        private void insertDatumSymbolCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The legacy path works through notes: it inserts into the selected notes, otherwise
            // it switches to datum-symbol note mode unless that mode is already active. Otherwise
            // a DatumFeatureSymbolTool is started that creates a new datum feature and its symbol.
            if (LegacyBehavior.IsLegacy(1.284))
            {
                NotesEditTool notesEditTool = this.ActiveTool as NotesEditTool;
                if (notesEditTool != null && notesEditTool.SelectedNotes.Length != 0)
                {
                    notesEditTool.InsertDatumSymbolAtCurrentPosition();
                    return;
                }

                UICommand command = (UICommand)sender;
                if (notesEditTool != null && notesEditTool.ToolMode == NotesEditToolMode.CreateAndEditDatumSymbol)
                {
                    // The NotesEditTool is for editing datum symbols, bail out
                    // (ideally this should never happen anyway as the UICommand
                    // is disabled in this mode)
                    return;
                }

                // The same legacy-behavior check as in the GTOL handler picks a plain or a
                // journaled tool replacement.
                SetToolOperation operation = LegacyBehavior.IsCurrent(1.188) ? SetToolOperation.Replace : SetToolOperation.ReplaceWithJournal;
                SetToolCommand.Execute(this.ActiveWindow, new NotesEditTool(this.ActiveWindow, NotesEditToolMode.CreateAndEditDatumSymbol), command.Text, operation);
            }
            else
            {
                UICommand command = (UICommand)sender;
                SetToolCommand.Execute(this.ActiveWindow, new DatumFeatureSymbolTool(this.ActiveWindow, DatumFeatureSymbolToolMode.CreateNewDatumFeatureAndSymbol), command.Text);
            }
        }
    }
}
