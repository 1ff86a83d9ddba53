/*
 * Previews a solid body, either whole or limited to the faces listed in Faces. A temporary body
 * display is created from Solid on first use and faceted when needed. With Faces set, the
 * rendering runs of those faces and of their edges are collected from the display's per-face and
 * per-edge tables, and the bound box becomes the union of those faces' mesh boxes. DrawFaces and
 * DrawEdges read display and the collected runs without checks, so EnsureGraphics has to run
 * first. Reset discards the display so the next use rebuilds it.
 */
using System;
using System.Collections.Generic;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using static DxWrapper.CustomVertex;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	public class CreateSubDPreview : IDisposable
	{
		public void Dispose()
		{
			this.Faces = null;
			this.Solid = null;
			this.Transform = null;
			if (this.display != null)
			{
				this.display.Dispose();
				this.display = null;
				this.faceBoxReady = false;
				this.faces = null;
				this.edges = null;
			}
		}

		public void Reset()
		{
			if (this.display != null)
			{
				this.display.Dispose();
				this.display = null;
				this.faceBoxReady = false;
				this.faces = null;
				this.edges = null;
			}
		}

		/// <summary>
		/// Without Faces the whole display box is used. Otherwise the union is computed once and
		/// cached until the display is recreated or refaceted. Faces absent from the table add
		/// nothing, so a list with no matches gives Box.Empty.
		/// </summary>
		public Box GetBoundBox()
		{
			if (this.Solid == null)
			{
				return Box.Empty;
			}
			this.EnsureDisplay();
			if (this.Faces == null)
			{
				return display.BoundingBox;
			}
			if (!this.faceBoxReady)
			{
				this.faceBox = Box.Empty;
				this.faceBoxReady = true;
				foreach (IFace face in this.Faces)
				{
					if (this.display.perFaceInfo.TryGetValue(face, out IFaceInfo item))
					{
						this.faceBox += item.MeshBox;
					}
				}
			}
			return this.faceBox;
		}

		/// <summary>
		/// A new display or new faceting clears the cached box and run lists, because they describe
		/// the previous mesh.
		/// </summary>
		internal void EnsureDisplay()
		{
			if (this.display == null)
			{
				this.display = new BodyDisplayTmp(this.Solid, true);
				this.faceBoxReady = false;
				this.faces = null;
				this.edges = null;
			}
			if (!this.display.isFacetingReady)
			{
				this.display.BuildBodyFaceting(true, GraphicsSceneContext.TessellationQuality, 0.0, null);
				this.faceBoxReady = false;
				this.faces = null;
				this.edges = null;
			}
		}

		internal void EnsureGraphics()
		{
			if (this.Solid != null)
			{
				this.EnsureDisplay();
				// The runs are dropped before the mesh is rebuilt, so they are collected again
				// from the new mesh below.
				if (!this.display.partDisplay.meshReady)
				{
					this.faces = null;
					this.edges = null;
					this.display.EnsureGraphics();
				}
				if (this.Faces != null && this.faces == null)
				{
					this.faces = new List<MeshRenderingRun>();
					this.edges = new List<RenderingRun>();
					// An edge shared by two listed faces is collected only once.
					HashSet<IEdge> edgeSet = new HashSet<IEdge>();
					foreach (IFace face in this.Faces)
					{
						FaceInfoInternal item;
						if (this.display.perFaceInfo.TryGetValue(face, out IFaceInfo value))
						{
							item = (FaceInfoInternal)value;
							if (item.FaceRendering != null)
							{
								this.faces.AddRange(item.FaceRendering);
							}
						}
						foreach (IEdge edge in face.Edges)
						{
							if (edgeSet.Add(edge))
							{
								EdgeInfo item2;
								if (this.display.perEdgeInfo.TryGetValue(edge.Key.Value, out item2))
								{
									this.edges.Add(item2.renderingRun);
								}
							}
						}
					}
					edgeSet.Clear();
				}
			}
		}

		internal void DrawFaces()
		{
			if (this.Faces == null)
			{
				this.display.DrawMesh();
				return;
			}
			Gx.Device.DrawFacets(ref this.display.partDisplay.dxFaces, this.faces, this.display.strideSize);
		}

		internal void DrawEdges()
		{
			if (this.Faces == null)
			{
				this.display.DrawTangentEdges();
				this.display.DrawRegularEdges();
				return;
			}
			Gx.Device.DrawLines(ref this.display.partDisplay.dxEdges, this.edges, PositionOnly.StrideSize);
		}

		public ISolidBody Solid;
		public Matrix Transform;
		public IFace[] Faces;
		internal BodyDisplayTmp display;
		internal List<MeshRenderingRun> faces;
		internal List<RenderingRun> edges;
		internal Box faceBox;
		internal bool faceBoxReady;
	}
}
