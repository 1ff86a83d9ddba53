namespace OblaLio.UserInterface
{
  /// <summary>
  /// Manages static settings relating to the pickbox in a thread safe way.
  /// </summary>
  public class PickboxSettingsManager
  {
    private PickboxFaceSelectionMethod faceSelectionMethod;
    /// <summary>
    /// Rectangle is the starting mode; the face selection method starts at the enum default.
    /// </summary>
    private PickboxSelectionMode mode = PickboxSelectionMode.Rectangle;

    private PickboxSettingsManager()
    {
    }

    /// <summary>
    /// Gets the instance of the PickboxSettingsManager.
    /// </summary>
    public static PickboxSettingsManager Instance => Singleton<PickboxSettingsManager>.Instance;

    /// <summary>
    /// Gets or sets the mode.
    /// </summary>
    /// <value>
    /// The mode.
    /// </value>
    public PickboxSelectionMode Mode
    {
      get => this.mode;
      set => this.mode = value;
    }

    /// <summary>
    /// Gets or sets the face selection method.
    /// </summary>
    /// <value>
    /// The face selection method.
    /// </value>
    public PickboxFaceSelectionMethod FaceSelectionMethod
    {
      get => this.faceSelectionMethod;
      set => this.faceSelectionMethod = value;
    }

    /// <summary>
    /// The radius from a mouse click to select for paint operations, in screen pixels.
    /// </summary>
    public int PaintRadius => (int) (UserSettings.Default.MeshPaintSelectionRadius * ApplicationHelper.Instance.DpiScale + 0.5);
  }
}
