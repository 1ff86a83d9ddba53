namespace OblaLio.UserInterface
{
    /// <summary>
    /// An extension object that tells select-all how it is widened (SelectAllHelper).
    /// </summary>
    public interface IExtensionObjectSelection
    {
        ExtensionSelectAllBehavior SelectAllBehavior { get; }

        bool IsSibling(IEvaluation other);
    }
}
