namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents the method that will handle the selection event of an IInteractionWindow.
    /// Called once the selection has taken place.
    /// </summary>
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    /// <summary>
    /// Raised when the list of preselection hits under the cursor changes.
    /// </summary>
    public delegate void OnPreselectionHitListChangedEventHandler(object sender, PreselectionHitListEventArgs e);

    /// <summary>
    /// Represents the method that will handle the before selection event of an IInteractionWindow.
    /// Called before the item is selected in case you want to cancel the event.
    /// </summary>
    public delegate void SelectionChangingEventHandler(object sender, SelectionChangingEventArgs e);
}
