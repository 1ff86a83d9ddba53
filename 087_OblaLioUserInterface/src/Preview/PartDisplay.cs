using System;
using DxWrapper;
using OblaLio;
using OblaLio.Geometry;
using Matrix = DxWrapper.Matrix;
using ColorHls = OblaLio.ColorHls;
using ColorHlsF = OblaLio.ColorHlsF;
using HlsCone = OblaLio.HlsCone;
using Point = DxWrapper.Point;
using Rectangle = DxWrapper.Rectangle;
using Box = OblaLio.Box;

namespace Preview
{
	/// <summary>
	/// Describes extra info about a Face
	/// </summary>
	public class FaceInfo: FaceInfoInternal
	{
		internal ObjectId updateState;

		/// <inheritdoc />
		public FaceInfo()
		{
		}

		/// <inheritdoc />
		public FaceInfo(ObjectId id)
		{
			updateState = id;
		}

		internal void Clear()
		{
			base.ClearInternal();
		}

		internal FaceInfo Clone()
		{
			// Create a clone with a field-by-field copy.  Use base class copy.
			FaceInfo clone = (FaceInfo) MemberwiseClone();

			// Call the base class version to clone itself.
			clone.CloneInternal(false);
			return clone;
		}

		/// <summary>
		/// Same as Clone, but the base is told to copy its modifiable arrays as well, so edits to
		/// the clone do not reach this instance.
		/// </summary>
		internal FaceInfo CloneAndCopyModifiableArrays()
		{
			FaceInfo clone = (FaceInfo)MemberwiseClone();

			// Call the base class version to clone itself.
			clone.CloneInternal(true);
			return clone;
		}
	}

	public struct EdgeRenderingInfo
	{
		internal Vector3[] segments;

		internal Vector3[][] polylines;

		internal EdgeRenderingInfo(Vector3[][] polylines, Vector3[] segments)
		{
			this.polylines = polylines;
			this.segments = segments;
		}
	}

	/// <summary>
	/// Used for edges whose RenderingRun is not yet known or is not needed,
	/// ie, initial indexing or indexing for picking.
	/// </summary>
	struct EdgeInfoTmp
	{
		internal int modelerEdge;
		internal FaceInfo faceInfo;
		internal int faceEdgeTableIndex;
		internal EdgeByType type;

		/// <summary>
		/// Drops the rendering run and records the modeler edge number instead.
		/// </summary>
		internal EdgeInfoTmp(int modelerEdge, ref EdgeInfo edgeInfo)
		{
			this.modelerEdge = modelerEdge;
			this.faceInfo = edgeInfo.faceInfo;
			this.faceEdgeTableIndex = edgeInfo.faceEdgeTableIndex;
			this.type = edgeInfo.type;
		}
	};

	/// <summary>
	/// Used for real edge data, has rendering run
	/// </summary>
	struct EdgeInfo
	{
		internal FaceInfo faceInfo;
		internal int faceEdgeTableIndex;
		internal EdgeByType type;
		internal RenderingRun renderingRun;

		/// <summary>
		/// The rendering run starts as the default value until one is assigned.
		/// </summary>
		internal EdgeInfo(FaceInfo faceInfo, EdgeByType edgeType, int faceEdgeTableIndex)
		{
			this.faceInfo = faceInfo; 
			this.faceEdgeTableIndex =  faceEdgeTableIndex;
			type = edgeType;
			this.renderingRun = default(RenderingRun);
		}

		internal EdgeInfo(ref EdgeInfoTmp otherEdgeInfo, RenderingRun renderingRun)
		{
			this.faceInfo = otherEdgeInfo.faceInfo;
			this.faceEdgeTableIndex = otherEdgeInfo.faceEdgeTableIndex;
			this.type = otherEdgeInfo.type;
			this.renderingRun = renderingRun;
		}

		/// <summary>
		/// Copies another edge record but points it at a different face, for example a cloned
		/// FaceInfo.
		/// </summary>
		internal EdgeInfo(FaceInfo faceInfo, ref EdgeInfo otherEdgeInfo)
		{
			this.faceInfo = faceInfo;
			this.faceEdgeTableIndex = otherEdgeInfo.faceEdgeTableIndex;
			this.type = otherEdgeInfo.type;
			this.renderingRun = otherEdgeInfo.renderingRun;
		}

	};

	/// <summary>
	/// A Part Display represents a Part
	/// </summary>
	public class PartDisplay: IDisposable
	{
		internal PartDisplay(IPart part)
		{
			this.part = part;
		}
		internal readonly IPart part;

		internal MeshStatus meshStatus;

		/// <summary>
		/// Vertex stride defaults to the position plus normal layout.
		/// </summary>
		internal int strideSize = CustomVertex.PositionNormal.StrideSize;
		/// <summary>
		/// The D3D vertex buffer use for indexing faces.
		/// </summary>
		internal MeshRenderingSet dxFaces;

		/// <summary>
		/// The D3D vertex buffer for indexing edges.
		/// </summary>
		internal MeshRenderingSet dxEdges;

		/// <summary>
		/// Disposes the part mesh.
		/// </summary>
		public void DisposePartMesh()
		{
			// Buffers exist only once the mesh has gone past Empty, so an empty part is a no-op
			// and calling this twice is harmless.
			if (meshStatus > MeshStatus.Empty)
			{
				if (dxFaces.Vertices != null)
				{
					foreach (VertexBuffer vertexBuffer in dxFaces.Vertices)
						vertexBuffer.Dispose();
					// Each list is nulled after its buffers are disposed so a later call does not
					// dispose them a second time.
					dxFaces.Vertices = null;
				}
				if (dxFaces.Indices != null)
				{
					foreach (IndexBuffer indexBuffer in dxFaces.Indices)
						indexBuffer.Dispose();
					dxFaces.Indices = null;
				}
				if (dxEdges.Vertices != null)
				{
					foreach (VertexBuffer vertexBuffer in dxEdges.Vertices)
						vertexBuffer.Dispose();
					dxEdges.Vertices = null;
				}
				if (dxEdges.Indices != null)
				{
					foreach (IndexBuffer indexBuffer in dxEdges.Indices)
						indexBuffer.Dispose();
					dxEdges.Indices = null;
				}
				// Returning to Empty lets a later rebuild fill the mesh again and makes a repeated
				// Dispose do nothing.
				meshStatus = MeshStatus.Empty;
			}
		}

		/// <summary>
		/// Cleanup
		/// </summary>
		public void Dispose()
		{
			DisposePartMesh();
		}
	}
}
