namespace OblaLio
{
  /// <summary>
  /// How a block or annotation attaches to the geometry or plane it is placed on. The values are
  /// ordered: each one keeps what the ones before it do (the tools compare with &gt;).
  /// </summary>
  public enum AttachmentMethod
  {
    None,
    AttachToPlane,
    AttachToPlaneOrientToPlane,
    AttachToPlaneOrientToPlaneAndMaintainYUp,
    OriginOnly,
    PerpendicularManualFlip,
    PerpendicularAutomaticFlip,
    Snap,
    Free = None,
    AllowAttachToGeometry = AttachToPlane,
    OrientPlacementNormalToGeometry = AttachToPlaneOrientToPlane,
    MaintainUpwardOrientation = AttachToPlaneOrientToPlaneAndMaintainYUp,
  }
}
