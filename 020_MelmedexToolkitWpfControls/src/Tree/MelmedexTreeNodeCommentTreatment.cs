namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// How a tree node shows its comment.
    /// Has the same members and order as OptionTreeNodeCommentTreatment, which the views cast to this type.
    /// </summary>
    public enum MelmedexTreeNodeCommentTreatment
    {
        Default,
        CreatingCommentStarted,
        Comment
    }
}
