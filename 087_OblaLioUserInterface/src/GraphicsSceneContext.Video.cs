namespace OblaLio.UserInterface
{
  // Video playback of reference images. The DirectShow playback (048) is not built here, so no
  // video plays: no file can be played and no reference image is ever playing or paused.
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Whether the video file can be played. Without DirectShow playback none can.
    /// </summary>
    public static bool CanPlay(string videoPath)
    {
      return false;
    }

    /// <summary>
    /// Starts the reference image's video in the window; loop plays it again when it ends.
    /// Without DirectShow playback nothing starts.
    /// </summary>
    public static void Play(IRefImage refImage, IHostWindow window, bool loop)
    {
    }

    /// <summary>
    /// Pauses the reference image's video. Nothing plays, so nothing pauses.
    /// </summary>
    public static void Pause(IRefImage refImage)
    {
    }

    /// <summary>
    /// Stops the reference image's video. Nothing plays, so nothing stops.
    /// </summary>
    public static void Stop(IRefImage refImage)
    {
    }

    /// <summary>
    /// Whether the reference image's video is playing.
    /// </summary>
    public static bool IsPlaying(IRefImage refImage)
    {
      return false;
    }

    /// <summary>
    /// Whether the reference image's video is paused.
    /// </summary>
    public static bool IsPaused(IRefImage refImage)
    {
      return false;
    }
  }
}
