/*
 * Handles UI commands for the property grid, for bill-of-materials inclusion, for debug tooling,
 * and for converting selected geometry. Each Execute handler reads the active window, its root or
 * interaction context, or the properties panel. It builds the affected set, usually de-duplicated
 * master parts or bodies, and passes it to a command object run through the session or a static
 * Execute helper. Each Update handler recomputes Enabled, and in some cases Checked or Visible, on
 * the UICommand passed as sender. State shared across handlers includes the UICommand fields, the
 * ribbon presentation and the main form's property grid panel. AddDebugCommands runs only in DEBUG
 * builds and wires shortcuts onto the debug command fields.
 */
namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;

    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Components;
    using OblaLio.Geometry;
    using OblaLio.Journal;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;

	public partial class CoreCommandContainer : System.ComponentModel.Component
	{
        #region Init/Shutdown

		/// <summary>
		/// Read by DebugToggleRibbonStyle_Execute to find the current style; being readonly, it can
		/// only be assigned at declaration or in a constructor, and it is not assigned here.
		/// </summary>
		private readonly IRibbonPresentation ribbonPresentation;

        /// <summary>
        /// These command objects exist from construction, so AddDebugCommands can attach shortcuts
        /// to them and GetViewRotateCommand can hand out the two rotate commands.
        /// </summary>
        internal UICommand debugTestCommand = new UICommand();
		internal UICommand viewRotate90ClockwiseCommand = new UICommand();
        internal UICommand viewRotate90CounterClockwiseCommand = new UICommand();
        internal UICommand debugCreateTransformedComponentCommand = new UICommand();
        internal UICommand debugValidateViewSnapshotWithUIDecorationsCommand = new UICommand();
		internal UICommand debugObjectBrowserCommand = new UICommand();
        internal UICommand debugValidateToolOptionsPanelSnapshotCommand = new UICommand();

        #endregion

        #region Copy Visual Overrides

        /// <summary>
        /// Enabled only when an active root context exists and its single selection is an
        /// occurrence or a component; no context, an empty selection or any other kind of object
        /// disables the command.
        /// </summary>
        private void copyVisualOverrides_Update( object sender, EventArgs e )
        {
            UICommand uiCommand = (UICommand)sender;
            IInteractionContext context = ActiveRootContext;
            uiCommand.Enabled = context != null && ( context.SingleSelection is IOccurrence || context.SingleSelection is IComponent );
        }

        #endregion

        #region Property/Attribute Management Commands

        /// <summary>
        /// Re-selects a grid row by label after the grid has changed. It climbs to the root, takes
        /// the first top-level group whose label equals groupName, then the first child whose label
        /// equals propertyName. A null starting item or an empty property name does nothing. If no
        /// group matches, the selection is left as it was.
        /// </summary>
        private void TrySelectProperty( GridItem selected, string groupName, string propertyName )
        {
            if ( selected == null )
                return;

            if ( string.IsNullOrEmpty( propertyName ) )
                return;

            //get root node for selected item
            while( selected.Parent != null )
                selected = selected.Parent;

            //look through root node's children for the group node originally stored
            foreach ( GridItem group in selected.GridItems )
            {
                // Labels are compared with ordinal string equality, so a group is found only if
                // groupName matches the displayed translated text exactly.
                if ( group.Label == groupName )
                {
                    // The group is selected before its children are searched, so if the property
                    // is missing the group stays selected instead of the old item.
                    MainForm.PropertiesDockItem.PropertyGridPanel.SelectedGridItem = group;

                    //look through the group node's children for the property originally stored
                    foreach ( GridItem property in group.GridItems )
                        if ( property.Label == propertyName )
                        {
                            MainForm.PropertiesDockItem.PropertyGridPanel.SelectedGridItem = property;
                            return;
                        }
                    //We found the correct group, but not the property; break to prevent unnecessary searching through the root node's children.
                    break;
                }
            }
        }

        /// <summary>
        /// Adds a text custom document property to every target part of the proxy shown in the
        /// grid, then selects the new row. It returns early when there is no active window, the
        /// grid shows no PartComponentPropertiesProxy, or the proxy has no target parts.
        /// </summary>
        private void addCustomPropertyCommand_Execute(object sender, UICommandEventArgs e)
        {
            if ( ActiveWindow == null )
                return;

            PartComponentPropertiesProxy partComponentProxy = MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject as PartComponentPropertiesProxy;
            if ( partComponentProxy == null )
                return;
            ICollection<IPart> targetParts = partComponentProxy.TargetParts;
            if ( targetParts == null || targetParts.Count < 1 )
                return;

            // The name is not chosen here; after execution the command reports it through
            // LastAddedPropertyName, and that drives the reselection below.
            CreateCustomPropertyCommand command = new CreateCustomPropertyCommand( targetParts, null, null, CustomDocumentPropertyType.Text );
            Session.Current.ExecuteCommand( command );

            // The grid item is read after the command has run; TrySelectProperty uses it only as a
            // starting point to reach the root, so any row in the refreshed grid works.
            GridItem selected = MainForm.PropertiesDockItem.PropertyGridPanel.SelectedGridItem;
            if ( selected == null || string.IsNullOrEmpty( command.LastAddedPropertyName ) )
                return;

            TrySelectProperty( selected, PartComponentPropertiesProxy.CustomDocumentPropertiesTranslated, command.LastAddedPropertyName );
        }
        
        /// <summary>
        /// Same flow as addCustomPropertyCommand_Execute, but it adds a custom user attribute and
        /// reselects it under the custom component properties group, using LastAddedAttributeName.
        /// </summary>
        private void addCustomComponentPropertyCommand_Execute(object sender, UICommandEventArgs e)
        {
            if ( ActiveWindow == null )
                return;

            PartComponentPropertiesProxy partComponentProxy = MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject as PartComponentPropertiesProxy;
            if ( partComponentProxy == null )
                return;
            ICollection<IPart> targetParts = partComponentProxy.TargetParts;
            if ( targetParts == null || targetParts.Count < 1 )
                return;

            AddCustomUserPropertyCommand command = new AddCustomUserPropertyCommand( targetParts );
            Session.Current.ExecuteCommand( command );

            GridItem selected = MainForm.PropertiesDockItem.PropertyGridPanel.SelectedGridItem;
            if ( selected == null || string.IsNullOrEmpty( command.LastAddedAttributeName ) )
                return;

            TrySelectProperty( selected, PartComponentPropertiesProxy.CustomComponentPropertiesTranslated, command.LastAddedAttributeName );
        }

        /// <summary>
        /// Deletes the custom document property under the grid's current row from all target parts
        /// of the proxy. It stops early on journal playback, with no active window, when no proxy
        /// is shown, when no name resolves or when there are no target parts. It calls the
        /// command's static Execute rather than Session.Current.ExecuteCommand.
        /// </summary>
        private void deleteCustomPropertyCommand_Execute(object sender, UICommandEventArgs e)
        {
            if ( JournalManager.Instance.IsJournalRunning )
                return; // Remaining job is UI only. Don't bother calling the command. It will tell the user they need to fully qualify it in Journaling mode, which is not really what was attempted.

            if ( ActiveWindow == null )
                return;

            PartComponentPropertiesProxy partComponentProxy = MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject as PartComponentPropertiesProxy;
            if ( partComponentProxy == null )
                return;
            // The proxy turns the selected row's descriptor into a document property name; a null
            // result ends the handler before any part is touched.
            string docPropertyName = partComponentProxy.GetSelectedPropertyName( MainForm.PropertiesDockItem.PropertyGridPanel.SelectedGridItem.PropertyDescriptor );
            if ( docPropertyName == null )
                return;
            ICollection<IPart> targetParts = partComponentProxy.TargetParts;
            if ( targetParts == null || targetParts.Count < 1 )
                return;

            DeleteCustomPropertyCommand.Execute( targetParts, docPropertyName );
        }

        /// <summary>
        /// Removes the user attributes behind the selected grid row. This works only when the row's
        /// descriptor is a CustomPartPropertyDescriptor carrying at least one attribute.
        /// </summary>
        private void deleteCustomComponentPropertyCommand_Execute(object sender, UICommandEventArgs e)
        {
            if ( ActiveWindow == null )
                return;

            CustomPartPropertyDescriptor descriptor = MainForm.PropertiesDockItem.PropertyGridPanel.SelectedGridItem.PropertyDescriptor as CustomPartPropertyDescriptor;
            if ( descriptor == null )
                return;
            ICollection<ICustomUserAttribute> targets = descriptor.UserAttributes;
            if ( targets == null || targets.Count < 1 )
                return;

            // All attributes of the descriptor go into one command, so they are removed together
            // in a single execution.
            Session.Current.ExecuteCommand( new DeleteCustomUserPropertyCommand( targets ) );
        }

        #endregion

        #region RS Bill of Materials

        /// <summary>
        /// Sets a named boolean flag on a part, updating both places it may live. It finds the
        /// first child user attribute with that name and changes its value, then the first matching
        /// custom document property of the part's document. Either lookup may find nothing, and
        /// that half is skipped.
        /// </summary>
        private void rsBomPropertySetValueHelper( IPart master, string bomIncludePropertyName, bool value )
        {
            var mesNdProperties = master.Context.Document.CustomProperties.Properties.Where( prop => prop.Name == bomIncludePropertyName );
            var mesNdUserAttributes = master.GetChildren<ICustomUserAttribute>().Where( attr => attr.Name == bomIncludePropertyName );

            //While this will likely work without a (temporary) property ... it would be wise not to test such a theory.
            if ( mesNdUserAttributes.Any() )
                CustomUserAttributeHelper.ExecuteTryChangeValue( mesNdUserAttributes.GetFirstMember(), value );

            // This runs after the attribute update; when both a property and an attribute exist,
            // both receive the same value.
            if ( mesNdProperties.Any() )
                EditCustomPropertyCommand.Execute( master, mesNdProperties.GetFirstMember(), value );
        }

        private void addToBomCommand_Execute( object sender, UICommandEventArgs e )
        {
            if ( ActiveWindow == null )
                return;

            // The guards use the active interaction context, while the parts are collected below
            // from RootContext.Selection.
            IInteractionContext context = ActiveWindow.GetActiveContext<IInteractionContext>();
            if ( context == null )
                return;

            if ( context.Selection.Count == 0 )
                return;

            // The dialog is modal and its result is not inspected, so the flags are set afterwards
            // however the dialog was closed.
            using ( RSEditOrderingInfoForm editForm = new RSEditOrderingInfoForm( ) )
                editForm.ShowDialog(ApplicationHelper.Instance.TopWindow );

            // The set collapses components that share a master, so each part is processed once;
            // three occurrences of one part yield a single entry.
            HashSet<IPart> parts = new HashSet<IPart>();
            foreach ( IEvaluation evaluation in ActiveWindow.RootContext.Selection )
            {
                IComponent comp = evaluation as IComponent;
                if ( comp != null )
                    parts.Add( comp.SourceOccurrence.Master );
            }

            foreach ( IPart part in parts )
            {
                bool? bomInclude;
                // Whether the flag exists is reported apart from its nullable value. An existing
                // flag with a null value matches neither branch below.
                bool hasBomIncludeProperty = BillOfMaterials.TryGetPropertyValueByName( part, "@BomInclude", out bomInclude );

                if ( !hasBomIncludeProperty )
                    CustomUserAttributeHelper.ExecuteCreate( part, "@BomInclude", true );

                if ( hasBomIncludeProperty && bomInclude == false )
                        rsBomPropertySetValueHelper( part, "@BomInclude", true );
            }
        }

        private void removeFromBomCommand_Execute( object sender, UICommandEventArgs e )
        {
            if ( ActiveWindow == null )
                return;

            IInteractionContext context = ActiveWindow.GetActiveContext<IInteractionContext>();
            if ( context == null )
                return;

            if ( context.Selection.Count == 0 )
                return;

            HashSet<IPart> parts = new HashSet<IPart>();
            foreach ( IEvaluation evaluation in ActiveWindow.RootContext.Selection )
            {
                IComponent comp = evaluation as IComponent;
                if ( comp != null )
                    parts.Add( comp.SourceOccurrence.Master );
            }

            foreach ( IPart part in parts )
            {
                bool? bomInclude;
                if ( BillOfMaterials.TryGetPropertyValueByName( part, "@BomInclude", out bomInclude ) )
                {
                    if ( bomInclude == true )
                    {
                        rsBomPropertySetValueHelper( part, "@BomInclude", false );
                        // continue skips the create call below for parts whose existing flag was
                        // just cleared.
                        continue;
                    }
                }

                CustomUserAttributeHelper.ExecuteCreate( part, "@BomInclude", false );
            }
        }

        /// <summary>
        /// Shows the ordering-info dialog modally, owned by the application's top window; the using
        /// block disposes the form when the dialog closes.
        /// </summary>
        private void rsEditOrderingInfoCommand_Execute( object sender, UICommandEventArgs e )
        {
            using ( RSEditOrderingInfoForm editForm = new RSEditOrderingInfoForm( ) )
                editForm.ShowDialog(ApplicationHelper.Instance.TopWindow );
        }

        private void rsViewDatasheetCommand_Execute( object sender, UICommandEventArgs e )
        {
            MainForm.RsGoToProductPage( );
        }
    
        /// <summary>
        /// Makes the properties panel re-read its values, for example after a change made outside
        /// the grid.
        /// </summary>
        private void refreshPropertyGrid_Execute(object sender, UICommandEventArgs e)
        {
            MainForm.PropertiesDockItem.PropertyGridPanel.RefreshPropertyGrid();
        }
        #endregion

        /// <summary>
        /// Activates a NominalThreadTool in the active window, using the command's Text as the
        /// label. PopAtEmptySelection is the option chosen for how the tool leaves the tool stack.
        /// </summary>
        private void createCosmeticThreadCommand_Execute( object sender, UICommandEventArgs e )
        {
            UICommand command = (UICommand)sender;

            Commands.SetToolCommand.Execute (ActiveWindow,
                new NominalThreadTool( ActiveWindow ), command.Text, SetToolOperation.PopAtEmptySelection );
        }

        /// <summary>
        /// Enabled only in a valid design context whose geometry is not empty. Checked tracks
        /// whether the active tool is a NominalThreadTool, so the button shows a toggled look while
        /// the tool runs.
        /// </summary>
        private void createCosmeticThreadCommand_Update( object sender, EventArgs e )
        {
            bool validDesignContext = this.IsValidDesignContext() && !this.UpdateInfo.IsGeometryEmpty;
            var selectedUICommand = (UICommand)sender;

            selectedUICommand.Enabled = validDesignContext;
            selectedUICommand.Checked = this.ActiveTool is NominalThreadTool;
        }

        /// <summary>
        /// With Conditional("DEBUG"), calls to this method are dropped when the DEBUG symbol is not
        /// defined, so none of these shortcuts or extra commands exist in such builds. Each brace
        /// block scopes one local command, which is configured, given its handler and added to
        /// UICommandManager's collection.
        /// </summary>
        [Conditional( "DEBUG" )]
        private void AddDebugCommands()
        {
            {
                // Ctrl+Shift+T here differs from debugTestCommand's Ctrl+Shift+Alt+T below only by
                // Alt.
                debugCreateTransformedComponentCommand.Shortcuts.Add( Keys.T | Keys.Shift | Keys.Control );
            }

            {
                debugValidateToolOptionsPanelSnapshotCommand.Shortcuts.Add( Keys.W | Keys.Control );
            }

            {
                UICommand openDebugOptionsCommand = new UICommand();
                openDebugOptionsCommand.CommandName = @"OpenDebugOptions";
                openDebugOptionsCommand.Text = @"openDebugOptions";
                // Every command registered here sets Journal to false before being added.
                openDebugOptionsCommand.Journal = false;
                openDebugOptionsCommand.Execute += ExecuteShowDebugOptions;
                openDebugOptionsCommand.Shortcuts.Add(Keys.D | Keys.Shift | Keys.Control);
                UICommandManager.Instance.UICommands.Add( openDebugOptionsCommand );
            }

	        {
		        UICommand openDetailingOptionsCommand = new UICommand();
		        openDetailingOptionsCommand.CommandName = @"OpenDetailingOptions";
		        openDetailingOptionsCommand.Text = @"openDetailingOptions";
		        openDetailingOptionsCommand.Journal = false;
		        openDetailingOptionsCommand.Execute += ExecuteShowDetailingOptions;
		        // This uses the same Ctrl+Shift+D chord as OpenDebugOptions plus Alt, so the two
		        // commands stay distinct.
		        openDetailingOptionsCommand.Shortcuts.Add(Keys.D | Keys.Shift | Keys.Control | Keys.Alt);
		        UICommandManager.Instance.UICommands.Add( openDetailingOptionsCommand );
	        }

            {
                UICommand toggleRibbonStyleCommand = new UICommand();
                
                toggleRibbonStyleCommand.CommandName = @"DebugToggleRibbonStyle";
                toggleRibbonStyleCommand.Text = @"Debug toggle Ribbon style";
                toggleRibbonStyleCommand.Journal = false;
                toggleRibbonStyleCommand.Execute += DebugToggleRibbonStyle_Execute;
                toggleRibbonStyleCommand.Shortcuts.Add(Keys.F10 | Keys.Shift | Keys.Control);
                UICommandManager.Instance.UICommands.Add(toggleRibbonStyleCommand);
            }

            {
                UICommand cycleLanguagesCommand = new UICommand();

                cycleLanguagesCommand.CommandName = @"DebugCycleLanguages";
                cycleLanguagesCommand.Text = @"Debug cycle languages";
                cycleLanguagesCommand.Journal = false;
                cycleLanguagesCommand.Execute += DebugCycleLanguages_Execute;
                cycleLanguagesCommand.Shortcuts.Add(Keys.F11 | Keys.Shift | Keys.Control);
                UICommandManager.Instance.UICommands.Add(cycleLanguagesCommand);
            }

            {
                UICommand labsCommand = new UICommand();
                labsCommand.CommandName = @"OpenLabsOptions";
                labsCommand.Text = @"openDetailingOptions";
                labsCommand.Journal = false;
                labsCommand.Execute += ExecuteShowLabsOptions;
                // No shortcut is added for this command.
                UICommandManager.Instance.UICommands.Add(labsCommand);
            }
            
            debugObjectBrowserCommand.Shortcuts.Add( Keys.O | Keys.Shift | Keys.Control );
            debugTestCommand.Shortcuts.Add( Keys.T | Keys.Shift | Keys.Control | Keys.Alt );

            // F8 and Alt+F8 are both bound to the same snapshot validation command.
            debugValidateViewSnapshotWithUIDecorationsCommand.Shortcuts.Add( Keys.F8 );
            debugValidateViewSnapshotWithUIDecorationsCommand.Shortcuts.Add( Keys.F8 | Keys.Alt );
        }

        /// <summary>
        /// Cycles the ribbon through Modern, Material, MediumLegacy, LargeLegacy and Simplified,
        /// then back to Modern. Any style outside that cycle maps to itself and is re-applied
        /// unchanged.
        /// </summary>
        private void DebugToggleRibbonStyle_Execute(object sender, UICommandEventArgs e)
        {
            var currentStyle = this.ribbonPresentation.Style;

            RibbonStyle nextStyle;
            switch (currentStyle)
            {
                case RibbonStyle.Modern:
                    nextStyle = RibbonStyle.Material;
                    break;

                case RibbonStyle.Material:
                    nextStyle = RibbonStyle.MediumLegacy;
                    break;

                case RibbonStyle.MediumLegacy:
                    nextStyle = RibbonStyle.LargeLegacy;
                    break;

                case RibbonStyle.LargeLegacy:
                    nextStyle = RibbonStyle.Simplified;
                    break;

                case RibbonStyle.Simplified:
                    nextStyle = RibbonStyle.Modern;
                    break;

                default:
                    nextStyle = currentStyle;
                    break;
            }

            // The null-conditional call does nothing when there is no main form instance, so the
            // style is then not applied.
            MainForm.Instance?.SetRibbonStyleAndColorScheme(nextStyle);
        }

        /// <summary>
        /// Moves the UI to the next language in a list made of English followed by the supported
        /// languages, wrapping at the end. For example, with [en, de, fr] and the current setting
        /// fr, the index is (2 + 1) % 3 = 0, giving English. The new culture is applied to the
        /// current thread, the main form is relaid out, and the choice is stored in user settings.
        /// </summary>
        private void DebugCycleLanguages_Execute(object sender, UICommandEventArgs e)
        {
            IList<CultureInfo> languages = Application.GetSupportedLanguages();
            // Inserting at index 0 changes the returned list; English sits first, so it is matched
            // before any later entry and is where the cycle wraps to.
            languages.Insert(0, CultureInfo.GetCultureInfo("en"));    // need English

            string currentCultureName = UserSettings.Default.UICulture;
            // The comparison ignores case, so any casing of Default is treated as English.
            if (string.Compare(currentCultureName, "Default", true) == 0)
            {
                currentCultureName = "en";
            }

            int index = -1;
            for (int i = 0; i < languages.Count; i++)
            {
                if (languages[i].Name == currentCultureName)
                {
                    index = i;
                    break;
                }
            }

            // A saved culture name not in the list leaves the language, the settings and the UI
            // untouched.
            if (index == -1)
            {
                return;
            }

            int nextCultureIndex = (index + 1) % languages.Count;

            // Set current culture and UI culture
            Thread.CurrentThread.CurrentUICulture = languages[nextCultureIndex];

            // The wait cursor object is disposed when this block ends, even if relayout throws;
            // the settings save and the status report come after it.
            using (new SetWaitCursor(false))
            {
                Application.Instance.ApplicationForm.ChangeLanguageNow();
                MainForm.Instance?.RibbonControl.RecalcLayout();
            }

            // Save it to the user settings
            UserSettings.Default.UICulture = languages[nextCultureIndex].Name;
            // The setting stores the culture's Name, which is the key compared on the next call,
            // while the status message shows its DisplayName.
            Session.Current.StatusQueue.ReportStatus(string.Format("Language changed to '{0}'", languages[nextCultureIndex].DisplayName), StatusMessageType.Answer);
        }

        /// <summary>
        /// An empty, DEBUG-only overload; calls to it are also removed when DEBUG is not defined.
        /// </summary>
        [Conditional("DEBUG")]
        private static void GenerateSymbolImages() { }

        /// <summary>
        /// Renders each GDTSymbolUnicode value as a character in the ISO font into a size-by-size
        /// image and saves it as a PNG named after the value in uppercase hex. Sizes below 32 get
        /// no suffix; size 32 gets "_32" appended to the file name.
        /// </summary>
        [Conditional("DEBUG")]
        private static void GenerateSymbolImages(short size)
        {
            string suffix = string.Empty;
            if (size >= 32)
            {
                suffix = "_" + size;
            }
            
            foreach( GDTSymbolUnicode unicode in Enum.GetValues( typeof( GDTSymbolUnicode ) ) )
            {
                Image image = ResourceHelper.GenerateImageFromString(((char)unicode).ToString(), FontHelper.IsoFontName,
                    size, size);
                string destinationPath = string.Format( @"C:\src\OblaLio\OblaLio\Resources\Symbols\Symbol_{0:X}{1}.png", (int)unicode, suffix );
                image.Save( destinationPath );
                // Each image is disposed right after it is saved, so only one bitmap is held at a
                // time during the loop.
                image.Dispose();
            }
        }
        #region Rotation View Commands

        /// <summary>
        /// Maps a rotate mode to one of the two rotate command fields; any other mode returns null,
        /// which callers have to handle.
        /// </summary>
        UICommand GetViewRotateCommand(ViewRotateMode rotateMode)
        {
            UICommand result = null;
            switch ( rotateMode ) 
            {
                case ViewRotateMode.Clockwise90:
                    result = viewRotate90ClockwiseCommand;
                    break;
                case ViewRotateMode.CounterClockwise90:
                    result = viewRotate90CounterClockwiseCommand;
                    break;
            }
            return result;
        }
        #endregion Rotation View Commands

        /// <summary>
        /// Two matrices count as the same projection when their DirX, DirY and DirZ match under
        /// exact ==; other parts of the matrix are not compared.
        /// </summary>
        static bool IsSameProjection( Matrix a, Matrix b )
        {
            return a.DirX == b.DirX && a.DirY == b.DirY && a.DirZ == b.DirZ;
        }

        /// <summary>
        /// The interrupt command is always disabled; IncubatorOptions.ShowInterruptButton decides
        /// only whether it is visible.
        /// </summary>
        private void interruptCommand_Update( object sender, EventArgs e )
        {
            var ribbonTab = (UICommand)sender;

            ribbonTab.Enabled = false;
            ribbonTab.Visible = IncubatorOptions.ShowInterruptButton;
        }

        /// <summary>
        /// Toggles stride mode on the master bodies of the selection. Every selected item must be
        /// an INominalBody; the first item that is not ends the handler before any command runs.
        /// AddUnique keeps one entry per master, and an empty selection executes nothing.
        /// </summary>
        private void convertBodiesToStrideCommand_Execute( object sender, UICommandEventArgs e )
        {
            var activeContext = this.ActiveRootContext;
            if ( activeContext != null )
            {
                var masters = new List<INominalBody>();
                foreach ( IEvaluation evaluation in activeContext.Selection )
                {
                    var member = evaluation as INominalBody;
                    if ( member != null )
                        masters.AddUnique( Occurrence.GetMaster( member ) );
                    else
                        return;
                }
                if ( masters.Count > 0 )
                {
                    this.ActiveWindow.Session.ExecuteCommand( new ToggleStrideCommand( this.ActiveWindow, masters ) );
                    return;
                }
            }
        }

        /// <summary>
        /// Enabled when the selection is non-empty, holds only bodies, and either all bodies are
        /// lightweight or, with EnableStrideBackToLightweight on, none are. Two lightweight bodies
        /// enable it; one lightweight and one full body clear both flags and disable it. Checked is
        /// always false.
        /// </summary>
        private void convertBodiesToStrideCommand_Update( object sender, EventArgs e )
        {
            var ribbonButton = sender as UICommand;
            var activeContext = this.ActiveRootContext;
            if ( activeContext != null )
            {
                // Both flags start true only for a non-empty selection; each body then ANDs its
                // own state in, and a non-body clears both.
                bool isLightweight = activeContext.Selection.Count > 0;
                bool isHightweight = ( activeContext.Selection.Count > 0 ) && IncubatorOptions.EnableStrideBackToLightweight;
                foreach ( IEvaluation evaluation in activeContext.Selection )
                {
                    var member = evaluation as INominalBody;
                    if ( member == null )
                    {
                        isLightweight = false;
                        isHightweight = false;
                        break;
                    }
                    isLightweight &= member.IsLightweight;
                    isHightweight &= !member.IsLightweight;
                }
                if ( isLightweight || isHightweight )
                {
                    ribbonButton.Checked = false;
                    ribbonButton.Enabled = true;
                    return;
                }
            }

            ribbonButton.Checked = false;
            ribbonButton.Enabled = false;
        }

        /// <summary>
        /// Toggles stride mode for the bodies inside selected parts and components, working on
        /// master bodies split by their lightweight state. Any other kind of selected item ends the
        /// handler with nothing executed. A component whose source occurrence is null contributes
        /// no bodies.
        /// </summary>
        private void convertPartToStrideCommand_Execute( object sender, UICommandEventArgs e )
        {
            var activeContext = this.ActiveRootContext;
            if ( activeContext != null )
            {
                var convertParts = new List<INominalBody>();
                var revertParts = new List<INominalBody>();
                foreach ( IEvaluation evaluation in activeContext.Selection )
                {
                    if ( evaluation is IPart )
                    {
                        var part = (IPart)evaluation;
                        foreach ( INominalBody body in part.WalkAllBodies )
                        {
                            if ( body.IsLightweight )
                                convertParts.AddUnique( Occurrence.GetMaster( body ) );
                            else
                                revertParts.AddUnique( Occurrence.GetMaster( body ) );
                        }
                    }
                    else if ( evaluation is IComponent )
                    {
                        var component = (IComponent)evaluation;
                        IPartOcc occ = component.SourceOccurrence;
                        if ( occ != null )
                        foreach ( INominalBody body in occ.WalkAllBodies )
                        {
                            if ( body.IsLightweight )
                                convertParts.AddUnique( Occurrence.GetMaster( body ) );
                            else
                                revertParts.AddUnique( Occurrence.GetMaster( body ) );
                        }
                    }
                    else
                        return;
                }
                // Lightweight bodies take priority: if bodies A (lightweight) and B (not) are
                // selected, only A is converted. Full bodies are reverted only when no lightweight
                // body was found.
                if ( convertParts.Count > 0 )
                    this.ActiveWindow.Session.ExecuteCommand( new ToggleStrideCommand( this.ActiveWindow, convertParts ) );
                else if ( revertParts.Count > 0 )
                    this.ActiveWindow.Session.ExecuteCommand( new ToggleStrideCommand( this.ActiveWindow, revertParts ) );
                return;
            }
        }

        /// <summary>
        /// Enabled when any body in the selected parts and components is lightweight or, with the
        /// option on and a non-empty selection, when none is. Selecting any other kind of object
        /// disables it at once.
        /// </summary>
        private void convertPartToStrideCommand_Update( object sender, EventArgs e )
        {
            var ribbonButton = sender as UICommand;
            var activeContext = this.ActiveRootContext;
            if ( activeContext != null )
            {
                bool hightweightEnabled = false;
                // This starts true only when the option is on and something is selected, and any
                // lightweight body clears it. Parts or components with no bodies leave it true, so
                // such a selection still enables the button.
                bool lightweightEnabled = ( activeContext.Selection.Count > 0 ) && IncubatorOptions.EnableStrideBackToLightweight;
                foreach ( IEvaluation evaluation in activeContext.Selection )
                {
                    if ( evaluation is IPart )
                    {
                        var part = (IPart)evaluation;
                        foreach ( INominalBody body in part.WalkAllBodies )
                        {
                            hightweightEnabled |= body.IsLightweight;
                            lightweightEnabled &= !body.IsLightweight;
                        }
                    }
                    else if ( evaluation is IComponent )
                    {
                        var component = (IComponent)evaluation;
                        IPartOcc occ = component.SourceOccurrence;
                        if (occ != null)
                        {
                            foreach ( INominalBody body in occ.WalkAllBodies )
                            {
                                hightweightEnabled |= body.IsLightweight;
                                lightweightEnabled &= !body.IsLightweight;
                            }
                        }
                    }
                    else
                    {
                        ribbonButton.Checked = false;
                        ribbonButton.Enabled = false;
                        return;
                    }
                }
                if ( hightweightEnabled || lightweightEnabled )
                {
                    ribbonButton.Checked = false;
                    ribbonButton.Enabled = true;
                    return;
                }
            }

            ribbonButton.Checked = false;
            ribbonButton.Enabled = false;
        }

        /// <summary>
        /// Converts the selected bodies' masters to solids with no fillets, the cage preserved and
        /// convertBack false. It uses the same all-bodies gate as the stride handler: any non-body
        /// item aborts, and an empty selection runs nothing.
        /// </summary>
        private void subDCageConvertToSolidCommand_Execute( object sender, UICommandEventArgs e )
        {
            var activeContext = this.ActiveRootContext;
            if ( activeContext != null )
            {
                var masters = new List<INominalBody>();
                foreach ( IEvaluation evaluation in activeContext.Selection )
                {
                    var member = evaluation as INominalBody;
                    if ( member != null )
                        masters.AddUnique( Occurrence.GetMaster( member ) );
                    else
                        return;
                }
                if ( masters.Count > 0 )
                    this.ActiveWindow.Session.ExecuteCommand( new ConvertSubDToCADCommand( this.ActiveWindow, masters, addFillets: false, preserveCage: true, convertBack: false ) );
                return;
            }
        }

        /// <summary>
        /// Enabled whenever an active root context exists, whatever is selected; the execute
        /// handler then does nothing for an empty or mixed selection.
        /// </summary>
        private void subDCageConvertToSolidCommand_Update( object sender, EventArgs e )
        {
            UICommand ribbonButton = sender as UICommand;
            var context = this.ActiveRootContext;
            if ( context != null )
            {
                ribbonButton.Checked = false;
                ribbonButton.Enabled = true;
            }
            else
            {
                ribbonButton.Checked = false;
                ribbonButton.Enabled = false;
            }
        }

        /// <summary>
        /// Same gathering and all-bodies gate as subDCageConvertToSolidCommand_Execute, but
        /// ConvertSubDToCADCommand is built with only the window and the masters.
        /// </summary>
        private void convertToSolidCommand_Execute( object sender, UICommandEventArgs e )
        {
            var activeContext = this.ActiveRootContext;
            if ( activeContext != null )
            {
                var masters = new List<INominalBody>();
                foreach ( IEvaluation evaluation in activeContext.Selection )
                {
                    var member = evaluation as INominalBody;
                    if ( member != null )
                        masters.AddUnique( Occurrence.GetMaster( member ) );
                    else
                        return;
                }
                if ( masters.Count > 0 )
                    this.ActiveWindow.Session.ExecuteCommand( new ConvertSubDToCADCommand( this.ActiveWindow, masters ) );
                return;
            }
        }

        /// <summary>
        /// Same enabling rule as the cage variant: an active root context enables the command, and
        /// Checked is always false.
        /// </summary>
        private void convertToSolidCommand_Update( object sender, EventArgs e )
        {
            UICommand ribbonButton = sender as UICommand;
            var context = this.ActiveRootContext;
            if ( context != null )
            {
                ribbonButton.Checked = false;
                ribbonButton.Enabled = true;
            }
            else
            {
                ribbonButton.Checked = false;
                ribbonButton.Enabled = false;
            }
        }

        /// <summary>
        /// Set and reset differ only in the value they pass to SetIncubatorOption: true here, false
        /// in the reset handler.
        /// </summary>
        private void setIncubatorOptionCommand_Execute( object sender, UICommandEventArgs e )
        {
            SetIncubatorOption( (UICommand)sender, e, true );
        }

        private void resetIncubatorOptionCommand_Execute( object sender, UICommandEventArgs e )
        {
            SetIncubatorOption( (UICommand)sender, e, false );
        }

        /// <summary>
        /// The option name comes from the command's Tag. A tag that is not a string, or that is
        /// null, empty or whitespace, leaves every option unchanged.
        /// </summary>
        private void SetIncubatorOption( UICommand command, UICommandEventArgs e, bool enabled )
        {
            var propertyNameBase = command.Tag as string;
            if ( string.IsNullOrWhiteSpace( propertyNameBase ) )
                return;

            IncubatorOptions.Default.SetOption(propertyNameBase, enabled);
        }
        /// <summary>
        /// Reverses face normals on the bodies held by the active AnalysisNormalTool; with any
        /// other tool, or none, active it does nothing.
        /// </summary>
        private void reverseFaceNormalCommand_Execute( object sender, UICommandEventArgs e )
        {
            // unlike other commands, this works off the tool rather than the selection
            var tool = this.ActiveTool as AnalysisNormalTool;
            if ( tool != null )
                ReverseFaceNormalCommand.Execute( this.ActiveWindow, tool.Bodies );
        }

        /// <summary>
        /// Enabled only while the active tool is an AnalysisNormalTool that reports
        /// CanReverseFaces; Checked is not changed.
        /// </summary>
        private void reverseFaceNormalCommand_Update( object sender, EventArgs e )
        {
            UICommand ribbonButton = (UICommand)sender;
            bool enabled = false;
            var tool = this.ActiveTool as AnalysisNormalTool;
            if ( tool != null && tool.CanReverseFaces )
            {
                enabled = true;
            }
            ribbonButton.Enabled = enabled;
        }

        /// <summary>
        /// Restores a design window for the document's root part when the active window shows some
        /// other part as its root. Nothing runs when there is no active window or when the window's
        /// root part already is the document's root.
        /// </summary>
        private void openRootPartWindowCommand_Execute( object sender, UICommandEventArgs e )
        {
            UICommand command = (UICommand)sender;
            var context = this.ActiveWindow;
            if ( context != null )
            {
                IPart part;
                if ( !IsRootPartOfWindowTheRootPartOfDocument( context, out part ) )
                {
                    // The session command is named after the UI command's Text. The lambda
                    // captures the local filled by the out argument, so it restores the window for
                    // the part found above.
                    Session.Current.ExecuteCommand( command.Text, () =>
                    {
                        ApplicationHelper.Instance.IMainForm.RestoreDesignWindow( part );
                    } );
                }
            }
        }
        
    }
}
