/*
 * Builds a serializable snapshot of a graphics window's display settings: rendering mode, edge and
 * shared-topology visibility, view projections, splitter positions, text paragraph settings, clip
 * planes and, for design windows, beam and bolt graphics. The protected constructor copies all of
 * these from a live window. Derived states rebuild a window in CreateWindow and then call
 * ApplyWindowState to push the saved values back. Activation order, active layer name and
 * persistent id are also recorded, but ApplyWindowState does not replay them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Serializable]
    internal abstract class WindowState : ExtensibleData
    {
        /// <summary>
        /// Builds a new window in the given context from this state; both derived states call
        /// ApplyWindowState on the window they create.
        /// </summary>
        public abstract IInteractionWindow CreateWindow(IEvalContext context);

        #region State

        /// <summary>
        /// These sixteen initial values survive only for instances made through the parameterless
        /// constructor, because the window constructor overwrites every one.
        /// </summary>
        readonly bool showRegularEdges = true;
        readonly bool showLaminarEdges = true;
        readonly bool showTangentEdges = true;
        readonly bool showSilhouetteEdges = true;
        readonly bool showEdges = true;
        readonly int sharedEdgeConnectivity = 7;
        readonly bool showDoubleSharedEdges = true;
        readonly bool showTripleSharedEdges = true;
        readonly bool showMultipleSharedEdges = true;
        readonly int freeEdgeConnectivity = 3;
        readonly bool showSingleFreeEdges = true;
        readonly bool showDoubleFreeEdges = true;
        readonly int freeBeamConnectivity = 7;
        readonly bool showSingleBeams = true;
        readonly bool showOnePointBeams = true;
        readonly bool showTwoPointBeams = true;

        /// <summary>
        /// Holds one matrix per window view, in view order; ApplyWindowState writes them back to
        /// the new window's views by the same position.
        /// </summary>
        private readonly Matrix[] projections;
        private readonly ExtensibleEnum<RenderingMode> renderingMode;
        private readonly float hSplit;
        private readonly float vSplit;
        private readonly PersistentId persistentId;
        private readonly TextParagraphProperties paragraphProperties;
        private readonly bool enableLineweight;
        private readonly int originalActivationOrder;
        private readonly string activeLayerName;
        private readonly ExtensibleEnum<BeamGraphics> beamGraphics;
        private readonly ExtensibleEnum<BoltGraphics> boltGraphics;
        private readonly bool showMeshEdges;
        private readonly bool showMeshOpenEdges;
        private readonly bool showSoftEdges;
        private readonly bool showConnectivity;
        private readonly bool showObscured;
        private readonly bool dimShading;
        private readonly bool showFaces;
        private readonly bool showVerts;
        private readonly bool showMeshNonManifoldEdges;

        /// <summary>
        /// Stays null unless a design window had clip datums. Completed and incomplete clips are
        /// stored together as ClipDatumInfo entries.
        /// </summary>
        private List<ClipDatumInfo> clipPlanes;

        protected WindowState() { }

        protected WindowState(GraphicsWindow window)
        {
            enableLineweight = window.IsLineWeightEnabled;
            renderingMode = window.RenderingMode;
            projections = window.Views.ToArray<GraphicsScene, Matrix>(scene => new Matrix(scene.Projection));
            hSplit = window.HSplit;
            vSplit = window.VSplit;
            persistentId = window.PersistentId;

            ITextParagraphProperties p;
            // Paragraph settings are kept only when some are stored for this window id and they
            // are of the concrete TextParagraphProperties type; otherwise nothing is restored
            // later.
            if (TextParagraphProperties.TryGetWindowsParagraphProperties(window.Id, out p))
            {
                paragraphProperties = p as TextParagraphProperties;
            }
            else
            {
                paragraphProperties = null;
            }

            // Edge flags come from the window's options object, and shared-topology flags from
            // window properties. ApplyWindowState rebuilds both sets into their option types.
            EdgeDisplayOptions options = window.EdgeDisplayOptions;
            showRegularEdges = options.ShowRegularEdges;
            showLaminarEdges = options.ShowLaminarEdges;
            showTangentEdges = options.ShowTangentEdges;
            showSilhouetteEdges = options.ShowSilhouetteEdges;
            showMeshEdges = options.ShowMeshEdges;
            showMeshOpenEdges = options.ShowMeshOpenEdges;
            showSoftEdges = options.ShowSoftEdges;

            showConnectivity = window.ShareTopoShowConnectivity;
            showObscured = window.ShareTopoObscuredEdgeDisplay;
            dimShading = window.ShareTopoDimShaded;
            showFaces = window.ShareTopoFaceDisplay;
            showEdges = window.ShareTopoEdgeDisplay;
            showVerts = window.ShareTopoVertexDisplay;
            sharedEdgeConnectivity = window.ShareTopoShowSharedEdgeConnectivity;
            showDoubleSharedEdges = window.ShareTopoShowDoubleSharedEdgeConnectivity;
            showTripleSharedEdges = window.ShareTopoShowTripleSharedEdgeConnectivity;
            showMultipleSharedEdges = window.ShareTopoShowMultipleSharedEdgeConnectivity;
            freeEdgeConnectivity = window.ShareTopoShowFreeEdgeConnectivity;
            showSingleFreeEdges = window.ShareTopoShowSingleFreeEdgeConnectivity;
            showDoubleFreeEdges = window.ShareTopoShowDoubleFreeEdgeConnectivity;
            freeBeamConnectivity = window.ShareTopoShowFreeBeamConnectivity;
            showSingleBeams = window.ShareTopoShowSingleBeamConnectivity;
            showOnePointBeams = window.ShareTopoShowOnePointBeamConnectivity;
            showTwoPointBeams = window.ShareTopoShowTwoPointBeamConnectivity;
            showMeshNonManifoldEdges = options.ShowMeshNonManifoldEdges;

            // Beam and bolt graphics and clip planes are captured only for design windows; other
            // windows keep default values here.
            if (window is DesignWindow)
            {
                beamGraphics = window.BeamGraphics;
                boltGraphics = window.BoltGraphics;
                if (window.ClipDatums.Count > 0 || window.ClipDatumsIncomplete.Count > 0)
                {
                    clipPlanes = new List<ClipDatumInfo>(window.ClipDatums.Count + window.ClipDatumsIncomplete.Count);
                    foreach (var clip in window.ClipDatums)
                    {
                        // Completed clips are reduced to the datum's moniker plus their union and
                        // inverse flags, so the snapshot holds no reference to the datum itself.
                        IDatum datum = clip.Key as IDatum;
                        ClipDatumInfo info = new ClipDatumInfo(datum.Moniker, clip.Value.Union, clip.Value.Inverse);
                        clipPlanes.Add(info);
                    }
                    // Incomplete clips are already ClipDatumInfo entries and are stored as they
                    // are.
                    foreach (var clip in window.ClipDatumsIncomplete)
                    {
                        clipPlanes.Add(clip);
                    }
                }
            }

            originalActivationOrder = InteractionWindow.GetWindowActivationOrder(window);
            // Assumes the window's root context implements IHasPresentation; otherwise this cast
            // throws.
            activeLayerName = ((IHasPresentation)window.RootContext).CurrentLayer.Name;
        }

        /// <summary>
        /// Expects a window with at least as many views as were saved. Projections are copied by
        /// index, so a window with fewer views throws.
        /// </summary>
        protected void ApplyWindowState(GraphicsWindow window)
        {
            window.EnableLineWeight(enableLineweight, true);
            
            // Modes ordered after Enhanced first have enhanced shading switched off, before the
            // mode itself is set.
            if (renderingMode > RenderingMode.Enhanced)
            {
                window.SetShadedEnhanced(false, false); // turn off enhanced graphics if it is set
            }
            window.SetRenderingMode(renderingMode, true, true);
            // Arguments are positional, so the order here decides which saved flag lands in which
            // option.
            EdgeDisplayOptions edgeFlags = new EdgeDisplayOptions(
                showRegularEdges, 
                showLaminarEdges, 
                showTangentEdges, 
                showSilhouetteEdges,
                showSoftEdges,
                showMeshEdges,
                showMeshOpenEdges,
                showMeshNonManifoldEdges
                );
            window.EdgeDisplayOptions = edgeFlags;

            // These are positional as well. The free-beam group comes before the free-edge group
            // here, the reverse of the field order.
            ShareTopoVisibilitySettings shareTopoSettings = new ShareTopoVisibilitySettings(
                showConnectivity,
                showObscured,
                dimShading,
                showFaces,
                showEdges,
                showVerts,
                sharedEdgeConnectivity,
                showDoubleSharedEdges,
                showTripleSharedEdges,
                showMultipleSharedEdges,
                freeBeamConnectivity,
                showSingleBeams,
                showOnePointBeams,
                showTwoPointBeams,
                freeEdgeConnectivity,
                showSingleFreeEdges,
                showDoubleFreeEdges);
            window.SetShareTopoVisibilitySettings(shareTopoSettings, true);

            // Applied only to design windows, mirroring the capture.
            if (window is DesignWindow)
            {
                window.SetBeamGraphics(beamGraphics, true);
                window.SetBoltGraphics(boltGraphics, true);
            }

            for (int i = 0; i < projections.Length; i ++)
            {
                Matrix projection = projections[i];
                window.Views[i].Projection = projection;
                window.Views[i].UpdateProjectionHistory(window.Views[i].Projection);
            }
            // Splitter positions are skipped while special results are active, which leaves the
            // window's current split.
            if (!GraphicsSceneContext.SpecialResultsActive)
            {
                window.SetSplitter(hSplit, vSplit);
            }
            if (paragraphProperties != null)
            {
                TextParagraphProperties.SetWindowsParagraphProperties(window.Id, paragraphProperties);
            }

            // All saved clips, completed ones included, go back as incomplete entries; when none
            // were saved, a null list is assigned.
            window.ClipDatumsIncomplete = clipPlanes;
        }

        public int OriginalActivationOrder
        {
            get { return originalActivationOrder; }
        }

        public string ActiveLayerName
        {
            get { return activeLayerName; }
        }

        public RenderingMode RenderingMode
        {
            get { return renderingMode; }
        }

        /// <summary>
        /// Holds the default value for states captured from non-design windows.
        /// </summary>
        public BeamGraphics BeamGraphics
        {
            get { return beamGraphics; }
        }

        public BoltGraphics BoltGraphics
        {
            get { return boltGraphics; }
        }

        public bool ShowRegularEdges
        {
            get { return showRegularEdges; }
        }

        public bool ShowLaminarEdges
        {
            get { return showLaminarEdges; }
        }

        public bool ShowTangentEdges
        {
            get { return showTangentEdges; }
        }

        public bool ShowSilhouetteEdges
        {
            get { return showSilhouetteEdges; }
        }

        public bool ShowMeshEdges
        {
            get { return showMeshEdges; }
        }

        public bool ShowMeshOpenEdges
        {
            get { return showMeshOpenEdges; }
        }

        public bool ShowSoftEdges
        {
            get { return showSoftEdges; }
        }

        public bool ShowMeshNonManifoldEdges
        {
            get { return showMeshNonManifoldEdges; }
        }

        /// <summary>
        /// Derived states pass this id when creating the window, so the new window keeps the saved
        /// identity.
        /// </summary>
        public PersistentId PersistentId
        {
            get { return persistentId; }
        }

        #endregion
    }
}
