using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Tries the colour on the objects in the window (a null colour takes their previews away). With
    /// update the window shows the preview at once (and hides the selection while it is shown);
    /// without it only the preview tables change, for the next redraw.
    /// </summary>
    public static void SetColorPreview(ICollection<IEvaluation> evals, IHostWindow window, Color? color, bool useColorAlpha, FaceColorTarget faceTarget, EdgeColorTarget edgeTarget, bool update)
    {
      if (window == null)
        return;
      if (update)
        window.SetColorPreview(evals, color, useColorAlpha, faceTarget, edgeTarget);
      else
        new ColorPreviewHelper(color, null, useColorAlpha, faceTarget, edgeTarget).SetColorPreview(evals, false);
    }

    /// <summary>
    /// Tries the opacity (an alpha of 0 to 255) on the objects in the window.
    /// </summary>
    public static void SetOpacityPreview(ICollection<IEvaluation> evals, IHostWindow window, int alpha)
    {
      if (window == null)
        return;
      window.SetOpacityPreview(evals, alpha);
    }

    /// <summary>
    /// Shows the selected faces, and every face of the selected bodies, in their body's colour, as
    /// removing their face colour overrides would: a face's preview colour of zero is drawn in the
    /// body's colour. ClearColorPreview takes the preview away.
    /// </summary>
    public static void PreviewRemoveFaceColorOverride(ICollection<IEvaluation> selection)
    {
      if (selection == null)
        return;
      if (AppearanceHelper.BodyToFaceColorPreview == null)
        AppearanceHelper.BodyToFaceColorPreview = new Dictionary<IEvaluation, PerfaceColorPreview>();
      AppearanceHelper.TryColorPreview = true;
      AppearanceHelper.IsColorPreviewActive = true;
      foreach (IEvaluation eval in selection)
      {
        if (eval == null || eval.IsDeleted)
          continue;
        INominalFace face = eval as INominalFace;
        if (face != null)
        {
          PreviewFaceInBodyColor(Occurrence.GetMaster(face));
          continue;
        }
        INominalBody body = eval as INominalBody;
        if (body != null)
        {
          foreach (INominalFace bodyFace in Occurrence.GetMaster(body).Faces)
            PreviewFaceInBodyColor(bodyFace);
        }
      }
      foreach (var hostWindow in hostWindows.Keys)
        hostWindow.UpdateScenes(UpdateSceneType.RedrawAll, true, true);
    }

    private static void PreviewFaceInBodyColor(INominalFace masterFace)
    {
      IEvaluation body = masterFace.Parent;
      IDesignFace designFace = masterFace as IDesignFace;
      if (body == null || designFace == null)
        return;
      PerfaceColorPreview faces;
      if (!AppearanceHelper.BodyToFaceColorPreview.TryGetValue(body, out faces))
      {
        faces = new PerfaceColorPreview();
        AppearanceHelper.BodyToFaceColorPreview.Add(body, faces);
      }
      faces[designFace.ModelerFace] = ColorValue.Empty;
    }
  }
}
