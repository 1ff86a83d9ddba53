// Stand-in for the enumerations of DevComponents.AdvTree (tree control of the ribbon suite, no registry serves it)
// that the program names.
namespace DevComponents.AdvTree
{
    public enum eTreeAction
    {
        Code,
        Mouse,
        Keyboard,
        KeyDown
    }

    public enum eNodeExpandVisibility
    {
        Auto,
        Visible,
        Hidden
    }

    public enum eMultiSelectRule
    {
        SameParent,
        AnyNode
    }
}
