namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// How a tree node shows its note.
    /// Has the same members and order as OptionTreeNodeNoteTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexTreeNodeNoteTreatment
    {
        Default,
        CreatingNoteStarted,
        Note
    }
}
