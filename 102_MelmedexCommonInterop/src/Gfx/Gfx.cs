/*
 * Declares graphics enumerations, where some use distinct power-of-two values so members combine
 * as bit flags and others are plain sequential codes.
 */
namespace Melmedex.Common.Interop.Gfx
{
  using Melmedex.Common.Interop;

  #region - Enumeration Gfx.AnnotationPreference -
  /// <summary>
  /// Each member is a single distinct bit, so values can be OR-ed together; no member uses 0x100 or
  /// 0x200.
  /// </summary>
  public enum AnnotationPreference
  {
    eAllAnnot = 1,
    eCustomAnnot = 2,
    eAllAnnotLabel = 4,
    ePointMassAnnot = 8,
    eSpringAnnot = 0x10,
    eBeamConnection = 0x20,
    eBearing = 0x40,
    eCrackAnnot = 0x80,
    eBodyAnnot = 0x400,
    eArrowForceAnnot = 0x800,
    eCoordProgCtrl = 0x1000,
    eCoordAlwaysShow = 0x2000,
    eCoordNeverShow = 0x4000,
    eAdvancedNodeAnnots = 0x8000,
    eAdvancedNodeNumbers = 0x10000,
    eAdvancedShowElements = 0x20000,
    eAdvancedElementNumbers = 0x40000,
  }
  #endregion


  #region - Enumeration Gfx.CompareImageOptions -
  public enum CompareImageOptions
  {
    eCompImgNoClip = 0,
    eCompImgOnInitialFile = 1,
    eCompImgOnNewFile = 2,
  }
  #endregion


  #region - Enumeration Gfx.CoordSysHitPointMode -
  /// <summary>
  /// eNotSet is zero, so it is the default value of this enum.
  /// </summary>
  public enum CoordSysHitPointMode
  {
    eNotSet = 0,
    eHitDetectFail = 1,
    eNormalOutOfRange = 2,
    eSuccess = 3,
  }
  #endregion


  #region - Enumeration Gfx.EdgeColoringType -
  /// <summary>
  /// Except the zero NA value, members are single bits, so combining them works: 2 and 4 give 6.
  /// </summary>
  public enum EdgeColoringType
  {
    eEdgeConnColoringNA = 0,
    eEdgeConnColoringBodyColor = 1,
    eEdgeConnColoringByElementConnection = 2,
    eEdgeConnColoringSingleColor = 4,
    eEdgeConnColoringByBodyConnection = 8,
  }
  #endregion


  #region - Enumeration Gfx.EntityPickMode -
  /// <summary>
  /// epPickOff is zero and the other members are single bits from 1 to 16, so one value can hold
  /// several.
  /// </summary>
  public enum EntityPickMode
  {
    epPickOff = 0,
    epPickOn = 1,
    epPickNext = 2,
    epPickVector = 4,
    epPickAxis = 8,
    epPickProbe = 16,
  }
  #endregion


  #region - Enumeration Gfx.GraphicsNotifyCode -
  public enum GraphicsNotifyCode
  {
    eDeleteSlicePlane = 1,
    eUpdateComposite = 2,
  }
  #endregion


  #region - Enumeration Gfx.GraphicsShowVerticesType -
  public enum GraphicsShowVerticesType
  {
    eShowVertices = 0,
    eShowCloseVertices = 1,
  }
  #endregion

}
