/*
 * Declares the members of a per-body display: bounds and transform queries, drawing of the body,
 * its wire and chosen faces, mesh export to XML, edge and mesh access, and hit tests. Readiness
 * checks are paired with calls that build or ensure the faceting, wire and graphics. Several
 * getters return a bool and give their result through an out parameter.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using System;
using System.Collections.Generic;
using System.Xml;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;

namespace OblaLio.UserInterface
{
    public interface IBodyDisplay : IBodyDisplayBase, IBodyFaceting, ISelectable, IDisposable, IBounded
    {

        Box BoundingBox { get; }

        /// <summary>
        /// Unlike the BoundingBox property, this takes a transform and a vertexLevel flag chosen by
        /// the caller.
        /// </summary>
        Box GetMeshBox(Matrix trans, bool vertexLevel);

        bool IsTransformPending { get; }
        Matrix PendingTransform { get; }
        /// <summary>
        /// Draws the body moved by trans until it is set again (identity draws it unmoved).
        /// </summary>
        void SetOverrideTransform(Matrix trans);

        void DrawBodyBox();
        void DrawWire(EdgeDisplayOptions options, LineWeightInfo lineWeightInfo);
        void DrawFaces(ICollection<IDesignFace> faces);
        void DrawFace(IFace face);

        void WriteBodyMesh(XmlWriter xmlWriter, IEnumerable<IFace> faces, LengthType lengthType);

        int RuntimeID();
        ObjectId UpdateState { get; }
        BodyDisplayUpdateState RuntimeUpdateState { get; }

        /// <summary>
        /// Each edge getter returns a bool and passes its points through an out array. The DX forms
        /// use Vector3 and the model form uses Point3D.
        /// </summary>
        bool TryGetEdgeDxRendering(IEdge edge, out Vector3[] rendering);
        bool TryGetEdgeRendering(IEdge edge, out Point3D[] rendering);
        bool TryGetEdgePolylineAdj(IEdge edge, out Vector3[] rendering);
        ICollection<ExtendedWireRendering> GetSceneSpecificWireFrameRendering(Matrix transform);
        bool TryGetActualBodyDisplay(out BodyDisplay actualDisplay);
        /// <summary>
        /// These checks pair with BuildBodyFaceting, EnsureBodyWire and EnsureGraphics. Faceting
        /// readiness is asked separately for textured output.
        /// </summary>
        bool IsBodyFacetingReady(bool textured);
        bool IsBodyWireReady();
        void EnsureBodyWire();
        void EnsureGraphics();
        bool ValidateBodyMesh(int strideSize);
        /// <summary>
        /// forceFullTessellation, quality and edgeLength set the tessellation to build; progress is
        /// the caller's tracker proxy.
        /// </summary>
        void BuildBodyFaceting(bool forceFullTessellation, int quality, double edgeLength, ProgressTrackerTaskProxy progress);

        bool TryGetFaceMeshBox(IFace face, out Box box);
        Dictionary<ObjectId, IFaceInfo> PerFaceInfoIncomplete { get; }
        int TessellationQuality { get; }
        CustomTessQuality CustomTessQuality { get; }
        TessellationInfo TessellationInfo { get; }
        /// <summary>
        /// Takes a master-space ray plus fromMaster, a hit radius and clip info; snap and fine are
        /// caller flags. The hit comes back through the out info.
        /// </summary>
        bool TryGetMeshIntersection(ILine masterRay, double hitRadius, HitTestClipInfo clipInfo, Matrix fromMaster, bool snap, bool fine, out MeshHitInfoInternal info);
        IDesignBody Body { get; }
        bool IsDeletedOrRemoved { get; }
        bool IsEmpty { get; }
        IRenderingPoly[] Poly { get; }
        IRenderingCurve[] Curve { get; }
        IEnumerable<IRenderingPoly> WalkPoly(Visibility filter);
        IEnumerable<IRenderingCurve> WalkCurve(Visibility filter);

        bool IsThreadOverlayUpToDate(IDesignBody bodyOcc);
        bool TryGetThreadOverlay(IDesignBody bodyOcc, out ICollection<PerfaceThreadInfo> perfaceMaterial);
        ICollection<IFace> Faces { get; }
  
        bool TryGetOriginalFace(IFace face, out IFace originalFace);
        /// <summary>
        /// This is separate from IDisposable.Dispose, which every implementer must also provide.
        /// </summary>
        void DisposeGraphics();



        bool IsInContext { get; set; }

        void SelectFaceEdgePoints(ICursorRay cursorRay, ref SelectionHitList hitListOrNull);

        void ForceRemovalOnUpdate();
    }
}
