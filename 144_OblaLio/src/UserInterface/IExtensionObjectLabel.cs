namespace OblaLio.UserInterface
{
    /// <summary>
    /// An object that names itself (an extension's object): the label NameHelper shows for one of
    /// them and the plural it shows for several.
    /// </summary>
    public interface IExtensionObjectLabel
    {
        /// <summary>
        /// False when the object has no label of its own; the caller then names it by its type.
        /// </summary>
        bool TryGetLabel(out string label, out string labelPlural);
    }
}
