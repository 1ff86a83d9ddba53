using OblaLio.Geometry;
using OblaLio.Collections;

using System.Collections.Generic;
using System.Collections;

namespace OblaLio.Drawing {
  /// <summary>
  /// Defines the state of the orientation of the view.
  /// </summary>
  internal class OrientationState: IOrientationState {
    /// <summary>
    /// orientation is the working result; backupOrientation is returned whenever evaluation fails.
    /// </summary>
    Matrix                               orientation;
    Matrix                               backupOrientation;
    Direction                            prevFrom;
    Direction                            prevTo;
    OrientationChange                    prevOrientType         = OrientationChange.Unknown;
    int                                  pairCount;
    bool                                 badFound;
    IList<IOrientationViewRelationship>  relationships;
    IEvalContext                         context;

    public OrientationState(IList<IOrientationViewRelationship> relationships, IEvalContext context, Matrix startOrientation) {
      SetRelationships(relationships, context, startOrientation);
    }

    public void SetRelationships(IList<IOrientationViewRelationship> relationships, IEvalContext context, Matrix startOrientation) {
      this.relationships    = relationships;
      this.backupOrientation = startOrientation;
      this.context          = context;
    }

    /// <summary>
    /// Restores the start orientation and drops a half-collected pair, leaving badFound as it is.
    /// </summary>
    public void Reset() {
      orientation =  backupOrientation;
      pairCount =  0;
    }

    void AddPair(Direction fromDir, Direction toDir, OrientationChange orientType) {
      if (badFound) {
        return;
      }
      // The first pair of a group is only stored; the rotation is built once the second pair
      // arrives.
      if (pairCount == 0) {
        prevFrom = fromDir;
        prevTo = toDir;
        prevOrientType = orientType;
        pairCount++;
      } else if (pairCount == 1) {
        // Error if this is a different type of pair than the prev pair
        if (prevOrientType != orientType) {
          badFound = true;
          return;
        }

        // The cross products give each frame's normal; parallel directions give zero, so the
        // second pair is dropped and the first stays waiting for a better one.
        Vector cp1 = Vector.Cross(prevFrom, fromDir);
        Vector cp2 = Vector.Cross(prevTo, toDir);
        // Align can't align if pairs are parallel to each other, so skip pair if so.
        if (cp1 == Vector.Zero || cp2 == Vector.Zero) {
          return;
        }
        Matrix orient1 = Matrix.CreateRotation(cp1.Direction, prevFrom);
        Matrix orient2 = Matrix.CreateRotation(cp2.Direction, prevTo);

        // Maps the "from" frame onto the "to" frame: undo the from basis, then apply the to basis.
        Matrix change = orient2 * orient1.Inverse;
        if (orientType == OrientationChange.Absolute) {
          orientation = change;
        } else {
          orientation = change * orientation;
        }
        // The group is consumed and the next pair starts a new group.
        this.pairCount = 0;
        orientType = OrientationChange.Unknown;
      } else {
        badFound = true;
      }
    }

    /// <summary>
    /// Checks to see if the orientation is valid based on relationships.
    /// </summary>
    public bool WindUp() {
      // Ending with a pending pair counts as bad here, so only complete groups leave a good
      // result.
      if (!badFound) {
        badFound = pairCount != 0;
      }
      return badFound;
    }

    /// <summary>
    /// Retrieves the current status of the orientation.
    /// </summary>
    public Matrix GetResult() {
      if (badFound) {
        return backupOrientation;
      } else {
        return orientation;
      }
    }

    public bool ErrorFound {
      get {
        return badFound;
      }
    }

    /// <summary>
    /// Starts from identity, not the start orientation, so the first absolute or relative group
    /// applies to identity; any invalid relationship or mismatched pair stops the scan and the
    /// backup is returned.
    /// </summary>
    public Matrix Compute() {
      orientation = Matrix.Identity;
      badFound    = false;
      foreach (IOrientationViewRelationship iovr in relationships) {
        if (badFound = !iovr.IsValid(context)) {
          break;
        }
        foreach (DirectionPair dp in iovr.GetDirectionPairs(context)) {
          AddPair(dp.FromDir, dp.ToDir, dp.OrientationType);
          if (badFound) {
            break;
          }
        }
        if (badFound) {
          break;
        }
      }

      return GetResult();
    }
  }
}
