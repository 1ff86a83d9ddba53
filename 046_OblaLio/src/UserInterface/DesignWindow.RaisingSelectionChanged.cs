namespace OblaLio.UserInterface
{
  public partial class DesignWindow : GraphicsWindow
  {
    /// <summary>
    /// True while the window raises its SelectionChanged event, so that work started from a
    /// handler of the event can tell it runs inside it.
    /// </summary>
    public bool RaisingSelectionChanged { get; private set; }

    public override void OnSelectionChanged(SelectionEventArgs e)
    {
      bool wasRaising = RaisingSelectionChanged;
      RaisingSelectionChanged = true;
      try
      {
        base.OnSelectionChanged(e);
      }
      finally
      {
        RaisingSelectionChanged = wasRaising;
      }
    }
  }
}
