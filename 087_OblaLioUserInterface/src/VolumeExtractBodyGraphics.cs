/*
 * Packs the facets of a set of faces, each with an optional transform, into paged Direct3D vertex
 * and index buffers. It also keeps, per input face, the rendering runs that draw it. Create drives
 * one shared MeshBuildData through the D3DHelper builders, then closes the final body run and page
 * and copies the page lists into set. Dispose releases every buffer page.
 */
using System;
using System.Collections.Generic;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Geometry;
using FaceInfoInternal = OblaLio.FaceInfoInternal;

namespace OblaLio.UserInterface {
    public class VolumeExtractBodyGraphics : Disposable {
        internal MeshRenderingSet set;
        /// <summary>
        /// One array of runs per input entry, indexed like faceInfoSet; entries with no face or no
        /// facet vertices stay null.
        /// </summary>
        internal MeshRenderingRun[][] run;

        /// <summary>
        /// Counts input entries, including skipped ones.
        /// </summary>
        public int Count {
            get {
                return this.run.Length;
            }
        }

        private VolumeExtractBodyGraphics() {
        }

        public static VolumeExtractBodyGraphics Create(Pair<FaceInfo, OblaLio.Geometry.Matrix>[] faceInfoSet) {
            VolumeExtractBodyGraphics volumeExtractBodyGraphics = new VolumeExtractBodyGraphics();
            volumeExtractBodyGraphics.run = new MeshRenderingRun[faceInfoSet.Length][];
            D3DHelper.MeshBuildData d3DMeshBuildData = new D3DHelper.MeshBuildData();
            D3DHelper.MeshBuildInfo buildInfo = new D3DHelper.MeshBuildInfo();
            D3DHelper.MeshBuildInfoTransformed buildInfoTransformed = new D3DHelper.MeshBuildInfoTransformed();
            d3DMeshBuildData.strideSize = CustomVertex.PositionNormal.StrideSize;
            d3DMeshBuildData.vbPagesList = new List<VertexBuffer>(32);
            d3DMeshBuildData.ibPagesList = new List<IndexBuffer>(32);
            d3DMeshBuildData.bodyDxRenderingList = new List<MeshRenderingRun>(32);
            d3DMeshBuildData.faceDxRenderingList = new List<MeshRenderingRun>(32);
            // Both capacities are cut by 3, keeping room for one more triangle in the temporary
            // buffers.
            d3DMeshBuildData.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 3;
            d3DMeshBuildData.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / d3DMeshBuildData.strideSize - 3;
            for (int index = 0; index < faceInfoSet.Length; ++index) {
                FaceInfoInternal faceInfoInternal = (FaceInfoInternal) faceInfoSet[index].First;
                if (faceInfoInternal != null && faceInfoInternal.FacetsVerticesCount > 0) {
                    // A null transform selects the untransformed builder.
                    if (faceInfoSet[index].Second == null) {
                        buildInfo.BuildMesh(faceInfoInternal, ref d3DMeshBuildData);
                    } else {
                        buildInfoTransformed.transform = faceInfoSet[index].Second;
                        buildInfoTransformed.BuildMesh(faceInfoInternal, ref d3DMeshBuildData);
                    }
                    // Copies whatever faceDxRenderingList holds right after this face's build.
                    volumeExtractBodyGraphics.run[index] = new MeshRenderingRun[d3DMeshBuildData.faceDxRenderingList.Count];
                    d3DMeshBuildData.faceDxRenderingList.CopyTo(volumeExtractBodyGraphics.run[index]);
                }
            }

            // Indices after bio that no run covers yet become one final body run of indexCount / 3
            // triangles.
            int indexCount = d3DMeshBuildData.ic - d3DMeshBuildData.bio;
            if (indexCount > 0) {
                MeshRenderingRun meshRenderingRun =
                    new MeshRenderingRun(d3DMeshBuildData.bpc, d3DMeshBuildData.bio, indexCount / 3);
                d3DMeshBuildData.bodyDxRenderingList.Add(meshRenderingRun);
            }

            // Flushes the last partly filled page if it holds any indices.
            if (d3DMeshBuildData.ic > 0)
                D3DHelper.AddPage(ref d3DMeshBuildData);
            if (d3DMeshBuildData.vbPagesList.Count > 0) {
                volumeExtractBodyGraphics.set.Vertices = new VertexBuffer[d3DMeshBuildData.vbPagesList.Count];
                volumeExtractBodyGraphics.set.Indices = new IndexBuffer[d3DMeshBuildData.ibPagesList.Count];
                d3DMeshBuildData.vbPagesList.CopyTo(volumeExtractBodyGraphics.set.Vertices);
                d3DMeshBuildData.ibPagesList.CopyTo(volumeExtractBodyGraphics.set.Indices);
            }

            return volumeExtractBodyGraphics;
        }

        /// <summary>
        /// Disposes every vertex and index page and clears the arrays, so a repeat call skips them.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.set.Vertices != null) {
                foreach (VertexBuffer vertex in this.set.Vertices)
                    vertex.Dispose();
                this.set.Vertices = null;
            }

            if (this.set.Indices != null) {
                foreach (IndexBuffer index in this.set.Indices)
                    index.Dispose();
                this.set.Indices = null;
            }

            this.run = null;
            base.Dispose(disposing);
        }
    }
}
