using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio {

  /// <summary>
  /// This class handles rendering of selected mesh points
  /// </summary>
  public partial class MeshPointSelectedGraphics : OblaLio.UserInterface.ISelectedGraphics {
    private Dictionary<IEvaluation, SelectionType> meshPoints;
    private Dictionary<IMeshPoint, MeshPointDisplay> displays = new Dictionary<IMeshPoint, MeshPointDisplay>(new HashObject.IdentityEqualityComparer<IMeshPoint>());

    /// <summary>
    /// Keeps the selected evaluations with their selection types; Draw picks the mesh points among them.
    /// </summary>
    public MeshPointSelectedGraphics(Dictionary<IEvaluation, SelectionType> evals) {
      meshPoints = evals;
    }

    /// <summary>
    /// Mesh point rendering does not currently need to be updated.
    /// </summary>
    public bool NeedUpdate {
      get { return false; }
      set { }
    }

    /// <summary>
    /// Draws all mesh points that are neither hidden nor preselected
    /// </summary>
    public void Draw(GraphicsScene scene, Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection) {
      foreach (KeyValuePair<IEvaluation, SelectionType> pair in meshPoints) {
        IEvaluation eval = pair.Key;
        ITransformOcc occ = eval as ITransformOcc;
        IMeshPoint mp = eval as IMeshPoint;
        // The preselected mesh point is skipped here, and so is anything that is not a mesh point.
        if (mp != null && !ReferenceEquals(preselection, mp)) {
          if (((SelectionType)pair.Value & SelectionType.SkipDraw) == 0) {
            // Occurrences are drawn in the frame of their master, and anything else uses no
            // transform.
            Matrix matrix = (occ == null) ? Matrix.Identity : occ.TransformFromMaster;
            MeshPointDisplay display;
            // A missing display is passed on as null, and DrawMeshPoint has to cope with that.
            displays.TryGetValue(mp, out display);
            scene.DrawMeshPoint(mp, display, matrix, new SelectionStyle(pair.Value));
          }
        }
      }
    }

    #region IDisposable Members

    public void Dispose() {
      // Guarded by meshPoints so that a second Dispose does nothing.
      if (meshPoints != null) {
        meshPoints = null;
        foreach (KeyValuePair<IMeshPoint, MeshPointDisplay> pair in displays) {
          // Displays of persistent mesh points are not disposed here. Only the dictionary entries
          // are dropped.
          if (!(pair.Key is IPersistentMeshPoint)) {
            pair.Value.Dispose();
          }
        }
        displays.Clear();
      }
    }

    #endregion
  }

  public class MeshSelectedGraphicsHelper : IBuildSelectedGraphics {
    public ISelectedGraphics BuildGraphics(Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection, GraphicsScene scene) {
      return new MeshPointSelectedGraphics(evals);
    }
  }
}
