/*
 * Issues the draw calls for a body's analysis mesh faces and its edge wireframe on Gx.Device. Each
 * mesh face run names a buffer slot in melmedexMesh.surfSet plus a start index and triangle count.
 * DrawMeshMesh walks the body, partial, body-specific and face-specific run lists, either drawing
 * them directly or passing a graphics set to DrawMelmedexMesh, which chooses mesh or body runs per
 * category and hands them to DrawMelmedexMeshRendering. Every colour override saves the device
 * material, sets diffuse and ambient, draws, then puts the saved material back, so later draws
 * keep the earlier look. DrawWire selects and lazily builds one of three cached wire renderings,
 * then draws each visible edge category through DrawCurves or RenderWireRun.
 */
using System;
using System.Diagnostics;
using System.Text;
using OblaLio.Geometry;
using DxWrapper;

namespace OblaLio.UserInterface
{
	///////////////////////////////////////////////////////////////////////////////
	public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay
	///////////////////////////////////////////////////////////////////////////////
	{
		#region Private

		///////////////////////////////////////////////////////////////////////////////
		internal void DrawMeshMesh()
		///////////////////////////////////////////////////////////////////////////////
		{

			// Every surfSet buffer is bound with this stride, and each buffer's byte Size divided
			// by it gives the vertex count passed to the draw; for example, with a 24-byte stride
			// a 48000-byte buffer would give 2000 vertices.
			int surfSetStride = DxWrapper.CustomVertex.PositionNormalIndexed.StrideSize;

			// Good and bad faces
			if (melmedexMesh.pending == false && melmedexMesh.bodyFaceRendering != null)
			{
				// Body face runs are drawn only once the mesh is no longer pending. Each run binds
				// its own vertex and index buffer pair from surfSet by bufferIndex, so consecutive
				// runs may use different slots.
				foreach (var run in melmedexMesh.bodyFaceRendering)
				{
					int index = run.bufferIndex;

					Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
					Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
					Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
				}
			}

			// Partial faces
			if (melmedexMesh.partialFaceRendering != null)
			{
				// The device material is saved here and restored after the loop, so the
				// partial-face colour does not carry over to the body-specific and face-specific
				// draws that follow.
				Material oldMaterial = Gx.Device.Material;
				Material material = oldMaterial;

				ColorValue color;
				// With no sectioned-face colour set, a colour is derived from the current diffuse
				// through DrawOpaqueSetupColor. In both branches the current diffuse alpha is
				// passed along with the colour.
				if (GraphicsSceneContext.amiSectionedMeshFaceColor.IsEmpty)
				{
					System.Drawing.Color tempColor = GraphicsScene.DrawOpaqueSetupColor(material.Diffuse, 255, true);
					color = ColorValue.FromColorValue(material.Diffuse.A, tempColor);
				}
				else
				{
					color = ColorValue.FromColorValue(material.Diffuse.A, GraphicsSceneContext.amiSectionedMeshFaceColor);
				}
				material.Diffuse = color;
				material.Ambient = color;

				// The override is applied once, before the loop, so every partial run shares it.
				Gx.Device.SetMaterial(material);

				foreach (var run in melmedexMesh.partialFaceRendering)
				{
					int index = run.bufferIndex;
					Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
					Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
					Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
				}
				Gx.Device.SetMaterial(oldMaterial);
			}

			// Draw MeshNodeRequest meshes
			if (GraphicsSceneContext.AmiShowBodySpecifiMesh)
			{
				// With body-specific display on, the per-category colour overrides in
				// DrawMelmedexMesh apply. Otherwise the runs draw with whatever material is
				// current.
				DrawMelmedexMesh(melmedexMesh.bodySpec);
			}
			else
			{
				//Draw good faces
				if (melmedexMesh.bodySpec.bodyNewFaceRendering != null)
				{
					// Without body-specific display, the new, bad and dirty runs are drawn in that
					// order in the current material, and, unlike the first block, without checking
					// the pending flag.
					foreach (var run in melmedexMesh.bodySpec.bodyNewFaceRendering)
					{
						int index = run.bufferIndex;
						Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
						Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
						Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
					}
				}

				//Draw bad faces
				if (melmedexMesh.bodySpec.bodyBadFaceRendering != null)
				{
					foreach (var run in melmedexMesh.bodySpec.bodyBadFaceRendering)
					{
						int index = run.bufferIndex;

						Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
						Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
						Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
					}
				}

				//Draw dirty faces
				if (melmedexMesh.bodySpec.bodyOldFaceRendering != null)
				{
					foreach (var run in melmedexMesh.bodySpec.bodyOldFaceRendering)
					{
						int index = run.bufferIndex;

						Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
						Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
						Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
					}
				}

				//Draw defeature faces
				if (GraphicsSceneContext.AmiShowDefeatured
					&& melmedexMesh.bodySpec.bodyDefFaceRendering != null)
				{
					// Defeatured faces get their own colour only on the DirectX9 technique, when a
					// defeature colour is set and no cross section is being drawn. In every other
					// case they go to the plain loop below in the current material.
					if (Device.TechniqueInternal == Technique.DirectX9
						&& GraphicsSceneContext.amiDefMeshFaceColor.IsEmpty == false
						&& !GraphicsSceneContext.paintScene.drawCrossSection)
					{
						// Saved here and restored once the loop ends, so the defeature colour
						// stays confined to these runs.
						Material oldMaterial = Gx.Device.Material;
						Material material = oldMaterial;

						ColorValue newColor = ColorValue.FromColorValue(material.Diffuse.A, GraphicsSceneContext.amiDefMeshFaceColor);
						material.Diffuse = newColor;
						material.Ambient = newColor;
						Gx.Device.SetMaterial(material);

						foreach (var run in melmedexMesh.bodySpec.bodyDefFaceRendering)
						{
							int index = run.bufferIndex;

							Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
							Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
							Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
						}

						Gx.Device.SetMaterial(oldMaterial);
					}
					else
					{
						// Same runs as above, drawn in whatever material is current.
						foreach (var run in melmedexMesh.bodySpec.bodyDefFaceRendering)
						{
							int index = run.bufferIndex;

							Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
							Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
							Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
						}
					}
				}
			}

			// Draw faceevaluationrequest meshes
			if (GraphicsSceneContext.AmiShowFaceSpecifiMesh)
			{
				// Same choice as for bodySpec, applied to the face-specific graphics set. The else
				// branch below mirrors the body-specific one, run list for run list, including the
				// defeature colour test.
				DrawMelmedexMesh(melmedexMesh.faceSpec);
			}
			else
			{
				//Draw good faces
				if (melmedexMesh.faceSpec.bodyNewFaceRendering != null)
				{
					foreach (var run in melmedexMesh.faceSpec.bodyNewFaceRendering)
					{
						int index = run.bufferIndex;
						Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
						Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
						Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
					}
				}

				//Draw bad faces
				if (melmedexMesh.faceSpec.bodyBadFaceRendering != null)
				{
					foreach (var run in melmedexMesh.faceSpec.bodyBadFaceRendering)
					{
						int index = run.bufferIndex;

						Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
						Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
						Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
					}
				}

				//Draw dirty faces
				if (melmedexMesh.faceSpec.bodyOldFaceRendering != null)
				{
					foreach (var run in melmedexMesh.faceSpec.bodyOldFaceRendering)
					{
						int index = run.bufferIndex;

						Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
						Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
						Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
					}
				}

				//Draw defeature faces
				if (GraphicsSceneContext.AmiShowDefeatured
					&& melmedexMesh.faceSpec.bodyDefFaceRendering != null)
				{
					if (Device.TechniqueInternal == Technique.DirectX9
						&& GraphicsSceneContext.amiDefMeshFaceColor.IsEmpty == false
						&& !GraphicsSceneContext.paintScene.drawCrossSection)
					{
						Material oldMaterial = Gx.Device.Material;
						Material material = oldMaterial;

						ColorValue newColor = ColorValue.FromColorValue(material.Diffuse.A, GraphicsSceneContext.amiDefMeshFaceColor);
						material.Diffuse = newColor;
						material.Ambient = newColor;
						Gx.Device.SetMaterial(material);

						foreach (var run in melmedexMesh.faceSpec.bodyDefFaceRendering)
						{
							int index = run.bufferIndex;

							Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
							Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
							Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
						}
						Gx.Device.SetMaterial(oldMaterial);
					}
					else
					{
						foreach (var run in melmedexMesh.faceSpec.bodyDefFaceRendering)
						{
							int index = run.bufferIndex;

							Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[index], 0, surfSetStride);
							Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[index]);
							Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
						}
					}
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		private static void DrawMelmedexMeshRendering(ref MeshRenderingSet set, MeshRenderingRun[] runs)
		///////////////////////////////////////////////////////////////////////////////
		{
			// Shared run loop for DrawMelmedexMesh. Each run rebinds buffers from its bufferIndex
			// slot of set and draws primitiveCount triangles from startIndex. An empty runs array
			// draws nothing, and a null one would throw in the foreach, so every caller checks for
			// null first.
			int surfSetStride = DxWrapper.CustomVertex.PositionNormalIndexed.StrideSize;

			foreach (var run in runs)
			{
				int index = run.bufferIndex;

				Gx.Device.SetVertexBuffer(0, set.Vertices[index], 0, surfSetStride);
				Gx.Device.SetIndexBuffer(set.Indices[index]);
				Gx.Device.DrawIndexedTriangleList(set.Vertices[index].Size / surfSetStride, run.startIndex, run.primitiveCount);
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		private void DrawMelmedexMesh(AnalysisMesh.Graphics gfx)
		///////////////////////////////////////////////////////////////////////////////
		{
			// Good faces
			if (GraphicsSceneContext.AmiShowMeshed && gfx.meshNewFaceRendering != null)
			{
				// When UseMeshColorOverride returns false for the good-face colour, the runs draw
				// in the current material with no tint.
				if (UseMeshColorOverride(melmedexMesh, ref GraphicsSceneContext.amiGoodMeshFaceColor))
				{
					var device = Gx.Device;
					Material oldMaterial = device.Material;
					Material material = oldMaterial;
					ColorValue newColor;
					// A pending mesh without auto update is tinted with the dirty-face colour. For
					// example, pending true with auto update false picks amiOldMeshFaceColor, and
					// any other combination picks amiGoodMeshFaceColor.
					if (melmedexMesh.pending && !GraphicsSceneContext.amiMeshingAutoUpdate)
					{
						newColor = GraphicsSceneContext.amiOldMeshFaceColor;
					}
					else
					{
						newColor = GraphicsSceneContext.amiGoodMeshFaceColor;
					}
					// The chosen colour is rebuilt with the current diffuse alpha before it
					// replaces both diffuse and ambient.
					newColor = ColorValue.FromColorValue(material.Diffuse.A, newColor);
					material.Diffuse = newColor;
					material.Ambient = newColor;
					device.SetMaterial(material);

					DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.meshNewFaceRendering);

					// Restores the saved material so later categories and callers do not inherit
					// the good-face tint.
					device.SetMaterial(oldMaterial);
				}
				else
				{
					DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.meshNewFaceRendering);
				}
			}
			else if (gfx.bodyNewFaceRendering != null && melmedexMesh.pending == false)
			{
				// Fallback used when mesh display is off or there are no mesh runs: the body's own
				// new-face runs, drawn only when the mesh is not pending and in the current
				// material.
				DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.bodyNewFaceRendering);
			}

			// Bad faces
			if (GraphicsSceneContext.AmiShowFailed && gfx.meshBadFaceRendering != null)
			{
				// Same pattern as the good faces, with the failed-face colour as the default tint
				// and the same pending, no-auto-update switch to the dirty colour.
				if (UseMeshColorOverride(melmedexMesh, ref GraphicsSceneContext.amiFailedMeshFaceColor))
				{
					var device = Gx.Device;
					Material oldMaterial = device.Material;
					Material material = oldMaterial;

					ColorValue newColor;
					if (melmedexMesh.pending && !GraphicsSceneContext.amiMeshingAutoUpdate)
					{
						newColor = GraphicsSceneContext.amiOldMeshFaceColor;
					}
					else
					{
						newColor = GraphicsSceneContext.amiFailedMeshFaceColor;
					}
					newColor = ColorValue.FromColorValue(material.Diffuse.A, newColor);
					material.Diffuse = newColor;
					material.Ambient = newColor;
					device.SetMaterial(material);

					DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.meshBadFaceRendering);

					device.SetMaterial(oldMaterial);
				}
				else
				{
					DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.meshBadFaceRendering);
				}
			}
			else if (gfx.bodyBadFaceRendering != null && melmedexMesh.pending == false)
			{
				DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.bodyBadFaceRendering);
			}

			// Dirty faces
			if (GraphicsSceneContext.AmiShowDirty && gfx.meshOldFaceRendering != null)
			{
				// Dirty faces do not go through UseMeshColorOverride. They use the same DirectX9,
				// non-empty colour and no cross-section test as the defeature branches in
				// DrawMeshMesh.
				if (Device.TechniqueInternal == Technique.DirectX9
					&& GraphicsSceneContext.amiOldMeshFaceColor.IsEmpty == false
					&& !GraphicsSceneContext.paintScene.drawCrossSection)
				{
					var device = Gx.Device;
					Material oldMaterial = device.Material;
					Material material = oldMaterial;

					ColorValue newColor = ColorValue.FromColorValue(material.Diffuse.A, GraphicsSceneContext.amiOldMeshFaceColor);
					material.Diffuse = newColor;
					material.Ambient = newColor;
					device.SetMaterial(material);

					DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.meshOldFaceRendering);

					device.SetMaterial(oldMaterial);
				}
				else
				{
					DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.meshOldFaceRendering);
				}
			}
			else if (gfx.bodyOldFaceRendering != null && melmedexMesh.pending == false)
			{
				// The pending check keeps body runs from being drawn alongside a mesh that is
				// still being computed.
				DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.bodyOldFaceRendering);
			}

			// Defeature faces
			if (GraphicsSceneContext.AmiShowDefeatured && gfx.bodyDefFaceRendering != null)
			{
				// Defeatured faces have no mesh and body pair. Only bodyDefFaceRendering is used,
				// and nothing is drawn when the flag is off.
				if (UseMeshColorOverride(melmedexMesh, ref GraphicsSceneContext.amiDefMeshFaceColor))
				{
					var device = Gx.Device;
					Material oldMaterial = device.Material;
					Material material = oldMaterial;

					ColorValue newColor;
					// Same rule as the other categories: a pending mesh without auto update shows
					// in the dirty-face colour rather than the defeature colour.
					if (melmedexMesh.pending && GraphicsSceneContext.amiMeshingAutoUpdate == false)
					{
						newColor = GraphicsSceneContext.amiOldMeshFaceColor;
					}
					else
					{
						newColor = GraphicsSceneContext.amiDefMeshFaceColor;
					}
					newColor = ColorValue.FromColorValue(material.Diffuse.A, newColor);
					material.Diffuse = newColor;
					material.Ambient = newColor;
					device.SetMaterial(material);

					DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.bodyDefFaceRendering);

					device.SetMaterial(oldMaterial);
				}
				else
				{
					DrawMelmedexMeshRendering(ref melmedexMesh.surfSet, gfx.bodyDefFaceRendering);
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		private void RenderWireRun(BodyWireRendering rendering, int start)
		///////////////////////////////////////////////////////////////////////////////
		{
			// Draws one thin-line run described by dxRange[start]. Its lines begin at startIndex
			// in block blockIndex and may continue into the following blocks, each block having
			// its vertex and index buffer at the same array position.
			VertexBuffer[] vertex = rendering.dxVertex;
			IndexBuffer[] vertexIndex = rendering.dxVertexIndex;
			RenderingRun range = rendering.dxRange[start];

			// A run with an entryCount of zero or less binds no buffers and draws nothing.
			int entryCount = range.entryCount;
			if (entryCount > 0)
			{
				int block = range.blockIndex;
				int startIndex = range.startIndex;

				Gx.Device.SetVertexBuffer(0, vertex[block], 0, CustomVertex.PositionOnly.StrideSize);
				Gx.Device.SetIndexBuffer(vertexIndex[block]);

				// Starting the loop in the middle of the primitive index range
				int midIndexCount = vertexIndex[block].Size / 4 - startIndex / 2;
				// midIndexCount is taken as the lines left in the current block: Size / 4 counts
				// 4-byte units of index data and startIndex / 2 counts the index pairs before the
				// run. Example: a 4000-byte index buffer gives 1000 and startIndex 600 gives 300,
				// so 700 lines remain; with entryCount 1000 the loop runs.
				while (midIndexCount < entryCount)
				{
					// The post-increment draws with the current block's vertex count and then
					// advances block, so the rebinding below targets the next block.
					Gx.Device.DrawIndexedLineList(vertex[block++].Size / CustomVertex.PositionOnly.StrideSize, startIndex, midIndexCount);

					Gx.Device.SetVertexBuffer(0, vertex[block], 0, CustomVertex.PositionOnly.StrideSize);
					Gx.Device.SetIndexBuffer(vertexIndex[block]);

					entryCount -= midIndexCount;
					// Later blocks are entered at index 0, so their full Size / 4 is available. In
					// the example, entryCount drops to 300, and a next 4000-byte block gives 1000,
					// which covers it and ends the loop.
					midIndexCount = vertexIndex[block].Size / 4;
					startIndex = 0;
				}

				// Draws the remaining lines, which is the whole run when it fits in its first
				// block.
				Gx.Device.DrawIndexedLineList(vertex[block].Size / CustomVertex.PositionOnly.StrideSize, startIndex, entryCount);
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		public void DrawWire(EdgeDisplayOptions options, LineWeightInfo lineWeightInfo)
		///////////////////////////////////////////////////////////////////////////////
		{
			// The vertex field gates all wire drawing; when it is null the method neither builds
			// nor draws anything.
			if (vertex != null)
			{
				// Line weight and caps select one of three cached renderings: thick with round
				// caps, thick, or thin. Each is created on first use with renderingSet.Length and
				// reused on later calls.
				bool useLines = lineWeightInfo.UseLineWeight;
				bool useCaps = lineWeightInfo.UseLineCaps;
				BodyWireRendering rendering;
				if (useLines)
				{
					if (useCaps)
					{
						if (renderingThickRound == null)
						{
							renderingThickRound = new BodyWireRendering(renderingSet.Length);
						}
						rendering = renderingThickRound;
					}
					else
					{
						if (renderingThick == null)
						{
							renderingThick = new BodyWireRendering(renderingSet.Length);
						}
						rendering = renderingThick;
					}
				}
				else
				{
					if (renderingThin == null)
					{
						renderingThin = new BodyWireRendering(renderingSet.Length);
					}
					rendering = renderingThin;
				}

				// The chosen rendering's device buffers are built only while dxVertex is still
				// null, so the other two modes stay unbuilt until they are requested.
				if (rendering.dxVertex == null)
				{
					BuildWireRendering(rendering, useLines, useCaps, lineWeightInfo);
				}

				VertexBuffer[] dxVertex = rendering.dxVertex;
				IndexBuffer[] dxVertexIndex = rendering.dxVertexIndex;
				RenderingRun[] dxRange = rendering.dxRange;
				try
				{
					#region Drawing
					// Each edge category draws from its own dxRange entry, indexed by its
					// dxRenderingStart. Weighted lines go to DrawCurves with that range and all
					// vertex buffers, and thin lines go to RenderWireRun, which binds the matching
					// index buffers itself.
					if (options.ShowRegularEdges && visibleRegular != null)
					{
						try
						{
							if (useLines)
							{
								Gx.Device.DrawCurves(dxRange[visibleRegular.dxRenderingStart], dxVertex, CustomVertex.PositionOnly.StrideSize);
							}
							else
							{
								RenderWireRun(rendering, visibleRegular.dxRenderingStart);
							}
						}
						catch (Exception ex)
						{
							// The exception is passed to the debug helper and then rethrown
							// unchanged, so callers still see the draw failure.
							DebugOnDrawWireException(dxVertex, dxVertexIndex, dxRange, ex);
							throw;
						}
					}
					if (options.ShowLaminarEdges && visibleLaminar != null)
					{
						try
						{
							if (useLines)
							{
								Gx.Device.DrawCurves(dxRange[visibleLaminar.dxRenderingStart], dxVertex, CustomVertex.PositionOnly.StrideSize);
							}
							else
							{
								RenderWireRun(rendering, visibleLaminar.dxRenderingStart);
							}
						}
						catch (Exception ex)
						{
							DebugOnDrawWireException(dxVertex, dxVertexIndex, dxRange, ex);
							throw;
						}
					}
					if (options.ShowTangentEdges && visibleTangent != null)
					{
						try
						{
							if (useLines)
							{
								Gx.Device.DrawCurves(dxRange[visibleTangent.dxRenderingStart], dxVertex, CustomVertex.PositionOnly.StrideSize);
							}
							else
							{
								RenderWireRun(rendering, visibleTangent.dxRenderingStart);
							}
						}
						catch (Exception ex)
						{
							DebugOnDrawWireException(dxVertex, dxVertexIndex, dxRange, ex);
							throw;
						}
					}
					// Flat bend edges are drawn only for an unfolded body, and they follow the
					// scene-wide ShowFlatTangentEdges flag rather than options.
					if (this.unfolded && GraphicsSceneContext.ShowFlatTangentEdges && this.visibleFlatBend != null)
					{
						try
						{
							if (useLines)
							{
								Gx.Device.DrawCurves(dxRange[visibleFlatBend.dxRenderingStart], dxVertex, CustomVertex.PositionOnly.StrideSize);
							}
							else
							{
								RenderWireRun(rendering, visibleFlatBend.dxRenderingStart);
							}
						}
						catch (Exception ex)
						{
							DebugOnDrawWireException(dxVertex, dxVertexIndex, dxRange, ex);
							throw;
						}

					}
					#endregion
				}
				catch (Exception ex)
				{
					// Failures anywhere in the drawing region reach this handler and are rethrown.
					// When DEBUG is not defined, the helper call is removed at compile time and
					// only the rethrow remains.
					DebugOnDrawWireException(dxVertex, dxVertexIndex, dxRange, ex);
					throw;
				}
			}
		}

		#region Debug Helpers

		/// <summary>
		/// Because of the DEBUG condition, calls to this method are dropped at compile time in
		/// other builds. It assembles the prefix, the index i and set.DebugToString() in a
		/// StringBuilder, and any exception raised on the way is swallowed so the helper never
		/// replaces the exception being handled.
		/// </summary>
		[Conditional("DEBUG")]
		private void DebugOnDrawWireRenderingSetException(string prefix, WireRenderingSet set, int i, Exception e)
		{
			try
			{
				StringBuilder sb = new StringBuilder(prefix);
				sb.Append("i = ");
				sb.Append(i.ToString());
				sb.Append("; ");
				sb.Append(set.DebugToString());
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Also DEBUG-only. After the object's ToString(), it notes for each wire array either that
		/// it is null or its Length, and it swallows any exception raised while doing so.
		/// </summary>
		[Conditional("DEBUG")]
		private void DebugOnDrawWireException(VertexBuffer[] dxVertex, IndexBuffer[] dxVertexIndex, RenderingRun[] dxRange, Exception e)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(ToString());
				sb.Append(":");
				if (dxVertex == null) { sb.Append("dxVertex == null, "); }
				else { sb.Append("dxVertex.Length="); sb.Append(dxVertex.Length.ToString()); }
				sb.Append(", ");
				if (dxVertexIndex == null) { sb.Append("dxVertexIndex == null"); }
				else { sb.Append("dxVertexIndex.Length="); sb.Append(dxVertexIndex.Length.ToString()); }
				sb.Append(", ");
				if (dxRange == null) { sb.Append("dxRange == null"); }
				else { sb.Append("dxRange.Length="); sb.Append(dxRange.Length.ToString()); }
			}
			catch (Exception)
			{ }
		}

		#endregion Debug Helpers

		#endregion
	}
}
