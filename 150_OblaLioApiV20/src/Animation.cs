namespace OblaLio.Api.V20
{
  /// <summary>
  /// Animates the application (as V19's Animation), with the form V20's scripting calls.
  /// </summary>
  public static class Animation
  {
    private static AnimationStatic Static
    {
      get { return AnimationStatic.Instance; }
    }

    /// <summary>
    /// Animates the application using this <see cref="Animator"/>, showing progress on the status bar.
    /// This asynchronously invokes <see cref="UserInterface.Animation.Start"/>.
    /// </summary>
    /// <param name="message">
    /// The message to display while running. This is typically the command name.
    /// </param>
    /// <param name="animator">
    /// The animator to drive animation.
    /// </param>
    public static void Start(string message, Animator animator)
    {
      Static.Start(message, animator, true);
    }
  }
}
