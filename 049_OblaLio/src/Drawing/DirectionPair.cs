/*
 * Holds one from/to direction pair and the kind of orientation change it belongs to, as a mutable
 * value with get/set properties and a constructor that sets all three.
 */
using OblaLio.Serialization;
using OblaLio.Geometry;


namespace OblaLio.Drawing {
  /// <summary>
  /// As a struct, each assignment copies all three fields, so setting a property on one copy leaves
  /// other copies unchanged.
  /// </summary>
  public struct DirectionPair {
    Direction fromDir;
    Direction toDir;
    OrientationChange orientationType;
    public Direction FromDir {
      get {
        return fromDir;
      }
      set {
        fromDir = value;
      }
    }
    public Direction ToDir {
      get {
        return toDir;
      }
      set {
        toDir = value;
      }
    }
    public OrientationChange OrientationType {
      get {
        return orientationType;
      }
      set {
        orientationType = value;
      }
    }
    public DirectionPair(Direction fromDir, Direction toDir, OrientationChange orientationType) {
      this.fromDir = fromDir;
      this.toDir = toDir;
      this.orientationType = orientationType;
    }
  }
}
