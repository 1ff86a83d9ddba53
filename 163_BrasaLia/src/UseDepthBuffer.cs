namespace BrasaLia
{
  /// <summary>
  /// An enum controlling when to use the depth buffer.
  /// </summary>
  public enum UseDepthBuffer
  {
    /// <summary>
    /// Only the primary render pass will use the depth buffer.
    /// </summary>
    None,

    /// <summary>
    /// Only the primary and selction render passes will use the depth buffer.
    /// </summary>
    Primary,

    /// <summary>
    /// Every render pass will use the depth buffer.
    /// </summary>
    Secondary,

    /// <summary>
    /// All render passes will use depth buffer.  Prior to rendering, the depth 
    /// buffer will be copied to a texture and set per pass as extradata 
    /// "DepthMap" for use with the new effect shaders.
    /// </summary>
    Temporary
  }
}
