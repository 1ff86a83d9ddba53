// Stand-in for DevComponents.DotNetBar.RibbonLocalization (ribbon suite, no registry serves it): the texts the ribbon
// shows for its quick access toolbar and its customize dialog.
namespace DevComponents.DotNetBar
{
    public class RibbonLocalization
    {
        public string QatCustomizeText { get; set; } = "Customize Quick Access Toolbar...";

        public string QatDialogCaption { get; set; } = "Customize Quick Access Toolbar";

        public string QatDialogAddButton { get; set; } = "&Add >>";

        public string QatDialogRemoveButton { get; set; } = "&Remove";

        public string QatDialogCategoriesLabel { get; set; } = "&Choose commands from:";

        public string QatDialogPlacementCheckbox { get; set; } = "&Place Quick Access Toolbar below the Ribbon";
    }
}
