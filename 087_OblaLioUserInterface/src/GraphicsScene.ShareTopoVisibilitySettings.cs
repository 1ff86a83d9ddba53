using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Immutable snapshot of topology display options: face, edge and vertex modes, plus
    /// connectivity thresholds and per-category toggles for shared edges, free beams and free
    /// edges.
    /// </summary>
    public struct ShareTopoVisibilitySettings
    {
        /// <summary>
        /// Flag when ShowConnectivity is true
        /// </summary>
        public readonly bool ShowConnectivity;
        /// <summary>
        /// Flag when ShowObscured is true
        /// </summary>
        public readonly bool ShowObscured;
        /// <summary>
        /// Flag when DimShading is true
        /// </summary>
        public readonly bool DimShading;
        /// <summary>
        /// Flag when Shaded Mode is true
        /// </summary>
        public readonly bool ShowFaces;
        /// <summary>
        /// Flag when Wireframe Mode is true
        /// </summary>
        public readonly bool ShowEdges;
        /// <summary>
        /// Flag when ShowVerts is true
        /// </summary>
        public readonly bool ShowVerts;
        /// <summary>
        /// Shared Edge Connectivity Threshold
        /// </summary>
        public readonly Int32 SharedEdgeConnectivity;
        /// <summary>
        /// Flag when ShowDoubleSharedEdges is true
        /// </summary>
        public readonly bool ShowDoubleSharedEdges;
        /// <summary>
        /// Flag when ShowTripleSharedEdges is true
        /// </summary>
        public readonly bool ShowTripleSharedEdges;
        /// <summary>
        /// Flag when ShowMultipleSharedEdges is true
        /// </summary>
        public readonly bool ShowMultipleSharedEdges;

        /// <summary>
        /// Free Beam Connectivity Threshold
        /// </summary>
        public readonly Int32 FreeBeamConnectivity;
        /// <summary>
        /// Flag when ShowSingleBeams is true
        /// </summary>
        public readonly bool ShowSingleBeams;
        /// <summary>
        /// Flag when ShowOnePointBeams is true
        /// </summary>
        public readonly bool ShowOnePointBeams;
        /// <summary>
        /// Flag when ShowTwoPointBeams is true
        /// </summary>
        public readonly bool ShowTwoPointBeams;

        /// <summary>
        /// Free Edge Connectivity Threshold
        /// </summary>
        public readonly Int32 FreeEdgeConnectivity;
        /// <summary>
        /// Flag when ShowSingleFreeEdges is true
        /// </summary>
        public readonly bool ShowSingleFreeEdges;
        /// <summary>
        /// Flag when ShowDoubleFreeEdges is true
        /// </summary>
        public readonly bool ShowDoubleFreeEdges;
        /// <summary>
        /// The parameters follow field order, so callers must pass them by position with care,
        /// since many share the type bool.
        /// </summary>
        public ShareTopoVisibilitySettings(bool showConnectivity, bool showObscured, bool dimShading, bool showFaces, bool showEdges, bool showVerts,
            Int32 sharedEdgeConnectivity, bool showDoubleSharedEdges, bool showTripleSharedEdges, bool showMultipleSharedEdges,
            Int32 freeBeamConnectivity, bool showSingleBeams, bool showOnePointBeams, bool showTwoPointBeams,
            Int32 freeEdgeConnectivity, bool showSingleFreeEdges, bool showDoubleFreeEdges
            )
        {
            this.ShowConnectivity = showConnectivity;
            this.ShowObscured = showObscured;
            this.DimShading = dimShading;
            this.ShowFaces = showFaces;
            this.ShowEdges = showEdges;
            this.ShowVerts = showVerts;
            this.SharedEdgeConnectivity = sharedEdgeConnectivity;
            this.ShowDoubleSharedEdges = showDoubleSharedEdges;
            this.ShowTripleSharedEdges = showTripleSharedEdges;
            this.ShowMultipleSharedEdges = showMultipleSharedEdges;
            this.FreeBeamConnectivity = freeBeamConnectivity;
            this.ShowSingleBeams = showSingleBeams;
            this.ShowOnePointBeams = showOnePointBeams;
            this.ShowTwoPointBeams = showTwoPointBeams;
            this.FreeEdgeConnectivity = freeEdgeConnectivity;
            this.ShowSingleFreeEdges = showSingleFreeEdges;
            this.ShowDoubleFreeEdges = showDoubleFreeEdges;
        }
    }

    /// <summary>
    /// Face colors keyed by component list; the key type compares lists item by item, so equal
    /// lists map to the same entry.
    /// </summary>
    public class ComponentsFacesColors : Dictionary<Collections.EquatableByItemList<IComponent>, FacesColors>
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the ComponentsFacesColors class.
        /// </summary>
        public ComponentsFacesColors()
        {
        }

        #endregion Constructors
    }
}
