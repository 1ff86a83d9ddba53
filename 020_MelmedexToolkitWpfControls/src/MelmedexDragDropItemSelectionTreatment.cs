namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// How a drag-drop item shows that it is selected.
    /// Has the same members and order as OptionDragDropItemSelectionTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexDragDropItemSelectionTreatment
    {
        None,
        Text,
        Tree
    }
}
