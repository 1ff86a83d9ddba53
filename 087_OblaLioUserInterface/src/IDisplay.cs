/*
 * Builds render items for a part's mesh controls, caches edge size control polylines, and holds
 * analysis mesh rendering buffers. Each render item class has a static factory that fetches a
 * part's children of one control type and wraps each control in a new item; it returns null when
 * the part has none, and it sets only the control. MeshEdgeSizeCtrlDisplay keeps three stamps: the
 * edge definition's update state, the control's update state and the body mesh's update state.
 * Update refills the cached polylines and records the stamps, Validate and IsUptoDate compare
 * them, and Reset clears them. AnalysisMesh holds a body's mesh rendering sets, runs and per-face
 * meshes; DisposeGraphics releases them and clears the ready flag.
 */
using System;
using System.Collections.Generic;
using SC = OblaLio;

namespace OblaLio.UserInterface
{
    public class MeshBoundaryLayersControlRenderItem
    {
        public SC.IAnalysisMeshBoundaryLayersControl Control;
        internal Graphics[] graphics;
        internal int count;

        /// <summary>
        /// The `as` cast yields null when GetChildren returns something that is not an IList, and
        /// that case is handled like an empty list: the method returns null instead of an empty
        /// array. Items keep the list's order, one per control.
        /// </summary>
        internal static MeshBoundaryLayersControlRenderItem[] GetMeshBoundaryLayersControlRenderItems(SC.IPart part, SC.IComponent[] path)
        {
            var childList = part.GetChildren<SC.IAnalysisMeshBoundaryLayersControl>();
            var mbctrlList = childList as IList<SC.IAnalysisMeshBoundaryLayersControl>;
            if (mbctrlList == null || mbctrlList.Count < 1)
            {
                return null;
            }
            int itemCount = 0;
            var renderItems = new MeshBoundaryLayersControlRenderItem[mbctrlList.Count];
            foreach (var ctrl in mbctrlList)
            {
                var item = new MeshBoundaryLayersControlRenderItem();
                item.Control = ctrl;
                renderItems[itemCount++] = item;
            }
            return renderItems;
        }


        /// <summary>
        /// Links one modeler face to the visibility flag and body display of the body that owns it.
        /// </summary>
        internal struct Graphics
        {
            internal SC.Modeler.IFace iFace;
            internal bool isBodyVisible;
            internal IBodyDisplay bodyDisplay;

            internal Graphics(SC.Modeler.IFace iFace, bool isBodyVisible, IBodyDisplay bodyDisplay)
            {
                this.iFace = iFace;
                this.isBodyVisible = isBodyVisible;
                this.bodyDisplay = bodyDisplay;
            }
        }
    }

    /// <summary>
    /// Holds a position as three doubles copied exactly, with no rounding or tolerance, so nearby
    /// but unequal points give different keys.
    /// </summary>
    public struct VertexKey
    {
        public double X;
        public double Y;
        public double Z;

        public VertexKey(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public VertexKey(SC.Geometry.Point3D p)
        {
            X = p.X;
            Y = p.Y;
            Z = p.Z;
        }
    }

    public class MeshEdgeSuppressedRenderItem
    {
        public SC.IAnalysisMeshEdgeSettings Control;
        internal Graphics[] graphics;
        internal int count;

        /// <summary>
        /// Wraps every IAnalysisMeshEdgeSettings child, including those whose IsVertex is true. The
        /// vertex factory below picks out that subset.
        /// </summary>
        internal static MeshEdgeSuppressedRenderItem[] GetMeshEdgeSuppressedRenderItems(SC.IPart part, SC.IComponent[] path)
        {
            var childList = part.GetChildren<SC.IAnalysisMeshEdgeSettings>();
            var mbctrlList = childList as IList<SC.IAnalysisMeshEdgeSettings>;
            if (mbctrlList == null || mbctrlList.Count < 1)
            {
                return null;
            }
            int itemCount = 0;
            var renderItems = new MeshEdgeSuppressedRenderItem[mbctrlList.Count];
            
            
            foreach (var ctrl in mbctrlList)
            {
                var item = new MeshEdgeSuppressedRenderItem();
                item.Control = ctrl;
                renderItems[itemCount++] = item;
            }
            return renderItems;
        }

        internal struct Graphics
        {
            internal SC.INominalEdge edge;
            internal bool isBodyVisible;
            internal IBodyDisplay bodyDisplay;

            internal Graphics(SC.INominalEdge edge, bool isVisible, IBodyDisplay bodyDisplay)
            {
                this.edge = edge;
                this.isBodyVisible = isVisible;
                this.bodyDisplay = bodyDisplay;
            }
        }
    }

    public class MeshVertexSuppressedRenderItem
    {
        public SC.IAnalysisMeshEdgeSettings Control;
        internal Graphics[] graphics;
        internal int count;

        /// <summary>
        /// Makes two passes over the list: the first counts controls with IsVertex set, and the
        /// second fills an array of exactly that size. For example, three edge settings of which
        /// one is a vertex give an array of length 1. When the part has edge settings but none is a
        /// vertex, the result is an empty array, not null.
        /// </summary>
        internal static MeshVertexSuppressedRenderItem[] GetMeshVertexSuppressedRenderItems(SC.IPart part, SC.IComponent[] path)
        {
            var childList = part.GetChildren<SC.IAnalysisMeshEdgeSettings>();
            var mbctrlList = childList as IList<SC.IAnalysisMeshEdgeSettings>;
            if (mbctrlList == null || mbctrlList.Count < 1)
            {
                return null;
            }
            int itemCount = 0;
            foreach (var ctrl in mbctrlList)
            {
                if (ctrl.IsVertex)
                {
                    itemCount++;
                }
            }

            int renderItemCount = 0;
            var renderItems = new MeshVertexSuppressedRenderItem[itemCount];
            foreach (var ctrl in mbctrlList)
            {
                if (ctrl.IsVertex)
                {
                    var item = new MeshVertexSuppressedRenderItem();
                    item.Control = ctrl;
                    renderItems[renderItemCount++] = item;
                }
            }
            return renderItems;
        }

        internal struct Graphics
        {
            internal SC.IEdgePoint vertex;
            internal bool isBodyVisible;
            internal IBodyDisplay bodyDisplay;

            internal Graphics(SC.IEdgePoint vertex, bool isVisible, IBodyDisplay bodyDisplay)
            {
                this.vertex = vertex;
                this.isBodyVisible = isVisible;
                this.bodyDisplay = bodyDisplay;
            }
        }

        
    }

    public class MeshEdgeControlRenderItem
    {
        internal int count;
        internal Graphics[] graphics;
        /// <summary>
        /// Set only by the constructor, so each item stays bound to one edge control.
        /// </summary>
        internal readonly SC.IAnalysisMeshEdgeControl Control;

        internal MeshEdgeControlRenderItem(SC.IAnalysisMeshEdgeControl ctrl)
        {
            this.Control = ctrl;
        }
        internal static MeshEdgeControlRenderItem[] GetMeshEdgeControlRenderItems(SC.IPart part, SC.IComponent[] path)
        {
            var childList = part.GetChildren<SC.IAnalysisMeshEdgeControl>();
            var mbctrlList = childList as IList<SC.IAnalysisMeshEdgeControl>;
            if (mbctrlList == null || mbctrlList.Count < 1)
            {
                return null;
            }
            int itemCount = 0;
            var renderItems = new MeshEdgeControlRenderItem[mbctrlList.Count];
            foreach (var ctrl in mbctrlList)
            {
                var item = new MeshEdgeControlRenderItem(ctrl);
                renderItems[itemCount++] = item;
            }
            return renderItems;
        }

        internal struct Graphics
        {
            internal SC.IEvaluation edge;
            internal bool isBodyVisible;
            internal IBodyDisplay bodyDisplay;
            /// <summary>
            /// Holds the polylines drawn for the edge, one Vector3 array per polyline.
            /// </summary>
            internal DxWrapper.Vector3[][] poly;

            internal Graphics(SC.IEvaluation edge, bool isVisible, IBodyDisplay bodyDisplay, DxWrapper.Vector3[][] poly)
            {
                this.edge = edge;
                this.isBodyVisible = isVisible;
                this.bodyDisplay = bodyDisplay;
                this.poly = poly;
            }
        }
    }

    /// <summary>
    /// Caches the polylines drawn for one edge size control on one edge, together with the stamps
    /// that show when they must be rebuilt.
    /// </summary>
    public class MeshEdgeSizeCtrlDisplay
    {
        /// <summary>
        /// Hidden so that every instance is created with its control.
        /// </summary>
        private MeshEdgeSizeCtrlDisplay()
        {
        }

        internal MeshEdgeSizeCtrlDisplay(SC.IAnalysisMeshEdgeControl ctrl)
        {
            this.ctrl = ctrl;
            
        }
        internal SC.IAnalysisMeshEdgeControl ctrl;
        /// <summary>
        /// Stores the edge definition's update state as recorded by the last Update; Reset sets it
        /// to ObjectId.Empty.
        /// </summary>
        internal SC.ObjectId edgeUpdateState;
        /// <summary>
        /// Holds the control's update state from the last Update. After Reset it is null, so the
        /// stamp check fails whenever the control reports a non-null state.
        /// </summary>
        internal SC.IUpdateState ctrlUpdateState;
        /// <summary>
        /// Stores the body mesh's UpdateState seen by the last Update. It is 0 when no mesh existed
        /// then, and the checks below expect 0 when no mesh exists now.
        /// </summary>
        internal int meshState;
        internal bool pendingTransform;

        /// <summary>
        /// The first entry is the adjusted edge polyline, and the polylines returned by
        /// GetMeshEdgeSizeCtrlRendering follow it.
        /// </summary>
        internal DxWrapper.Vector3[][] bodyGraphics;
        /// <summary>
        /// Contains only the polylines returned by the mesh's EdgeSizeControlRenderData. It stays
        /// null when no mesh exists or the mesh returns null.
        /// </summary>
        internal DxWrapper.Vector3[][] meshGraphics;


        /// <summary>
        /// Returns true when the stamps match. It also returns true while a transform is pending
        /// during a mouse drag, keeping the old graphics so they are not rebuilt mid-drag. If the
        /// cache is stale and no drag transform is pending, it resets first and then returns false
        /// only when the edge is not in this control's edge set for its body. A true result can
        /// therefore come with cleared graphics.
        /// </summary>
        internal bool Validate(SC.INominalEdge nomEdge, IBodyDisplay bodyDisplay)
        {
            bool valid = false;
            if (this.edgeUpdateState == nomEdge.Definition.UpdateState && 
                this.ctrlUpdateState == this.ctrl.UpdateState)
            {
                BodyDisplay actualBodyDisplay;
                // Unlike IsUptoDate, this resolves the actual body display through the bodyDisplay
                // argument, not through the context lookup by the edge's parent.
                if (bodyDisplay.TryGetActualBodyDisplay(out actualBodyDisplay) && actualBodyDisplay.melmedexBodyMesh != null)
                {
                    valid = this.meshState == actualBodyDisplay.melmedexBodyMesh.UpdateState;
                }
                else
                {
                    valid = this.meshState == 0;
                }
            }


            // Set on every call, whether or not the stamps match, so the field reflects the latest
            // validation.
            pendingTransform = bodyDisplay.IsTransformPending && GraphicsSceneContext.IsMouseDrag;

            if (!valid && !pendingTransform)
            {
                Reset();

                HashSet<SC.INominalEdge> set;
                // Maps each body to the edges the control applies to. Both a missing body entry
                // and a missing edge mean the edge no longer belongs to this control.
                var settings = GraphicsSceneContext.GetMeshEdgeSizeCtrlEdges(ctrl);
                if (!settings.TryGetValue(nomEdge.Parent, out set) || !set.Contains(nomEdge))
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Runs the same stamp comparison as Validate but changes no state. It finds the body
        /// display from the context by the edge's parent.
        /// </summary>
        internal bool IsUptoDate(SC.INominalEdge nomEdge)
        {
            if (this.edgeUpdateState == nomEdge.Definition.UpdateState &&
                this.ctrlUpdateState == this.ctrl.UpdateState)
            {
                BodyDisplay actualBodyDisplay;
                if(GraphicsSceneContext.TryGetActualBodyDisplay(nomEdge.Parent, out actualBodyDisplay) && actualBodyDisplay.melmedexBodyMesh != null)
                {
                    return this.meshState == actualBodyDisplay.melmedexBodyMesh.UpdateState;
                }
                return this.meshState == 0;
            }
            return false;
        }

        internal void Reset()
        {
            this.edgeUpdateState = SC.ObjectId.Empty;
            this.ctrlUpdateState = null;
            this.meshState = 0;
            this.bodyGraphics = null;
            this.meshGraphics = null;
        }

        /// <summary>
        /// Records the edge and control stamps and zeroes meshState first. If the body display or
        /// the edge polyline cannot be found, the stamps are still recorded but bodyGraphics and
        /// meshGraphics keep their earlier values, for example null after Reset.
        /// </summary>
        internal void Update(SC.INominalEdge nomEdge)
        {
            var nomBody = nomEdge.Parent;
            this.edgeUpdateState = nomEdge.Definition.UpdateState;
            this.ctrlUpdateState = this.ctrl.UpdateState;
            this.meshState = 0;
            // The parent must be an IDesignBody; any other type makes this cast throw
            // InvalidCastException.
            var bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)nomBody);
            BodyDisplay actualBodyDisplay;
            if (GraphicsSceneContext.TryGetActualBodyDisplay(nomBody, out actualBodyDisplay))
            {
                // Encodes the mode in the sign. BySize passes the element size, for example 0.5
                // gives 0.5. ByDivision passes the negated division count, for example 8 divisions
                // give -8. Any other mode, or a missing value, passes 0.
                double size = 0;
                if (this.ctrl.SizeMode == BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.BySize)
                {
                    size = this.ctrl.ElementSize.GetValueOrDefault();
                }
                else if (this.ctrl.SizeMode == BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.ByDivision)
                {
                    var division = this.ctrl.EdgeDivision;
                    size = -division.GetValueOrDefault();
                }

                var bias = this.ctrl.BiasFactor.GetValueOrDefault();
                var biasType = this.ctrl.BiasType;

            
                var edge = ((SC.IDesignEdge)nomEdge).ModelerEdge;

               
                DxWrapper.Vector3[] polyZoomed;
                if (bodyDisplay.TryGetEdgePolylineAdj(edge, out polyZoomed))
                {
                    
                    var edgeGraphics = new List<DxWrapper.Vector3[]>();
                    edgeGraphics.Add(polyZoomed);

                    // Uses the adjusted polyline, the size encoded above, the modeler edge's
                    // length and the bias settings.
                    var extraPoints = GraphicsScene.GetMeshEdgeSizeCtrlRendering(polyZoomed, size,
                                    edge.Length, bias, biasType);
                  
                    edgeGraphics.AddRange(extraPoints);

                    // ToArray copies the list, so clearing and reusing edgeGraphics below does not
                    // change bodyGraphics.
                    this.bodyGraphics = edgeGraphics.ToArray();


                    var melmedexMesh = actualBodyDisplay.melmedexBodyMesh;
                    if (melmedexMesh != null)
                    {
                        // Records the mesh stamp even when the render data below is null; in that
                        // case meshGraphics keeps its previous value.
                        this.meshState = actualBodyDisplay.melmedexBodyMesh.UpdateState;
                        // A non-null result must be a List of Vector3 arrays, otherwise this cast
                        // throws.
                        extraPoints = (List<DxWrapper.Vector3[]>)melmedexMesh.EdgeSizeControlRenderData(nomEdge, polyZoomed);
                        if (extraPoints != null)
                        {
                            edgeGraphics.Clear();
                            // Indexing entry 0 requires a non-empty list; an empty list throws
                            // ArgumentOutOfRangeException.
                            edgeGraphics.Add(extraPoints[0]);

                            for (int i = 1; i < extraPoints.Count; i++)
                            {
                                edgeGraphics.Add(extraPoints[i]);
                            }
                            this.meshGraphics = edgeGraphics.ToArray();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds one body's analysis mesh rendering: GPU vertex and index buffers, categorized
    /// rendering runs, per-face meshes and display flags.
    /// </summary>
    internal class AnalysisMesh :IDisposable
    {
        internal SC.MelmedexMeshState meshstate;
        internal bool ready;
        internal bool pending;

        internal bool pendingTransform;
        internal int displayState;
        internal int coloringMode;

        public AnalysisMesh()
        {
            
        }

        /// <summary>
        /// Releases the graphics and then drops the per-face dictionary.
        /// </summary>
        public void Dispose()
        {
            DisposeGraphics();
            this.faces = null;
        }
        /// <summary>
        /// Disposes each vertex and index buffer of the surface and edge sets and nulls those
        /// arrays, so a repeated call skips them. The rendering run arrays are only dereferenced,
        /// not disposed. Clearing ready marks the mesh as having no usable graphics.
        /// </summary>
        internal void DisposeGraphics()
        {
            if (this.surfSet.Vertices != null)
            {
                foreach (var item in this.surfSet.Vertices)
                {
                    item.Dispose();
                }
                this.surfSet.Vertices = null;
            }
            if (this.surfSet.Indices != null)
            {
                foreach (var item in this.surfSet.Indices)
                {
                    item.Dispose();
                }
                this.surfSet.Indices = null;
            }
            if (this.edgeSet.Vertices != null)
            {
                foreach (var item in this.edgeSet.Vertices)
                {
                    item.Dispose();
                }
                this.edgeSet.Vertices = null;
            }
            if (this.edgeSet.Indices != null)
            {
                foreach (var item in this.edgeSet.Indices)
                {
                    item.Dispose();
                }

                this.edgeSet.Indices = null;
            }
            this.bodyFaceRendering = null;
            this.bodyEdgeRendering = null;
            this.meshEdgeRendering = null;
            this.partialFaceRendering = null;
            this.partialEdgeRendering = null;

            this.bodySpec.bodyNewFaceRendering = null;
            this.bodySpec.bodyOldFaceRendering = null;
            this.bodySpec.bodyBadFaceRendering = null;
            this.bodySpec.bodyDefFaceRendering = null;

            this.bodySpec.bodyNewEdgeRendering = null;
            this.bodySpec.bodyBadEdgeRendering = null;
            this.bodySpec.bodyOldEdgeRendering = null;
            this.bodySpec.bodyDefEdgeRendering = null;

            this.bodySpec.meshNewFaceRendering = null;
            this.bodySpec.meshOldFaceRendering = null;
            this.bodySpec.meshBadFaceRendering = null;

            this.bodySpec.meshNewEdgeRendering = null;
            this.bodySpec.meshBadEdgeRendering = null;
            this.bodySpec.meshOldEdgeRendering = null;

            this.faceSpec.bodyNewFaceRendering = null;
            this.faceSpec.bodyOldFaceRendering = null;
            this.faceSpec.bodyBadFaceRendering = null;
            this.faceSpec.bodyDefFaceRendering = null;

            this.faceSpec.bodyNewEdgeRendering = null;
            this.faceSpec.bodyBadEdgeRendering = null;
            this.faceSpec.bodyOldEdgeRendering = null;
            this.faceSpec.bodyDefEdgeRendering = null;

            this.faceSpec.meshNewFaceRendering = null;
            this.faceSpec.meshOldFaceRendering = null;
            this.faceSpec.meshBadFaceRendering = null;

            this.faceSpec.meshNewEdgeRendering = null;
            this.faceSpec.meshOldEdgeRendering = null;
            this.faceSpec.meshBadEdgeRendering = null;
            this.ready = false;
        }

        /// <summary>
        /// Keys each modeler face to its mesh and rendering runs; IsFaceVisible reads it.
        /// </summary>
        internal Dictionary<SC.Modeler.IFace, FaceMeshGfx> faces = new Dictionary<SC.Modeler.IFace, FaceMeshGfx>();

        internal struct FaceMeshGfx
        {
            internal SC.IMelmedexFaceMesh Mesh;
            internal DxWrapper.MeshRenderingRun[] Rendering;

            internal FaceMeshGfx(SC.IMelmedexFaceMesh mesh, DxWrapper.MeshRenderingRun[] rendering)
            {
                this.Mesh = mesh;
                this.Rendering = rendering;
            }
        }

        internal DxWrapper.MeshRenderingRun[] bodyFaceRendering;
        internal DxWrapper.MeshRenderingRun[] bodyEdgeRendering;

        internal DxWrapper.MeshRenderingRun[] meshEdgeRendering;

        internal DxWrapper.MeshRenderingRun[] partialFaceRendering;
        internal DxWrapper.MeshRenderingRun[] partialEdgeRendering;


        /// <summary>
        /// Two instances of the same run categories, one stored as bodySpec and one as faceSpec;
        /// DisposeGraphics clears both.
        /// </summary>
        internal Graphics bodySpec;
        internal Graphics faceSpec;
        /// <summary>
        /// Groups rendering runs by the categories in the field names. Body face and edge runs have
        /// four categories each, and mesh face and edge runs have three each.
        /// </summary>
        internal struct Graphics
        {
            internal DxWrapper.MeshRenderingRun[] bodyNewFaceRendering;
            internal DxWrapper.MeshRenderingRun[] bodyBadFaceRendering;
            internal DxWrapper.MeshRenderingRun[] bodyOldFaceRendering;
            internal DxWrapper.MeshRenderingRun[] bodyDefFaceRendering;

            internal DxWrapper.MeshRenderingRun[] bodyNewEdgeRendering;
            internal DxWrapper.MeshRenderingRun[] bodyBadEdgeRendering;
            internal DxWrapper.MeshRenderingRun[] bodyOldEdgeRendering;
            internal DxWrapper.MeshRenderingRun[] bodyDefEdgeRendering;

            internal DxWrapper.MeshRenderingRun[] meshNewFaceRendering;
            internal DxWrapper.MeshRenderingRun[] meshOldFaceRendering;
            internal DxWrapper.MeshRenderingRun[] meshBadFaceRendering;

            internal DxWrapper.MeshRenderingRun[] meshNewEdgeRendering;
            internal DxWrapper.MeshRenderingRun[] meshOldEdgeRendering;
            internal DxWrapper.MeshRenderingRun[] meshBadEdgeRendering;
        }

        internal DxWrapper.MeshRenderingSet surfSet;
        internal DxWrapper.MeshRenderingSet edgeSet;


        /// <summary>
        /// Hides a face only when defeatured display is off and the face's mesh is in the
        /// Defeatured state. A face missing from the dictionary, or one with a null mesh, counts as
        /// visible.
        /// </summary>
        internal bool IsFaceVisible(SC.Modeler.IFace face)
        {
            FaceMeshGfx ami;
            if (!GraphicsSceneContext.AmiShowDefeatured)
            {
                if (this.faces.TryGetValue(face, out ami) &&
                    ami.Mesh != null && ami.Mesh.MeshState == SC.MelmedexMeshState.Defeatured)
                {
                    return false;
                }
            }
            return true;

        }
    }
}
