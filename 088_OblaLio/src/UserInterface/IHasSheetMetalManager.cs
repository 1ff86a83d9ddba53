namespace OblaLio.UserInterface
{
    /// <summary>
    /// Implementing this for an IPersistedScriptObject indicates that it has child objects that can contain
    /// larger data models (IScriptObject) that Pelridor should be able to persist: sheet metal bend profiles for instance.
    /// </summary>
    public interface IHasSheetMetalManager
    {
        /// <summary>
        /// Gives access to the sheet metal manager holding data such as bend profiles.
        /// </summary>
        SheetMetalManager SheetMetalManager { get; }
    }
}
