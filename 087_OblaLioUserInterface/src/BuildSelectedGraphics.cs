/*
 * Builds batched highlight graphics for large selections of faces or bodies, and supplies a fixed
 * graphics object for boundary conditions. Each helper implements IBuildSelectedGraphics and is
 * looked up through the shared Manager. The face and body helpers do work only when the selection
 * has more than 100 entries and the Precise highlight scheme is on. Otherwise, or when the
 * selection yields nothing usable, they return null. They group the selected items by their part,
 * and faces also by their body, so each display and part transform is gathered once.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using OblaLio.Geometry;
    using OblaLio.Modeler;

    public static class BuildSelectedGraphics
    {
        /// <summary>
        /// Shared registry that maps an IEvaluation to the IBuildSelectedGraphics extension that
        /// builds its selection graphics.
        /// </summary>
        public static readonly ExtensionManager<IEvaluation, IBuildSelectedGraphics> Manager = new ExtensionManager<IEvaluation, IBuildSelectedGraphics>();
    }

    public class SelectedFaceGraphicsHelper : IBuildSelectedGraphics
    {
        /// <summary>
        /// Returns null unless every entry is a Primary selection and at least one face belongs to
        /// a body with a display. For example, 150 primary faces spread over two bodies of one part
        /// give one part item holding two body items, each with its faces' rendering runs.
        /// </summary>
        public ISelectedGraphics BuildGraphics(Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection, GraphicsScene scene)
        {
            {
                SelectedFaceGraphics graphics = null;

                if (evals.Count > 100 && GraphicsScene.HighlightColorScheme == HighlightColorScheme.Precise)
                {
                    Dictionary<IPart, SelectedFacePartItem> parts = new Dictionary<IPart, SelectedFacePartItem>();
                    Dictionary<INominalBody, SelectedFaceBodyItem> bodies = new Dictionary<INominalBody, SelectedFaceBodyItem>();

                    foreach (KeyValuePair<IEvaluation, SelectionType> pair in evals)
                    {
                        // A single non-primary entry discards everything gathered so far, so the
                        // bodies.Count check below yields null for the whole selection.
                        if ((pair.Value & SelectionType.Primary) != SelectionType.Primary)
                        {
                            bodies.Clear();
                            parts.Clear();
                            break;
                        }

                        INominalFace nomFace = pair.Key as INominalFace;
                        INominalBody nomBody = nomFace.Parent;

                        SelectedFaceBodyItem bodyItem;
                        // The first face seen for a body creates its body item and, if needed, its
                        // part item; later faces of the same body reuse them.
                        if (!bodies.TryGetValue(nomBody, out bodyItem))
                        {
                            bodyItem = new SelectedFaceBodyItem();

                            BodyDisplay display;
                            // A body with no display is not put in the dictionary, and its faces
                            // are skipped.
                            if (GraphicsSceneContext.TryGetActualBodyDisplay(nomBody, out display))
                            {
                                // Graphics must exist before the display's perFaceInfo is read for
                                // this body's faces.
                                display.EnsureGraphics();
                                bodyItem.display = display;
                                bodyItem.facets = new List<DxWrapper.MeshRenderingRun>();
                                bodies.Add(nomBody, bodyItem);
                            }
                            else
                                continue;

                            IPart nomPart = nomBody.Parent;
                            SelectedFacePartItem partItem;
                            if (!parts.TryGetValue(nomPart, out partItem))
                            {
                                parts.Add(nomPart, partItem = new SelectedFacePartItem());
                                partItem.items = new List<SelectedFaceBodyItem>();
                                // The part transform is stored only when it is present and not the
                                // identity, so untransformed parts keep the item's default
                                // transform.
                                Matrix trans = (nomPart as ITransformOcc)?.TransformFromMaster;
                                if (trans != null && !trans.IsIdentity)
                                    partItem.transform = trans;
                            }

                            partItem.items.Add(bodyItem);
                        }
                        // The display's per-face lookup is keyed by the modeler face of the master
                        // design face, not by the nominal face itself.
                        IFace face = ((IDesignFace)Occurrence.GetMaster(nomFace)).ModelerFace;
                        if (bodyItem.display.perFaceInfo.TryGetValue(face, out IFaceInfo faceInfo))
                        {
                            FaceInfoInternal faceInfoInternal = (FaceInfoInternal)faceInfo;
                            if (faceInfoInternal.FaceRendering != null)
                                bodyItem.facets.AddRange(faceInfoInternal.FaceRendering);
                        }
                    }

                    // The bodies dictionary only guides grouping; just the part map is handed to
                    // the graphics.
                    if (bodies.Count > 0)
                    {
                        graphics = new SelectedFaceGraphics();
                        graphics.parts = parts;
                    }
                }

                return graphics;
            }
        }
    }

    public class SelectedBodyGraphicsHelper : IBuildSelectedGraphics
    {
        /// <summary>
        /// Gathers the displays of visible, primary-selected bodies by part, and returns null under
        /// the same count, scheme and Primary conditions as the face helper.
        /// </summary>
        public ISelectedGraphics BuildGraphics(Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection, GraphicsScene scene)
        {
            {
                SelectedBodyGraphics graphics = null;

                if (evals.Count > 100 && GraphicsScene.HighlightColorScheme == HighlightColorScheme.Precise)
                {
                    // Visibility is judged against the host window's visual overrides, so the host
                    // window must implement IHasVisualOverrideProvider.
                    IHasVisualOverride overrides = ((IHasVisualOverrideProvider)scene.HostWindow).VisualOverrides;
                    Dictionary<IPart, SelectedBodyPartItem> parts = new Dictionary<IPart, SelectedBodyPartItem>();

                    foreach (KeyValuePair<IEvaluation, SelectionType> pair in evals)
                    {
                        if ((pair.Value & SelectionType.Primary) != SelectionType.Primary)
                        {
                            parts.Clear();
                            break;
                        }

                        INominalBody nomBody = pair.Key as INominalBody;
                        BodyDisplay display;
                        // Hidden bodies and bodies without an actual display are skipped silently,
                        // without ending the loop.
                        if (AppearanceHelper.IsVisible(nomBody, overrides) && GraphicsSceneContext.TryGetActualBodyDisplay(nomBody, out display))
                        {
                            display.EnsureGraphics();
                            IPart nomPart = nomBody.Parent;
                            SelectedBodyPartItem item;
                            if (!parts.TryGetValue(nomPart, out item))
                            {
                                item = new SelectedBodyPartItem();
                                item.primary = new List<BodyDisplay>();
                                parts.Add(nomPart, item);
                            }
                            item.primary.Add(display);
                        }
                    }

                    if (parts.Count > 0)
                    {
                        graphics = new SelectedBodyGraphics();
                        graphics.parts = parts;
                    }
                }

                return graphics;
            }
        }
    }

    /// <summary>
    /// Ignores its inputs and hands back the same graphics instance, created once per helper, on
    /// every call.
    /// </summary>
    internal class SelectedBoundaryConditionGraphicsHelper : IBuildSelectedGraphics
    {
        private readonly SelectedBoundaryConditionGraphics graphics;

        internal SelectedBoundaryConditionGraphicsHelper()
        {
            graphics = new SelectedBoundaryConditionGraphics();
        }

        public ISelectedGraphics BuildGraphics(Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection, GraphicsScene scene)
        {
            return graphics;
        }
    }
}
