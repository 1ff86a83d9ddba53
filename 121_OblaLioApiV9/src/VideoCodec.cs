using System;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Represents information about an available video format.
  /// </summary>
  [Serializable]
  public struct VideoCodec
  {
    /// <summary>
    /// Gets the internal reference to the codec.
    /// </summary>
    public int Codec { get; internal set; }

    /// <summary>
    /// The name of the video format.
    /// </summary>
    public string Name { get; internal set; }

    /// <summary>
    /// The text description of the video format.
    /// </summary>
    public string Description { get; internal set; }
  }
}
