namespace OblaLio.Api.V17.Scripting.Selection {
  /// <summary>Provides access to the RayFire Command.</summary>
  public static class RayFire {
    /// <summary>Simulates sending a ray, of the Hit Radius + Pixel Size in the current camera, from the point in the direction.</summary>
    /// <param name="point">The point from which to send the ray.</param>
    /// <param name="direction">The direction in which to send the ray.</param>
    /// <returns>The collection of objects the ray hit.</returns>
    public static System.Collections.Generic.ICollection<IDocObject> Fire(OblaLio.Api.V17.Geometry.Point point, OblaLio.Api.V17.Geometry.Direction direction) {
      // The pixel size and hit radius come from the cursor ray of the active view, so this
      // overload needs an open host window.
      var camera = ((OblaLio.UserInterface.IHostWindow)OblaLio.UserInterface.InteractionWindow.ActiveWindow).ActiveView.CursorRay;
      return Fire(point, direction, camera.PixelSize, camera.HitRadius);
    }
    /// <summary>Simulates sending a ray from the point in the direction.</summary>
    /// <param name="point">The point from which to send the ray.</param>
    /// <param name="direction">The direction in which to send the ray.</param>
    /// <param name="pixelSize">The size of the ray.</param>
    /// <param name="hitRadius">The radius of the ray.</param>
    /// <returns>The collection of objects the ray hit.</returns>
    public static System.Collections.Generic.ICollection<IDocObject> Fire(OblaLio.Api.V17.Geometry.Point point, OblaLio.Api.V17.Geometry.Direction direction, double pixelSize, double hitRadius) {
      var evals = OblaLio.Commands.Scripting.RayFireHelper.RayFire(OblaLio.Api.V17.Geometry.Point.Unwrap("point", point), OblaLio.Api.V17.Geometry.Direction.Unwrap("dir", direction), pixelSize, hitRadius);
      var docObjects = new System.Collections.Generic.List<IDocObject>();
      foreach (var eval in evals) {
        if (eval is OblaLio.MeshPoint meshPoint) {
          // Mesh face and vertex points are wrapped as mesh regions, while any other mesh point
          // code is wrapped as mesh topology.
          if (meshPoint.Code== OblaLio.MeshPointCode.MeshFace ||
              meshPoint.Code == OblaLio.MeshPointCode.MeshVertex) {
            docObjects.Add(DesignMeshRegionGeneral.Wrap(meshPoint));
          } else {
            docObjects.Add(DesignMeshTopologyGeneral.Wrap(meshPoint));
          }
        }
        else {
          // Hits that are not mesh points are wrapped as general document objects, in the order
          // the ray returned them.
          docObjects.Add(DocObjectGeneral.Wrap(eval));
        }
      }
      return docObjects;
    }
  }
}
