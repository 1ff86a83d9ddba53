using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Fills the preview tables of AppearanceHelper, which the scenes draw in place of the stored colors while
    /// a color or opacity is tried on objects (GraphicsSceneContext.ClearColorPreview empties them again).
    /// A face's color goes on the face, or on its body when the face target is the body; an edge's on the
    /// edge, or on all edges of its body when the edge target is the body; a layer's on the layer.
    /// </summary>
    public sealed class ColorPreviewHelper
    {
        private readonly Color? color;
        private readonly IHasVisualOverride visualOverride;
        private readonly bool useColorAlpha;
        private readonly FaceColorTarget faceTarget;
        private readonly EdgeColorTarget edgeTarget;

        /// <summary>
        /// color: the color tried, or null to take the objects' previews away. visualOverride: the overrides
        /// the objects' own colors are read under (may be null). useColorAlpha: the color's alpha is tried
        /// too; otherwise the objects keep their own alpha.
        /// </summary>
        public ColorPreviewHelper(Color? color, IHasVisualOverride visualOverride, bool useColorAlpha, FaceColorTarget faceTarget, EdgeColorTarget edgeTarget)
        {
            this.color = color;
            this.visualOverride = visualOverride;
            this.useColorAlpha = useColorAlpha;
            this.faceTarget = faceTarget;
            this.edgeTarget = edgeTarget;
        }

        /// <summary>
        /// Shows the color on the given objects (or takes it away when the color is null); update redraws the
        /// windows.
        /// </summary>
        public void SetColorPreview(ICollection<IEvaluation> evals, bool update)
        {
            EnsureTables();
            AppearanceHelper.TryColorPreview = true;
            AppearanceHelper.IsColorPreviewActive = true;
            if (evals != null)
            {
                foreach (IEvaluation eval in evals)
                {
                    if (eval != null && !eval.IsDeleted)
                        SetPreview(eval);
                }
            }
            if (update)
                Redraw();
        }

        /// <summary>
        /// Shows the given objects (bodies, and the bodies of faces and edges) at the given alpha, in their own
        /// colors; update redraws the windows.
        /// </summary>
        public static void SetOpacityPreview(ICollection<IEvaluation> evals, int alpha, IHasVisualOverride visualOverride, bool update)
        {
            EnsureTables();
            AppearanceHelper.TryColorPreview = true;
            AppearanceHelper.IsColorPreviewActive = true;
            AppearanceHelper.AlphaPreview = alpha;
            if (evals != null)
            {
                foreach (IEvaluation eval in evals)
                {
                    IEvaluation body = GetBody(eval);
                    if (body == null || body.IsDeleted)
                        continue;
                    AppearanceHelper.EvalToFillStylePreview.Add(body);
                    IHasColor hasColor = body as IHasColor;
                    if (hasColor != null)
                        AppearanceHelper.EvalToColorPreview[body] = ColorValue.FromColor(alpha, AppearanceHelper.GetColor(hasColor, visualOverride));
                }
            }
            if (update)
                Redraw();
        }

        private void SetPreview(IEvaluation eval)
        {
            if (eval is ILayer)
            {
                SetOrRemove(AppearanceHelper.LayerToColorPreview, eval, eval as IHasColor);
                return;
            }
            INominalFace face = eval as INominalFace;
            if (face != null)
            {
                INominalFace masterFace = Occurrence.GetMaster(face);
                IEvaluation body = masterFace.Parent;
                if (body == null)
                    return;
                if (faceTarget == FaceColorTarget.Body)
                {
                    SetOrRemove(AppearanceHelper.EvalToColorPreview, body, body as IHasColor);
                    MarkFilled(body);
                    return;
                }
                PerfaceColorPreview faces;
                if (!AppearanceHelper.BodyToFaceColorPreview.TryGetValue(body, out faces))
                {
                    if (!color.HasValue)
                        return;
                    faces = new PerfaceColorPreview();
                    AppearanceHelper.BodyToFaceColorPreview.Add(body, faces);
                }
                object modelerFace = ((IDesignFace)masterFace).ModelerFace;
                if (color.HasValue)
                    faces[modelerFace] = GetPreviewColor(face);
                else
                    faces.Remove(modelerFace);
                MarkFilled(body);
                return;
            }
            INominalEdge edge = eval as INominalEdge;
            if (edge != null)
            {
                if (edgeTarget == EdgeColorTarget.Body)
                {
                    IEvaluation body = Occurrence.GetMaster(edge).Parent;
                    if (body != null)
                        SetOrRemove(AppearanceHelper.BodyToEdgeColorPreview, body, body as IHasColor);
                    return;
                }
                SetOrRemove(AppearanceHelper.EvalToColorPreview, edge, edge);
                return;
            }
            INominalBody nominalBody = eval as INominalBody;
            if (nominalBody != null)
            {
                IEvaluation body = Occurrence.GetMaster(nominalBody);
                SetOrRemove(AppearanceHelper.EvalToColorPreview, body, body as IHasColor);
                if (edgeTarget == EdgeColorTarget.Body)
                    SetOrRemove(AppearanceHelper.BodyToEdgeColorPreview, body, body as IHasColor);
                MarkFilled(body);
                return;
            }
            if (eval is IHasColor)
                SetOrRemove(AppearanceHelper.EvalToColorPreview, eval, (IHasColor)eval);
        }

        private void SetOrRemove(Dictionary<IEvaluation, ColorValue> table, IEvaluation key, IHasColor hasColor)
        {
            if (color.HasValue)
                table[key] = GetPreviewColor(hasColor);
            else
                table.Remove(key);
        }

        /// <summary>
        /// The tried color, at the object's own alpha unless the color's alpha is tried too.
        /// </summary>
        private ColorValue GetPreviewColor(IHasColor hasColor)
        {
            Color tried = color.Value;
            if (useColorAlpha || hasColor == null)
                return ColorValue.FromColor(tried);
            return ColorValue.FromColor(AppearanceHelper.GetColor(hasColor, visualOverride).A, tried);
        }

        private void MarkFilled(IEvaluation body)
        {
            if (color.HasValue)
                AppearanceHelper.EvalToFillStylePreview.Add(body);
            else
                AppearanceHelper.EvalToFillStylePreview.Remove(body);
        }

        private static IEvaluation GetBody(IEvaluation eval)
        {
            INominalFace face = eval as INominalFace;
            if (face != null)
                return Occurrence.GetMaster(face).Parent;
            INominalEdge edge = eval as INominalEdge;
            if (edge != null)
                return Occurrence.GetMaster(edge).Parent;
            INominalBody body = eval as INominalBody;
            if (body != null)
                return Occurrence.GetMaster(body);
            return eval;
        }

        private static void EnsureTables()
        {
            if (AppearanceHelper.LayerToColorPreview == null)
                AppearanceHelper.LayerToColorPreview = new Dictionary<IEvaluation, ColorValue>();
            if (AppearanceHelper.EvalToColorPreview == null)
                AppearanceHelper.EvalToColorPreview = new Dictionary<IEvaluation, ColorValue>();
            if (AppearanceHelper.BodyToFaceColorPreview == null)
                AppearanceHelper.BodyToFaceColorPreview = new Dictionary<IEvaluation, PerfaceColorPreview>();
            if (AppearanceHelper.BodyToEdgeColorPreview == null)
                AppearanceHelper.BodyToEdgeColorPreview = new Dictionary<IEvaluation, ColorValue>();
            if (AppearanceHelper.MeshToFacetColorPreview == null)
                AppearanceHelper.MeshToFacetColorPreview = new Dictionary<IEvaluation, Pair<int, ColorValue>[]>();
            if (AppearanceHelper.EvalToFillStylePreview == null)
                AppearanceHelper.EvalToFillStylePreview = new HashSet<IEvaluation>();
        }

        private static void Redraw()
        {
            foreach (GraphicsWindow window in GraphicsWindow.AllWindows)
                window.UpdateScenes(UpdateSceneType.RedrawAll, true, true);
        }
    }
}
