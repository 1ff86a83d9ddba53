using System.Drawing;
using DxWrapper.Direct3D;

namespace BrasaLia
{
  /// <summary>
  /// A struct to hold the information for a light source.
  /// </summary>
  public struct LightInfo
  {
    /// <summary>
    /// Color of the ambient light.
    /// </summary>
    public Color Ambient;

    /// <summary>
    /// Color of the diffuse light.
    /// </summary>
    public Color Diffuse;

    /// <summary>
    /// Color of the specular light.
    /// </summary>
    public Color Specular;

    /// <summary>
    /// Direction of the Light.
    /// </summary>
    public DxWrapper.Vector3 Direction;
  }
}
