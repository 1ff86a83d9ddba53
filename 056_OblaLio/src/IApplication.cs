using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Collections;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.TranslatorUtilities;
using OblaLio.SheetMetal;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// Interface to the OblaLio application object.
    /// </summary>
    public interface IApplication
    {
        #region Window control
        
        /// <summary>
        /// Handle of the OblaLio main window.
        /// </summary>
        nint MainWindow { get; }

        /// <summary>
        /// Path to the executable.
        /// </summary>
        string ExecutablePath { get; }

        /// <summary>
        /// Bring the main window to the front of the desktop.
        /// </summary>
        void BringToFront();

        /// <summary>
        /// Gets or sets whether the OblaLio application window is visible.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Gets whether the OblaLio ribbon is in the expanded state.
        /// </summary>
        /// <returns>A value of <c>true</c> if the ribbon is expanded. A value of <c>false</c> if the ribbon is collapsed.</returns>
        bool GetRibbonExpanded();

        /// <summary>
        /// Sets the state of the OblaLio ribbon.
        /// </summary>
        /// <param name="expanded">A value of <c>true</c> if the ribbon is to be expanded. A value of <c>false</c> if the ribbon is to be collapsed.</param>
        void SetRibbonExpanded(bool expanded);
        #endregion
        
        #region Language
        /// <summary>
        /// Gets the current default language/culture info pair.
        /// </summary>
        /// <remarks>
        /// This method will only give reliable results if called on the application's
        /// main thread. We try to match App.Language (which is read from SCSettings) to .Net's
        /// supported cultures CultureInfoTable (see CultureInfo.GetCultures) to see if we support it.
        /// If we don't support this language, we default to the user's installed culture
        /// as read from CultureInfo.CurrentCulture
        /// </remarks>
        System.Globalization.CultureInfo DefaultCultureInfo { get; }

        /// <summary>
        /// Change the language of the OblaLio user interface and documents immediately.
        /// </summary>
        /// <remarks>
        /// <para>
        /// When the user changes the language, documents stored in OblaLio Body files (.scdoc) that were previously
        /// loaded into the application need to be re-read on disk. In this situation, the DocumentClosing and
        /// DocumentOpened events will be raised. If all documents must be re-read, ensure that the active document
        /// is a scdoc document. This means that you may need to call the New method prior to calling this one.
        /// </para>
        /// <para>
        /// Language strings are stored in the license file for the application. Ensure that the license server being
        /// used to run OblaLio has language strings stored for the desired language.
        /// </para>
        /// </remarks>
        void ChangeLanguageNow();
        #endregion

        #region Document control
        
        /// <summary>
        /// Create a new document.
        /// </summary>
        /// <returns>The new document.</returns>
        IDocument CreateDocument();

        /// <summary>
        /// Opens a document.
        /// </summary>
        /// <param name="pathName">Full path to the document.</param>
        /// <param name="strictImport">True for a strict import (abort translation when import error happens), false for a lenient import.</param>
        /// <param name="persistenceData">Persistence data for a Run Script UI command.</param>
        /// <returns>The opened document.</returns>
        /// <remarks>Only one document can be open at a time inside the OblaLio application. To open multiple documents
        /// programmatically, they must be opened as read-only documents. SCDOC documents can be opened programmatically as read-only
        /// using this method. Read-only documents can be parsed programmatically using
        /// <see cref="OblaLio.Document.CreateReadOnlyDocumentFromStream(System.IO.Stream, string)"/>.</remarks>
        IDocument OpenDocument(string pathName, bool strictImport, ICommandBinaryData? persistenceData = null);

        /// <summary>
        /// Opens a document and returns any windows that were opened, using the default window layout defined by the user.
        /// </summary>
        /// <param name="pathName">Full path to the document.</param>
        /// <param name="strictImport">True for a strict import (abort translation when import error happens), false for a lenient import.</param>
        /// <param name="persistenceData">Persistence data for a Run Script UI command.</param>
        /// <returns>The newly opened windows.</returns>
        /// <remarks>Only one document can be open at a time inside the OblaLio application. To open multiple documents
        /// programmatically, they must be opened as read-only documents. SCDOC documents can be opened programmatically as read-only
        /// using this method. Read-only documents can be parsed programmatically using
        /// <see cref="OblaLio.Document.CreateReadOnlyDocumentFromStream(System.IO.Stream, string)"/>.</remarks>
        ICollection<IInteractionWindow> OpenDocumentReturningWindows(string pathName, bool strictImport, ICommandBinaryData? persistenceData = null);

        /// <summary>
        /// Save a document.
        /// </summary>
        /// <param name="doc">The document to save.</param>
        void SaveDocument(IDocument doc);

        /// <summary>
        /// Save a document with a new name.
        /// </summary>
        /// <param name="doc">The document to save.</param>
        /// <param name="filename">Full path to the new name for the document.</param>
        void SaveDocumentAs(IDocument doc, string filename);
        
        /// <summary>
        /// Insert a document as a component into another document.
        /// </summary>
        /// <param name="parent">Parent part to insert the component into.</param>
        /// <param name="pathName">Full path to a document containing a part having authoring graphics: .scdoc,
        /// .sdasm or .sdprt.</param>
        /// <param name="persistenceData">Persistence data for a Run Script UI command.</param>
        /// <returns>The inserted component.</returns>
        IComponent InsertComponent(IPart parent, string pathName, bool strictImport, ICommandBinaryData? persistenceData = null);

        /// <summary>
        /// Insert a document as a component into another document.
        /// </summary>
        /// <param name="parent">Parent part to insert the component into.</param>
        /// <param name="pathName">Full path to a document containing a part having authoring graphics: .scdoc,
        /// .sdasm or .sdprt.</param>
        /// <param name="strictImport">Specify whether the import should be strict or lenient in case of import issues.</param>
        /// <param name="fromApi">Indicate whether this is being called from the API or not.</param>
        /// <returns>The inserted component.</returns>
        IComponent InsertComponent(IPart parent, string pathName, bool strictImport, bool fromApi);

        /// <summary>
        /// Replace the source part of a component using an external document.
        /// </summary>
        /// <param name="component">The component to replace the source for.</param>
        /// <param name="pathName">Full path to a document containing a new source part.</param>
        void ReplaceComponent(IComponent component, string pathName);

        /// <summary>
        /// Replace the source part of a component using a source part in another document.
        /// </summary>
        /// <param name="component">The component to replace the source for.</param>
        /// <param name="newSourcePart">The new document that contains the source part for the replacement component.</param>
        void ReplaceComponent(IComponent component, IPart newSourcePart);

        /// <summary>
        /// Clean up extra memory used for read-only documents no longer in use.
        /// </summary>
        /// <remarks>
        /// This method should be called after all documents programmatically opened as read-only are closed.
        /// This can be done by calling <see cref="Document.Close"/> on each of them.
        /// </remarks>
        void RetireUnusedDocuments();
        #endregion

        #region Window control
        
        /// <summary>
        /// Copy one presentation window into another.
        /// </summary>
        /// <param name="window">The existing window</param>
        /// <returns>The copied window.</returns>
        IInteractionWindow CopyWindow(IInteractionWindow window);

        /// <summary>
        /// Close a presentation window.
        /// </summary>
        /// <param name="window">The window to close.</param>
        void CloseWindow(IInteractionWindow window);

        /// <summary>
        /// Create a presentation window to view the geometry in a part.
        /// </summary>
        /// <param name="partMaster">The part to create window on.</param>
        /// <param name="visible">True if the window should be visible, false if hidden.</param>
        IInteractionWindow CreateWindow(IPart partMaster, bool visible);

        /// <summary>
        /// Create a draft sheet window to view the geometry in a drawing.
        /// </summary>
        /// <param name="sheetMaster">The drawing sheet to create the window on.</param>
        IInteractionWindow CreateWindow(IDrawingSheet sheetMaster);
        #endregion

        #region Embedded Windows
        /// <summary>
        /// Create an embedded window to view the geometry in a part.
        /// </summary>
        /// <param name="partMaster">The part to create window on.</param>
        /// <param name="handler">The handler that creates a content to display in the embedded window.</param>
        IInteractionWindow CreateEmbeddedWindow(IPart partMaster, ICustomEmbeddedWindowHandler handler);
        #endregion

        #region Import/Export methods
        /// <summary>
        /// Export a document.
        /// </summary>
        /// <param name="doc">The document to export.</param>
        /// <param name="pathName">Full path to the file to export to.</param>
        void Export(IDocument doc, string pathName);

        /// <summary>
        /// Export a part.
        /// </summary>
        /// <param name="partMaster">The part to export.</param>
        /// <param name="deepExport">True to export sub-components, false to export only the contents of the part.</param>
        /// <param name="pathName">Full path to the file to export to.</param>
        /// <param name="exportDataType">The kind of data to export.</param>
        /// <remarks>This method can be used to export part data and sub-component data in the origianl coordinate
        /// space of the part. This means color is supplied from the part of the object and geometry is
        /// exported using the master geometry in each part.
        /// </remarks>
        bool Export(IPart partMaster, bool deepExport, string pathName, ExportDataType exportDataType);
        
        /// <summary>
        /// Determines whether OblaLio is licensed to import the specified file type.
        /// </summary>
        /// <param name="fileType">The file type.</param>
        bool IsLicensedForImport(FileTypes fileType);

        /// <summary>
        /// Determines whether OblaLio is licensed to export the specified file type.
        /// </summary>
        /// <param name="fileType">The file type.</param>
        bool IsLicensedForExport(FileTypes fileType);
        #endregion

        #region Named selection control
        
        /// <summary>
        /// Attempt to extract a related Dimension value from a <c>NamedSelection</c>
        /// </summary>
        /// <param name="namedSelection">The selection object from which to extract a Dimension value</param>
        /// <param name="value">The extracted value if successful</param>
        /// <param name="dimensionType">The <see cref="DimensionType">type of dimension</see>.</param>
        /// <param name="valueType">The type of value associated with the indicated dimension.</param>
        /// <param name="useDummyWindow">If true, will attempt to extract information from a dummy window.
        /// No dangerous commands will be executed, and all operations are undoable, but performance may be slow for complex objects.</param>
        /// <returns>True if successful</returns>
        /// <remarks>This call can modify the geometry in the target window to compute a clean dimension value. It should always be undoable.
        /// A clean dimension value is one where the name and description text in the return value uniquely indicate the comment of the value.</remarks>
        bool TryGetNamedSelectionValue(INamedSelection namedSelection, out double value, out DimensionType dimensionType, out DimensionValueType valueType, bool useDummyWindow = false);

        /// <summary>
        /// Attempt to apply a value to a <c>NamedSelection</c>
        /// </summary>
        /// <param name="namedSelection">The selection object to which to apply a value</param>
        /// <param name="value">The value to apply</param>
        /// <returns>True if successful</returns>
        /// <remarks>Setting a driven parameter in a parameoteric feature can fail if the change affects other features. This can happen
        /// if OblaLio model building options for parametric cyclic updates are set to error.</remarks>
        bool SetNamedSelectionValue(INamedSelection namedSelection, double value);
        #endregion

        #region Status information
        /// <summary>
        /// Add information to the Status tab.
        /// </summary>
        /// <param name="message">A message to report to the user.</param>
        /// <param name="type">The type of message.</param>
        /// <param name="task">A delegate task to execute dyanmically. Use null if no delegate is to be invoked.</param>
        void ReportStatus(string message, StatusMessageType type, Task task = null);

        /// <summary>
        /// List of status tab information.
        /// </summary>
        ICollection<StatusInformationItem> StatusInformation { get; }

        /// <summary>
        /// Clear the status item collection.
        /// </summary>
        void ClearStatus();
        #endregion

        #region Licensing
        /// <summary>
        /// Check for the suplied license token
        /// </summary>
        /// <param name="name">The token name to look for</param>
        /// <returns>True if the token is found</returns>
        bool CheckLicense(string name);
        #endregion

        #region API access
        /// <summary>
        /// Register an API add-in with the application.
        /// </summary>
        /// <param name="addIn">the add-in object</param>
        /// <param name="assemblyPath">the file assemblyPath the add-in was loaded from</param>
        /// <param name="typeName">the fullname of the type that implements the add-in</param>
        /// <remarks>
        /// This method must be called during the add-in's Connect method
        /// </remarks>
        void RegisterAddIn(object addIn, string assemblyPath, string typeName);

        /// <summary>
        ///  Create an API tool 
        /// </summary>
        /// <param name="window">The window the tool should operate within</param>
        /// <param name="name">The tool name. Used to find UI assets for this tool</param>
        /// <param name="modes">Hints on when to show the tool's UI. Normally SectionMode.Standard</param>
        /// <param name="callback">The interaction callbacks</param>
        /// <param name="mouseHandler">Mouse pointer graphics handler</param>
        /// <param name="interactionHandler">Interaction callbacks</param>
        /// <param name="optionsXml">Options UI content</param>
        /// <param name="ribbonVersion">The UI version to render</param>
        IAddInTool CreateTool(IInteractionWindow window, string name, SectionMode[] modes, IAddInToolCallback callback, IMouseHandler mouseHandler, IClickInteractionHandler interactionHandler, string optionsXml, RibbonVersion ribbonVersion);
        /// <summary>
        /// Same as the overload above, plus the enableStride flag.
        /// </summary>
        IAddInTool CreateTool(IInteractionWindow window, string name, SectionMode[] modes, IAddInToolCallback callback, IMouseHandler mouseHandler, IClickInteractionHandler interactionHandler, string optionsXml, RibbonVersion ribbonVersion, bool enableStride);

        /// <summary>
        /// Set the current interaction tool in the window.
        /// </summary>
        /// <param name="window">The window to use the tool within. Null to operate in all windows.</param>
        /// <param name="tool">The tool instance to use.</param>
        void SetTool(IInteractionWindow window, IInteractionTool tool);

        /// <summary>
        /// Set the current interaction tool in the window using the specified <see cref="SetToolOperation"/> to finalize
        /// the current interaction tool.
        /// </summary>
        /// <param name="window">The window to use the tool within. Null to operate in all windows.</param>
        /// <param name="tool">The tool instance to use.</param>
        /// <param name="operation">The <see cref="SetToolOperation"/> to use to finalize the current interaction tool.</param>
        void SetTool(IInteractionWindow window, IInteractionTool tool, SetToolOperation operation);

        /// <summary>
        /// Get an API add-in's class instance
        /// </summary>
        /// <param name="typeName">the fullname of the type that implements the add-in</param>
        /// <returns>An instance of an add-in's API interface, or null if the add-in is not running</returns>
        object GetAddIn(string typeName);

        #endregion

        #region UI Control

        /// <summary>
        /// Creates a new custom window to host a user control embedded in OblaLio.
        /// </summary>
        /// <param name="command">A UI command to use for the creation of the custom command window. The
        /// <see cref="UICommand.Name"/> property is used as the command name for the window when running
        /// scripts. The <see cref="UICommand.Text"/> property is used as the title of the window in the
        /// user interface. The <see cref="UICommand.Image16"/> property is used as the image in the title
        /// bar of the window (and as the overflow button when autohidden). The <see cref="UICommand.MenuText"/>
        /// property is used as the menu text in the window menu where the command is added. The
        /// <see cref="UICommand.ToolTip"/> is not used.</param>
        /// <param name="control">The control to host in the window. Set the size of this control
        /// appropriately as it is not sized by the window it is hosted in. Typically, the control
        /// is a <see cref="System.Windows.Forms.UserControl"/> and it can host child <see cref="System.Windows.Forms.Control"/>s
        /// as needed.</param>
        /// <param name="handler">If you have custom behavior you wish to add to the window being shown,
        /// you can create an implementation of this interface, set of its properties, and pass it to
        /// this method.</param>
        /// <returns>The newly-added custom window. This window will also show up in any windows commands
        /// in the context menus (such as the 3 dot button on a docked window).</returns>
        ICustomWindow CreateCustomWindow(UICommand command, Control control, ICustomWindowHandler? handler = null);

        /// <summary>
        /// Gets all the windows that have been created for the application using <see cref="CreateCustomWindow"/>.
        /// </summary>
        ICollection<ICustomWindow> CustomWindows { get; }

        /// <summary>
        /// Gets the active custom window. The window returned depends on the <see cref="CustomWindowCommand.AutoSize">AutoSize</see>
        /// property of the window.
        /// </summary>
        /// <remarks>Only one window can be active at a time. If there is no active project window or the project
        /// window is in full-screen mode, this property will be null. If the window is active, but some other
        /// window is using more screen real estate (like a script editor with auto-hide state none), this
        /// property will be null.</remarks>
        ICustomWindow? ActiveCustomWindow { get; }

        /// <summary>
        /// Fires when the value of <see cref="ActiveCustomWindow"/> changes.
        /// </summary>
        event EventHandler<EventArgs> ActiveCustomWindowChanged;

        /// <summary>
        /// Creates a custom panel holding the supplied control.
        /// </summary>
        /// <param name="companionPanel">The panel the content is to appear as a companion of.</param>
        /// <param name="control">The UserControl to add as content.</param>
        /// <param name="command">A UICommand containing the command to add the content for.</param>
        /// <returns>An instance of <see cref="ICustomPanel"/> directly holding this content.</returns>
        ICustomPanel CreateCustomPanel(UICommand command, Control control, Panel companionPanel);
        /// <summary>
        /// Docks a new panel at a fixed edge. When size is null the host picks the size, and
        /// showTitleBar false hides the panel header.
        /// </summary>
        ICustomPanel CreateCustomPanel(UICommand command, Control control, DockLocation dockLocation, int? size = null, bool showTitleBar = true);
        /// <summary>
        /// Panels created through CreateCustomPanel.
        /// </summary>
        ICollection<ICustomPanel> CustomPanels { get; }
        /// <summary>
        /// Creates content for the specified panel.
        /// </summary>
        /// <param name="panel">An enumerated value specifying the panel location to add the content to.</param>
        /// <param name="control">The UserControl to add as content.</param>
        /// <returns>The panel content holding the control.</returns>
        IPanelContent CreatePanelContent(Panel panel, Control control);

        /// <summary>
        /// Adds the supplied control to the location specified by the panel parameter of the supplied command.
        /// </summary>
        /// <param name="command">A UICommand containing the command to add the content for.</param>
        /// <param name="content">The UserControl to add as content.</param>
        /// <param name="panel">An enumerated value specifying the panel location to add the content to.</param>
        void AddPanelContent(UICommand command, Control content, Panel panel);

        /// <summary>
        /// Shows or hides a parent panel.
        /// </summary>
        /// <remarks>Use this method to show or hide a parent panel.</remarks>
        /// <param name="panel">An enumerated value specifying the panel to affect.</param>
        /// <param name="show">If true, the panel is restored to visibility. If false, the panel is hidden.</param>
        /// <param name="activate">If true, the panel is shown and also made active, otherwise the panel
        /// is shown but the current active panel, if any, is still active.</param>
        void ShowPanel(Panel panel, bool show, bool activate);

        /// <summary>
        /// Specifies whether a given panel can be activated when shown.
        /// </summary>
        /// <param name="panel">An enumerated value specifying the panel to affect.</param>
        /// <param name="allowActivation">If false, indicates that the panel cannot be activated when shown.</param>
        void SetAllowPanelActivation(Panel panel, bool allowActivation);

        /// <summary>
        /// Gets whether a given panel can be activated when shown.
        /// </summary>
        /// <param name="panel">An enumerated value specifying the panel to interrogate.</param>
        /// <returns>False if the panel cannot be activated when shown.</returns>
        bool GetAllowPanelActivation(Panel panel);

        /// <summary>
        /// Gets a value of true if the specified tab is the active ribbon tab. Otherwise, gets a value of false.
        /// </summary>
        /// <param name="command">The command associated with the tab.</param>
        bool TabIsActive(UICommand command);
        #endregion

        #region Events
        /// <summary>
        /// Fires when the application is attempted to exit, but all exiting has not agreed.
        /// </summary>
        event CancelHandler<EventArgs> ApplicationExitProposed;

        /// <summary>
        /// Fires when the application is about to exit.
        /// </summary>
        event EventHandler<EventArgs> LegacyApplicationExitAgreed;

        /// <summary>
        /// Fires when the application is about to exit.
        /// </summary>
        event EventHandler<EventArgs> ApplicationExitAgreed;

        /// <summary>
        /// Fires before a document is closed.
        /// </summary>
        event CancelHandler<SubjectEventArgs<IDocument>> DocumentCloseProposed;

        /// <summary>
        /// Fires after a document is closed.
        /// </summary>
        event EventHandler<SubjectEventArgs<IDocument>> DocumentCloseAgreed;

        /// <summary>
        /// Fires before a window is closed.
        /// </summary>
        event CancelHandler<SubjectEventArgs<IInteractionWindow>> WindowCloseProposed;

        /// <summary>
        /// Fires after a window is closed.
        /// </summary>
        event EventHandler<SubjectEventArgs<IInteractionWindow>> WindowCloseAgreed;
        #endregion

        #region Customization
        /// <summary>
        /// Program name added to the start of the main application window title.
        /// </summary>
        string AppTitlePrefix { get; set; }

        /// <summary>
        /// Program name added to the end of the main application window title.
        /// </summary>
        string AppTitleSuffix { get; set; }

        /// <summary>
        /// List of custom properties.
        /// </summary>
        ICollection<ICustomProperty> CustomProperties { get; }

        /// <summary>
        /// List of standard property ids to not show.
        /// </summary>
        ICollection<string> SuppressedProperties { get; }

        /// <summary>
        /// List of custom option pages.
        /// </summary>
        /// <remarks>If you return a list, your custom options pages replace the default pages.
        /// To get the default list of pages, return null.</remarks>
        ICollection<ICustomOptionsPage> CustomOptionsPages { get; }

        /// <summary>
        /// List of custom file open handlers.
        /// </summary>
        /// <remarks>If you return a list, your custom handlers replace the default handlers.
        /// To get the default list of handlers, return null.</remarks>
        ICollection<ICustomFileOpenHandler> CustomFileOpenHandlers { get; }

        /// <summary>
        /// List of custom file save handlers.
        /// </summary>
        /// <remarks>If you return a list, your custom handlers replace the default handlers.
        /// To get the default list of handlers, return null.</remarks>
        ICollection<ICustomFileSaveHandler> CustomFileSaveHandlers { get; }

        /// <summary>
        /// List of custom sheet metal forms.
        /// </summary>
        /// <remarks>If you return a list, your custom sheet metal forms will be added to the button list.</remarks>
        IDictionary<UICommand, ICustomSheetMetalFormHandler> CustomSheetMetalForms { get; }
        
        /// <summary>
        /// List of custom sheet metal bend handlers.
        /// </summary>
        /// <remarks>If you return a list, your custom sheet metal bends will be added to the bend tools.</remarks>
        ICollection<ICustomSheetMetalBendHandler> CustomSheetMetalBendHandlers { get; }

        /// <summary>
        /// Barcode tool handlers supplied by add-ins, which the host can ask for barcode data and
        /// sizes.
        /// </summary>
        ICollection<ICustomBarcodeToolHandler> CustomBarcodeToolHandlers { get; }
        
        /// <summary>
        /// List of custom handlers for the move tool and packing.
        /// </summary>
        /// <remarks>If you return a list, your custom handlers will be have the GetOverrideTranformations callback
        /// called back.</remarks>
        ICollection<ICustomMoveToolHandler> CustomMoveToolHandlers { get; }

        /// <summary>
        /// List of custom selection handlers.
        /// </summary>
        /// <remarks>If you return a list, your custom handlers will be called back to override selection
        /// with the replacement paths.</remarks>
        ICollection<ICustomSelectionHandler> CustomSelectionHandlers { get; }

        /// <summary>
        /// Filters for native commands.
        /// </summary>
        /// <remarks>If you register a filter for a command, it will be called back when the command runs to allow
        /// object replacement.</remarks>
        IMultiValueDictionary<NativeCommand, ICommandFilter> CommandFilters { get; }

        /// <summary>
        /// Refreshes an <c>IImplicitCustomObject</c> when its position in space or transformation
        /// </summary>
        /// <remarks>
        /// Required when the position or transformation of an implicit custom object that is in the detail tree is changed.
        /// Updates the display position of the implicit custom object and any dependent geometry.
        /// </remarks>
        /// <param name="implicitCustomObject">The implicit custom object to be refreshed.</param>
        void RefreshLightweightObjectTransform(IImplicitCustomObject implicitCustomObject);

        /// <summary>
        /// Undo back by a number of steps.
        /// </summary>
        /// <param name="nSteps">Number of steps to undo back by.</param>
        void Undo(int nSteps);

        /// <summary>
        /// Redo by a number of steps.
        /// </summary>
        /// <param name="nSteps">Number of steps to redo.</param>
        void Redo(int nSteps);

        /// <summary>
        /// Query the create layout flag
        /// </summary>
        /// <param name="drawingWindow">Either a window or sheet type</param>
        /// <returns>True if a layout will be inserted in scdoc files</returns>
        bool GetCreateLayout(bool drawingWindow);

        /// <summary>
        /// Set the create layout flag
        /// </summary>
        /// <param name="drawingWindow">Either a window or sheet type</param>
        /// <param name="value">True to set a layout to be inserted in scdoc files</param>
        void SetCreateLayout(bool drawingWindow, bool value);

        /// <summary>
        /// Adds the path to the application's recent files list.
        /// </summary>
        void AddRecentFile(string path);

        /// <summary>
        /// Opens the Options dialog on the page tied to this command.
        /// </summary>
        void ShowOptionsPage(UICommand command);

        /// <summary>
        /// Externalizes the parts in a given part list recursively into another document.
        /// </summary>
        /// <param name="doc"> The document to externalize into</param>
        /// <param name="parts"> A list of parts to externalize, usually all the parts in a document </param>
        /// <param name="directory"> A existing directory to save these parts into </param>
        ICollection<KeyValuePair<IPart, IPart>> ExternalizeParts(IDocument doc, ICollection<IPart> parts, string directory);

        /// <summary>
        /// Query API journal validation
        /// </summary>
        /// <param name="newValue">If a non null value is supplied, set the label name. Otherwise, ignored</param>
        void UpdateJournalValidationFromApi(string? newValue);

        /// <summary>
        /// Exports a copy of the document to the passed in path as a scdocx file
        /// </summary>
        /// <param name="doc">The document to export</param>
        /// <param name="path">The path (including filename) to export to</param>
        void SaveDocumentAsSnapshotFromAPI(IDocument doc, string path);

        /// <summary>
        /// Attempts to retrieve an English invariant version of the passed in string
        /// </summary>
        /// <param name="str">The string that needs to be made invariant</param>
        /// <param name="invariantStr">out value of invariant string</param>
        bool TryGetInvariantString(string str, out string invariantStr);

        /// <summary>
        /// The override open filter string
        /// </summary>
        string OverrideOpenFilterString { get; set; }

        /// <summary>
        /// The override open filter index
        /// </summary>
        int OverrideOpenFilterIndex { get; set; }
        #endregion
    }
}
