using System;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// The <see cref="VideoCodec"/> type specifies a codec usable by the application
  /// with <see cref="Application.StartVideo"/>.
  /// </summary>
  [System.SerializableAttribute()]
  [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute(@"Microsoft.Usage", @"CA2222:DoNotDecreaseInheritedMemberVisibility", Justification=@"Backwards source code compatible")]
  public struct VideoCodec
  {
    /// <summary>
    /// Gets the fourcc identifier for this codec.
    /// </summary>      
    public int Codec { get; internal set; }

    /// <summary>
    /// Gets the display name for this codec.
    /// </summary>      
    public string Name { get; internal set; }

    /// <summary>
    /// Gets the description (if any) for this codec.
    /// </summary>      
    public string Description { get; internal set; }
  }
}
