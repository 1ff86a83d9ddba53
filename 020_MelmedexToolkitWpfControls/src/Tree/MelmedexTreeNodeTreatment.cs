namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// The look of a tree node.
    /// Has the same members and order as OptionTreeNodeTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexTreeNodeTreatment
    {
        Default,
        Predominant,
        Strong,
        Italicized,
        Bold
    }
}
