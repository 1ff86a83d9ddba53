using System.Runtime.Serialization;

namespace OblaLio
{
  /// <summary>
  /// The <see cref="EnclosureType"/> enumeration defines the shape of an enclosure body.
  /// </summary>
  public enum EnclosureType
  {
    /// <summary>
    ///Enclosure body is a boundary box around contributing bodies.
    /// </summary>
    [EnumMember(Value = "Box")]
    Box = 0,
    /// <summary>
    /// Enclosure body is a cylinder that encompasses the contributing bodies.
    /// </summary>
    [EnumMember(Value = "Cylinder")]
    Cylinder = 1,
    /// <summary>
    /// Enclosure body is a bounding sphere around contributing bodies.
    /// </summary>
    [EnumMember(Value = "Sphere")]
    Sphere = 2,
    /// <summary>
    ///Enclosure body is the same shape as the contributing body.
    /// </summary>
    [EnumMember(Value = "CustomShape")]
    CustomShape = 3,
    // Other names the enclosure tool uses for the same shapes. ClearCAD is the custom shape
    // entry in the tool's combo.
    BoxEnclosure = Box,
    CylinderEnclosure = Cylinder,
    SphereEnclosure = Sphere,
    CustomShapeEnclosure = CustomShape,
    ClearCAD = CustomShape
  }
}
