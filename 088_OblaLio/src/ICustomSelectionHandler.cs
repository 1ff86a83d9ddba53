using System.Collections.Generic;


namespace OblaLio
{
    public delegate void RadialMenuSelectionEventHandler(object sender, RadialMenuSelectionEventArgs e);

    /// <summary>
    /// Lets a plug-in replace the selection results and menu layout for the objects it handles.
    /// </summary>
    public interface ICustomSelectionHandler
    {
        /// <summary>
        /// This function is used to check if current handler will be used to customize selection menu
        /// </summary>
        /// <param name="eval">Evaluation object used to check if toolbar will be customized with this handler</param>
        /// <returns>if returns true handler will be used otherwise it will bypass the custom handler</returns>
        bool HandlesType(IEvaluation eval);

        /// <summary>
        /// If this component is the ToolbarLayout then the SelectionResult will be customized with this handle as a parameter
        /// Editing the list of SelectionResult in this function will customize the radial menu and the windows context menu for selected object
        /// Moreover the list of SelectionResult customized here will be used by SelectionService to populate the MenuStrip for Selection in the Application's menu toolbar
        /// The status bat selection service will use the new customized SelectionResult also
        /// </summary>
        /// <param name="selectedObject">selected object used to create selection results</param>
        /// <returns>customized collection of SelectionResultInternal</returns>
        ICollection<SelectionResultInternal> CreateSelectionResults(IEvaluation selectedObject);

        /// <summary>
        /// This function is to implement custom toolbar layout
        /// For selection result items use SelectionResultInternal.selectionItem
        /// if toolbar layout is need to be displayed in the Toolbar of window create a component tree and set ribbonVersion to RibbonVersion.Latest,
        /// otherwise create this node with Radial Menu Layout
        /// </summary>
        /// <param name="selectedObjects">selected objects used to create selection results</param>
        /// <param name="ribbonVersion">parameter to be configured</param>
        string GetToolbarLayout(ICollection<IEvaluation> selectedObjects, out RibbonVersion ribbonVersion);
        /// <summary>
        /// When this returns true, selecting the evaluated object is expected to activate a tool.
        /// </summary>
        bool ActivateToolOnSelection(IEvaluation eval);
        UserInterface.IAddInTool GetToolOnFullEdit(IEvaluation eval);
    }

    public enum RibbonVersion
    {
        V14,
        V15,
        V16,
        V17,
        V18,
        V19,
        V20,
        V21,
        V22,
        V23,
        /// <summary>
        /// Latest is an alias with the same value as V23, so switches cannot have cases for both.
        /// </summary>
        Latest = V23,
        // The add-in ribbons' minor releases, each its own value after V23 in release order (an add-in tool
        // maps each to the API version of its options XML).
        v191 = V23 + 1,
        v192,
        v193,
        v194,
        v195,
        v201,
        v211,
        v212,
        v221,
        v231
    }
}
