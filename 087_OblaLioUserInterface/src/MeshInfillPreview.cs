/*
 * Holds and draws the preview geometry for a mesh infill. Lattice infills are drawn as instanced
 * cylinders, one per pair of entries in segments, in batches of at most 1000. Wall infill types
 * draw a six-vertex quad taken from the scene's last clip plane. Other types draw the stored
 * vertex buffers. A null graphics array signals through NeedUpdate that the preview must be
 * rebuilt, and Reset returns the object to that state.
 */
using System;
using DxWrapper;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	using Mesh = DxWrapper.Mesh;

	public class MeshInfillPreview : IDisposable
	{
		public double Offset;

		internal MeshInfillType type;

		internal bool isLattice;

		internal double thickness;

		internal double sideLength;

		internal double mininmalSurfacePercentage;

		internal Point3D low;

		internal Point3D high;

		/// <summary>
		/// These are buffers of PositionNormal triangle-list vertices. The first one is also what
		/// DrawBodyBox draws.
		/// </summary>
		internal VertexBuffer[] graphics;

		/// <summary>
		/// Each cylinder instance consumes two consecutive entries, so the length is read in pairs.
		/// </summary>
		internal Vector4[] segments;

		/// <summary>
		/// Requires graphics to be non-null and to hold at least one buffer.
		/// </summary>
		internal void DrawBodyBox()
		{
			Gx.Device.SetVertexBuffer(0, this.graphics[0], 0, CustomVertex.PositionNormal.StrideSize);
			Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 36);
		}

		internal void DrawMesh(GraphicsScene scene)
		{
			if (this.isLattice)
			{
				// The cylinder template is created lazily on the shared scene context, recreated
				// after disposal, and reused by every lattice draw.
				if (OblaLio.UserInterface.GraphicsSceneContext.cylinder == null || OblaLio.UserInterface.GraphicsSceneContext.cylinder.IsDisposed)
				{
					OblaLio.UserInterface.GraphicsSceneContext.cylinder = Gx.Device.CreateCylinderTemplate(48, 1, true);
				}
				Gx.Device.SetVertexBuffer(0, OblaLio.UserInterface.GraphicsSceneContext.cylinder.VertexBuffer, 0, CustomVertex.PositionNormalIndexed.StrideSize);
				Gx.Device.SetIndexBuffer(OblaLio.UserInterface.GraphicsSceneContext.cylinder.IndexBuffer);
				GraphicsBufferPositionNormalTextured dynamicPositionNormalTextured = Gx.Device.DynamicPositionNormalTextured;
				// One lock of the dynamic buffer holds at most 1000 instances. For example, 5000
				// entries form 2500 pairs, which is capped to 1000.
				int batchSize = this.segments.Length / 2;
				if (batchSize > 1000)
				{
					batchSize = 1000;
				}
				Gx.Device.Dynamic.Lock(batchSize, dynamicPositionNormalTextured);
				int instanceCount = 0;
				int segmentIndex = 0;
				while (segmentIndex < this.segments.Length)
				{
					Vector4 vector = this.segments[segmentIndex++];
					Vector4 start = this.segments[segmentIndex++];
					// A full batch is flushed before the pair just read is written. The new size
					// counts that pair plus the remaining ones. For 5000 entries, after 1000
					// instances segmentIndex is 2002, which gives (2998 / 2) + 1 = 1500, capped to
					// 1000.
					if (instanceCount == batchSize)
					{
						Gx.Device.Dynamic.Unlock();
						Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PositionNormalTextured.StrideSize);
						Gx.Device.DrawIndexedTriangleListInstanced(OblaLio.UserInterface.GraphicsSceneContext.cylinder.VertexCount, 0, OblaLio.UserInterface.GraphicsSceneContext.cylinder.FaceCount, instanceCount);
						instanceCount = 0;
						batchSize = (this.segments.Length - segmentIndex) / 2 + 1;
						if (batchSize == 0)
						{
							break;
						}
						if (batchSize > 1000)
						{
							batchSize = 1000;
						}
						Gx.Device.Dynamic.Lock(batchSize, dynamicPositionNormalTextured);
					}
					// Both entries of the pair are packed into one instance vertex on stream 1.
					dynamicPositionNormalTextured[instanceCount++] = new CustomVertex.PositionNormalTextured(vector.X, vector.Y, vector.Z, vector.W, start.X, start.Y, start.Z, start.W);
				}
				// This flushes the final partial batch.
				if (instanceCount > 0)
				{
					Gx.Device.Dynamic.Unlock();
					Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PositionNormalTextured.StrideSize);
					Gx.Device.DrawIndexedTriangleListInstanced(OblaLio.UserInterface.GraphicsSceneContext.cylinder.VertexCount, 0, OblaLio.UserInterface.GraphicsSceneContext.cylinder.FaceCount, instanceCount);
					return;
				}
			}
			else
			{
				// Wall types ignore graphics and copy the six vertices belonging to the last clip
				// plane. For example, clipPlaneCount 2 starts at index 6. At least one clip plane
				// is required.
				if (this.type == MeshInfillType.Walls || this.type == MeshInfillType.XWalls || this.type == MeshInfillType.YWalls || this.type == MeshInfillType.ZWalls || this.type == MeshInfillType.XYZWalls)
				{
					GraphicsBufferPositionNormal dynamicPositionNormal = Gx.Device.DynamicPositionNormal;
					int vertexIndex = 0;
					int sourceIndex = (scene.clipPlaneCount - 1) * 6;
					Gx.Device.DynamicSmall.Lock(6, dynamicPositionNormal);
					dynamicPositionNormal[vertexIndex++] = scene.clipPlaneRendering[sourceIndex++];
					dynamicPositionNormal[vertexIndex++] = scene.clipPlaneRendering[sourceIndex++];
					dynamicPositionNormal[vertexIndex++] = scene.clipPlaneRendering[sourceIndex++];
					dynamicPositionNormal[vertexIndex++] = scene.clipPlaneRendering[sourceIndex++];
					dynamicPositionNormal[vertexIndex++] = scene.clipPlaneRendering[sourceIndex++];
					dynamicPositionNormal[vertexIndex++] = scene.clipPlaneRendering[sourceIndex++];
					Gx.Device.DynamicSmall.Unlock();
					Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionNormal.StrideSize);
					Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 6);
					return;
				}
				if (this.graphics != null)
				{
					for (int i = 0; i < this.graphics.Length; i++)
					{
						Gx.Device.SetVertexBuffer(0, this.graphics[i], 0, CustomVertex.PositionNormal.StrideSize);
						// The count is derived as buffer size divided by vertex stride.
						Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, this.graphics[i].Size / CustomVertex.PositionNormal.StrideSize);
					}
				}
			}
		}

		public bool NeedUpdate
		{
			get
			{
				return this.graphics == null;
			}
		}

		public double MinimalSurfacePercentage
		{
			get
			{
				return this.mininmalSurfacePercentage;
			}
		}

		/// <summary>
		/// Disposes every buffer and clears the segments, after which NeedUpdate returns true.
		/// </summary>
		public void Reset()
		{
			if (this.graphics != null)
			{
				VertexBuffer[] buffers = this.graphics;
				for (int i = 0; i < buffers.Length; i++)
				{
					buffers[i].Dispose();
				}
				this.graphics = null;
			}
			this.segments = null;
		}

		public void Dispose()
		{
			this.Reset();
		}
	}
}
