/*
 * Turns a mesh bias setting into segment lengths along an edge, and draws the blocking mesh:
 * opaque faces, transparent faces, edge wireframe, a mesh-quality colour legend and start/end
 * labels on a block edge. The three mesh passes share one pattern: pick a shader and save device
 * state, begin the program and primitive list, push a transform, walk the RenderBlockingItems
 * binding each run's vertex and index buffers, then end drawing and put the saved state back. Each
 * item's materialGraphics holds its opaque materials first (opaqueMatCnt entries), then its
 * transparent ones (transpMatCnt entries), and the wire pass walks all of them. A non-empty
 * GraphicsSceneContext.amiGoodMeshFaceColor replaces the per-material face and edge colours in
 * every pass.
 */
using System;
using System.Drawing;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.BlockModeler;
using OblaLio.Api.V21.Extensibility;
using BriveVik.MeshModeler;
using Font = DxWrapper.Font;


#pragma warning disable 1591

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// Maps biasFactor and biasType onto one signed ratio: a positive ratio gives a one-sided
		/// geometric spread, a negative one a spread that is symmetric about the middle. A negative
		/// biasFactor therefore swaps which of the two spreads the non-negating cases get.
		/// </summary>
		public static double[] CalculateBiasLocations(int iNdiv, double init_spacing, double lineLength, double biasFactor, AnalysisMeshControlBiasType biasType)
		{
			double space_ratio = biasFactor;

			// Zero would make the inverted cases divide by zero, so it falls back to 1, the even
			// spread.
			if (space_ratio == 0)
				space_ratio = 1;

			// Total number of divisions is user defined
			switch (biasType)
			{
				// Inverting makes segments shrink along the line when biasFactor > 1; for example
				// 4 becomes 0.25, so the first segment is the largest.
				case AnalysisMeshControlBiasType.START_SPACING_SMALLER:
					space_ratio = 1 / space_ratio;
					break;
				// Negating selects the symmetric spread, where the middle segment is biasFactor
				// times the end segments.
				case AnalysisMeshControlBiasType.INI_SPACE_RATIO:
					space_ratio = -space_ratio;
					break;
				// Symmetric spread with the inverse ratio, so for biasFactor > 1 the middle
				// segments are smaller than the ends.
				case AnalysisMeshControlBiasType.RATIO_SPACE_RATIO:
					space_ratio = -1 / space_ratio;
					break;
				case AnalysisMeshControlBiasType.START_SPACING_LARGER:
					break;
				case AnalysisMeshControlBiasType.SPACE_RATIO:
					break;
				// Any other bias type gets ratio 1, which gives equal segments.
				default:
					space_ratio = 1;
					break;
			}

			// calculate the spacing along the line
			return CalculateBiasLocationDistribution(iNdiv, space_ratio, init_spacing, lineLength);
		}

		/// <summary>
		/// Returns num_divs segment lengths, not positions, and they add up to lineLength up to
		/// rounding. num_divs must be at least 1, because aratio[0] is written on every path.
		/// </summary>
		public static double[] CalculateBiasLocationDistribution(int num_divs, double space_ratio, double init_spacing, double lineLength)
		{
		  double[] aratio = new double[num_divs];
		  double[] space = new double[num_divs];
		  double gradient;
		  double sum;
		  // With one division the ratio is meaningless, and the single segment is the whole line.
		  if (num_divs == 1)
		  {
			aratio[0] = 1;
			sum = 1;
		  }
		  else if (space_ratio > 0.0)
		  {
			// The gradient is chosen so the last weight over the first weight equals space_ratio.
			// For example, 3 divisions with ratio 4 give gradient 2 and weights 1, 2, 4 (sum 7),
			// so the segments are L/7, 2L/7, 4L/7.
			gradient = Math.Pow(space_ratio, 1.0 / (num_divs - 1));
			aratio[0] = 1.0;
			sum = 1.0;
			for (int k = 1; k < num_divs; ++k)
			{
			  aratio[k] = aratio[k - 1] * gradient;
			  sum += aratio[k];
			}
		  }
		  else
		  {
			// Weights are filled from both ends towards the centre, each end starting at 1, so the
			// result is mirror-symmetric.
			double ratio = Math.Abs(space_ratio);
			int num_half = (int)(0.5 * num_divs);
			if (num_divs % 2 == 1)
			{
			  gradient = Math.Pow(ratio, 1.0 / (double)num_half);
			}
			else
			{
			  // With an even count the two middle weights are equal, so the peak is reached after
			  // num_half-1 steps. For 4 divisions with ratio 4 the weights are 1, 4, 4, 1 (sum
			  // 10). For 2 divisions the loop does not run, so the gradient is never used.
			  gradient = Math.Pow(ratio, 1.0 / ((double)num_half - 1.0));
			}
			aratio[0] = 1.0;
			aratio[num_divs - 1] = 1.0;
			sum = 2.0;
			int k;
			for (k = 1; k < num_half; ++k)
			{
			  aratio[k] = aratio[k - 1] * gradient;
			  sum += aratio[k];
			  aratio[num_divs - k - 1] = aratio[k];
			  sum += aratio[num_divs - k - 1];
			}
			// An odd count leaves one centre slot, filled one step past its neighbour. For 5
			// divisions with ratio 4: gradient 2, weights 1, 2, 4, 2, 1, sum 10.
			if (num_divs % 2 == 1)
			{
			  aratio[k] = aratio[k - 1] * gradient;
			  sum += aratio[k];
			}
		  }

		  // Turns weights into running positions: each weight over the total, added up, then
		  // scaled by lineLength.
		  double scale = 0.0;
		  for (int k = 0; k < num_divs; ++k)
		  {
			scale += aratio[k] / sum;
			aratio[k] = scale * lineLength;
		  }

		  // Differencing the running positions gives back each segment's length.
		  space[0] = aratio[0];
		  for (int i = 1; i < num_divs; ++i)
		  {
			space[i] = aratio[i] - aratio[i - 1];
		  }

		  return space;
		}

		/// <summary>
		/// Draws the opaque materials of each item as indexed triangle lists. It skips items
		/// flagged showQuality, items with no display and items whose materialGraphics is still
		/// null after CheckUpdate.
		/// </summary>
		internal void DrawOpaqueBlockingMesh(RenderBlockingItem[] blockingItems, Technique tech, bool clip)
		{
			// The depth-bias render state set here is reset to zero bias at the end of the method,
			// only under the same shiftBias check.
			if (shiftBias)
				Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);

			int loop;
			int state = 0;
			EffectHandle shader;
			Texture origTexture = null;
			ColorValue amiGoodMeshDefColor = ColorValue.Empty;
			bool showQuality = BlockingMeshSettings.ShowQuality; //Extension_ShowQuality
			// The quality view needs the Normal technique. It binds the quality texture, and the
			// previous sampler state, program and texture are kept so they can be put back after
			// drawing.
			if (showQuality && Device.TechniqueInternal == Technique.Normal)
			{
				shader = (HostWindow.IsClipViewSet) ? Device.ShaderAmiQualityClipView : Device.ShaderAmiQuality;
				state = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFlA1);
				shader = Gx.Device.SetProgram(shader);
				origTexture = Gx.Device.SetTexture(0, GraphicsSceneContext.AmiQualityTexture);
			}
			else
				shader = SetShader(tech, clip);
			// A non-empty good-mesh colour becomes one material for the whole pass, and the
			// per-material colour switch below is then bypassed.
			if (Device.TechniqueInternal == Technique.Normal)
			{
				amiGoodMeshDefColor = GraphicsSceneContext.amiGoodMeshFaceColor;
				if (!amiGoodMeshDefColor.IsEmpty)
				{
					Material material = new Material
					{
						Diffuse = amiGoodMeshDefColor,
						Ambient = amiGoodMeshDefColor,
						Specular = new ColorValue(15, 51, 51, 51)
					};
					Gx.Device.SetMaterial(material);
				}
			}
			Gx.Device.BeginProgram();
			RenderPartItem currentPart = null;
			bool transformSet = false;
			Gx.Device.BeginDrawTriangleList();
			PushTransform();
			IHasVisualOverride visualOverrides = hostWindow.VisualOverrides;
			ColorValue materialColor = ColorValue.Empty;
			for (loop = 0; loop < blockingItems.Length; loop++)
			{
				RenderBlockingItem item = blockingItems[loop];
				// The check on showQuality comes before EnsureGraphics, so flagged items do no
				// graphics work in this pass.
				if (item.opaqueMatCnt == 0 || item.showQuality)
					continue;
				BlockingDisplay display = item.Display;
				if (display == null)
					continue;

				display.EnsureGraphics();
				item.CheckUpdate(visualOverrides);

				if (item.materialGraphics == null)
					continue;

				// The transform changes only when the part changes. An identity part resets to
				// identity only if a transform was set earlier, so runs of items from the same
				// part avoid redundant calls.
				if (currentPart != item.partItem)
				{
					currentPart = item.partItem;
					if (!currentPart.TransformIsIdentity)
					{
						transformSet = true;
						SetTransform(currentPart.Transform);
					}
					else if (transformSet)
					{
						transformSet = false;
						SetTransform(1);
					}
				}

				AnalysisMesh melmedexMesh = display.melmedexMesh;
				// Only the leading opaqueMatCnt entries are opaque; the transparent pass starts
				// where this range ends.
				for (int matLoop = 0; matLoop < (int)item.opaqueMatCnt; matLoop++)
				{
					RenderBlockingItem.PerBodyMaterialGraphics mgp = item.materialGraphics[matLoop];
					if (mgp.faceRuns == null)
						continue;

					// materialColor persists across items, so SetMaterial is called only when the
					// colour actually differs from the last one sent.
					if (Device.TechniqueInternal == Technique.Normal && amiGoodMeshDefColor.IsEmpty && materialColor != mgp.faceColor)
					{
						materialColor = mgp.faceColor;
						Material material2 = new Material
						{
							Diffuse = materialColor,
							Ambient = materialColor,
							Specular = new ColorValue(15, 51, 51, 51)
						};
						Gx.Device.SetMaterial(material2);
					}

					foreach (MeshRenderingRun run in mgp.faceRuns)
					{
						int bufferIndex = run.bufferIndex;
						Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[bufferIndex], 0, CustomVertex.PositionNormalIndexed.StrideSize);
						Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[bufferIndex]);
						// The vertex count is the buffer's byte size divided by the vertex stride.
						// startIndex and primitiveCount select this run's slice of the shared
						// index buffer.
						Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[bufferIndex].Size / CustomVertex.PositionNormalIndexed.StrideSize, (int)run.startIndex, (int)run.primitiveCount);
					}
				}
			}
			// Teardown mirrors the setup: end the primitive list, pop the transform pushed before
			// the loop, end the program, then restore the texture, sampler and program.
			Gx.Device.EndDrawPrimitives();
			PopTransform(transformSet);
			Gx.Device.EndProgram();
			if (showQuality) //Extension_ShowQuality
			{
				Gx.Device.SetSamplerState(0, state);
				Gx.Device.SetTexture(0, origTexture);
			}
			Gx.Device.SetProgram(shader);
			if (shiftBias)
				Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
		}

		/// <summary>
		/// Draws the transparent materials of each item with blending on. Unlike the opaque pass,
		/// it does not skip items flagged showQuality.
		/// </summary>
		internal void DrawTranspBlockingMesh(RenderBlockingItem[] blockingItems, Technique tech, bool clip)
		{
			int loop;
			// These start as the current states, so the closing restore changes nothing when the
			// technique is not Normal.
			int blend = Gx.Device.BlendState;
			int depth = Gx.Device.DepthState;
			if (Device.TechniqueInternal == Technique.Normal)
			{
				//(OpenGL) Gx.Device.SetBlendState(mgp.faceBlend) is called in mgp.Update(), but the depth state may clear blend state due to opengl.
				depth = Gx.Device.SetDepthState(Device.DepthState2);
				blend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			}
			int state = 0;
			EffectHandle shader;
			bool showQuality = BlockingMeshSettings.ShowQuality; //Extension_ShowQuality
			Texture origTexture = null;
			ColorValue amiGoodMeshDefColor = ColorValue.Empty;
			if (showQuality && Device.TechniqueInternal == Technique.Normal)
			{
				shader = (HostWindow.IsClipViewSet) ? Device.ShaderAmiQualityClipView : Device.ShaderAmiQuality;
				state = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFlA1);
				shader = Gx.Device.SetProgram(shader);
				origTexture = Gx.Device.SetTexture(0, GraphicsSceneContext.AmiQualityTexture);
			}
			else
				shader = SetShader(tech, clip);
			if (Device.TechniqueInternal == Technique.Normal)
			{
				amiGoodMeshDefColor = GraphicsSceneContext.amiGoodMeshFaceColor;
				if (!amiGoodMeshDefColor.IsEmpty)
				{
					// The default colour is rebuilt with its first (alpha) channel set to 90, so
					// faces in the good-mesh colour still show through.
					ColorValue diffuse = ColorValue.FromColorValue(90, amiGoodMeshDefColor);
					Material material = new Material
					{
						Diffuse = diffuse,
						Ambient = diffuse,
						Specular = new ColorValue(15, 51, 51, 51)
					};
					Gx.Device.SetMaterial(material);
				}
			}
			Gx.Device.BeginProgram();
			RenderPartItem currentPart = null;
			bool transformSet = false;
			Gx.Device.BeginDrawTriangleList();
			PushTransform();
			IHasVisualOverride visualOverrides = hostWindow.VisualOverrides;
			ColorValue materialColor = ColorValue.Empty;
			for (loop = 0; loop < blockingItems.Length; loop++)
			{
				RenderBlockingItem item = blockingItems[loop];
				if (item.transpMatCnt == 0)
					continue;
				BlockingDisplay display = item.Display;
				if (display == null)
					continue;

				display.EnsureGraphics();
				item.CheckUpdate(visualOverrides);

				if (item.materialGraphics == null)
					continue;

				if (currentPart != item.partItem)
				{
					currentPart = item.partItem;
					if (!currentPart.TransformIsIdentity)
					{
						transformSet = true;
						SetTransform(currentPart.Transform);
					}
					else if (transformSet)
					{
						transformSet = false;
						SetTransform(1);
					}
				}

				AnalysisMesh melmedexMesh = display.melmedexMesh;
				// Transparent materials follow the opaque ones, so the indices run from
				// opaqueMatCnt to opaqueMatCnt+transpMatCnt-1.
				int matEnd = item.opaqueMatCnt + item.transpMatCnt;
				for (int matLoop = item.opaqueMatCnt; matLoop < matEnd; matLoop++)
				{
					RenderBlockingItem.PerBodyMaterialGraphics mgp = item.materialGraphics[matLoop];
					if (mgp.faceRuns == null)
						continue;

					if (Device.TechniqueInternal == Technique.Normal && amiGoodMeshDefColor.IsEmpty && materialColor != mgp.faceColor)
					{
						materialColor = mgp.faceColor;
						Material material2 = new Material
						{
							Diffuse = materialColor,
							Ambient = materialColor,
							Specular = new ColorValue(15, 51, 51, 51)
						};
						Gx.Device.SetMaterial(material2);
					}

					foreach (MeshRenderingRun run in mgp.faceRuns)
					{
						int bufferIndex = run.bufferIndex;
						Gx.Device.SetVertexBuffer(0, melmedexMesh.surfSet.Vertices[bufferIndex], 0, CustomVertex.PositionNormalIndexed.StrideSize);
						Gx.Device.SetIndexBuffer(melmedexMesh.surfSet.Indices[bufferIndex]);
						Gx.Device.DrawIndexedTriangleList(melmedexMesh.surfSet.Vertices[bufferIndex].Size / CustomVertex.PositionNormalIndexed.StrideSize, (int)run.startIndex, (int)run.primitiveCount);
					}
				}
			}
			Gx.Device.EndDrawPrimitives();
			PopTransform(transformSet);
			Gx.Device.EndProgram();
			if (showQuality) //Extension_ShowQuality
			{
				Gx.Device.SetSamplerState(0, state);
				Gx.Device.SetTexture(0, origTexture);
			}
			Gx.Device.SetProgram(shader);
			Gx.Device.SetDepthState(depth);
			Gx.Device.SetBlendState(blend);
		}

		/// <summary>
		/// Draws every material's edge runs as indexed line lists, with blend and depth states
		/// saved on entry and restored last.
		/// </summary>
		internal void DrawBlockingWire(RenderBlockingItem[] blockingItems, bool clip)
		{
			int loop;
			int blend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			int depth = Gx.Device.SetDepthState(Device.DepthState3);
			EffectHandle shader;
			// Four shaders cover the combinations of the clip flag and whether the host window has
			// a clip view.
			if (clip)
			{
				shader = (HostWindow.IsClipViewSet) ? Device.ShaderEdgeClipClipView : Device.ShaderEdgeClip;
			}
			else
			{
				if (HostWindow.IsClipViewSet)
				{
					shader = Device.ShaderEdgeClipView;
				}
				else
				{
					shader = Device.ShaderEdge;
				}
			}				
			shader = Gx.Device.SetProgram(shader);

			ColorValue amiGoodMeshDefColor = GraphicsSceneContext.amiGoodMeshFaceColor;
			// A non-empty good-mesh colour forces black lines for the whole pass instead of the
			// per-material edge colours.
			if (!amiGoodMeshDefColor.IsEmpty)
			{
				ColorValue black = new ColorValue(255, 0, 0, 0); //use black color
				Gx.Device.SetLineColor(black);
			}
			Gx.Device.BeginProgram();
			RenderPartItem currentPart = null;
			bool transformSet = false;
			Gx.Device.BeginDrawLineList();
			PushTransform();
			IHasVisualOverride visualOverrides = hostWindow.VisualOverrides;
			for (loop = 0; loop < blockingItems.Length; loop++)
			{
				RenderBlockingItem item = blockingItems[loop];
				if (item.showQuality) //Extension_ShowQuality
					continue;
				BlockingDisplay display = item.Display;
				if (display == null)
					continue;

				display.EnsureGraphics();
				item.CheckUpdate(visualOverrides);

				if (item.materialGraphics == null)
					continue;

				if (currentPart != item.partItem)
				{
					currentPart = item.partItem;
					if (!currentPart.TransformIsIdentity)
					{
						transformSet = true;
						SetTransform(currentPart.Transform);
					}
					else if (transformSet)
					{
						transformSet = false;
						SetTransform(1);
					}
				}

				// The colour cache is reset for each item, so every item sends its first edge
				// colour again, even when it matches the previous item's last one.
				ColorValue materialColor = ColorValue.Empty;

				MeshRenderingSet edgeSet = display.melmedexMesh.edgeSet;
				foreach (RenderBlockingItem.PerBodyMaterialGraphics mgp in item.materialGraphics)
				{
					if (mgp.edgeRuns == null)
						continue;

					if (amiGoodMeshDefColor.IsEmpty && materialColor != mgp.edgeColor)
					{
						materialColor = mgp.edgeColor;
						Gx.Device.SetLineColor(materialColor);
					}

					foreach (MeshRenderingRun run in mgp.edgeRuns)
					{
						int bufferIndex = run.bufferIndex;
						Gx.Device.SetVertexBuffer(0, edgeSet.Vertices[bufferIndex], 0, CustomVertex.PositionOnly.StrideSize);
						Gx.Device.SetIndexBuffer(edgeSet.Indices[bufferIndex]);
						// Edge vertices use the position-only stride, not the face stride.
						Gx.Device.DrawIndexedLineList(edgeSet.Vertices[bufferIndex].Size / CustomVertex.PositionOnly.StrideSize, (int)run.startIndex, (int)run.primitiveCount);
					}
				}
			}
			Gx.Device.EndDrawPrimitives();
			PopTransform(transformSet);
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(shader);
			Gx.Device.SetBlendState(blend);
			Gx.Device.SetDepthState(depth);
		}

		/// <summary>
		/// Draws the quality colour bar as a screen-space textured quad, with optional text markers
		/// to its right, saving and then restoring depth, blend, sampler and texture state.
		/// </summary>
		public void DrawAmiMeshQualityLegend(float x, float y, float width, float height, LegendDirection legendType, float min, float max, AmiMeshQualityLegendMarker[] markers)
		{
			int state = Gx.Device.SetDepthState(Device.DepthState0);
			int blend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			int state1 = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFlA1);
			GraphicsBufferTransformedColoredTextured coloredTextured = Gx.Device.DynamicTransformedColoredTextured;
			// Both Assending and Mirror put the min value at the bottom edge; the other directions
			// flip the bar so min is at the top.
			bool mirrored = legendType == LegendDirection.Assending || legendType == LegendDirection.Mirror; //Extension_EnableMirror
			// Mirror uses the second quality texture; every other direction uses the normal one.
			Texture texture = (legendType == LegendDirection.Mirror) ? GraphicsSceneContext.AmiQualityTexture2 : GraphicsSceneContext.AmiQualityTexture; //Extension_EnableMirror
			int white = Color.White.ToArgb();
			// The four corners are written into the small dynamic buffer between Lock and Unlock,
			// and only then is it bound and drawn.
			Gx.Device.DynamicSmall.Lock(4, coloredTextured);
			if(mirrored)
			{
				// The texture's u coordinate runs from min to max along the bar, and v from 0 to
				// 1. The half-pixel shift lines pretransformed vertices up with pixel centres.
				coloredTextured[0] = new CustomVertex.TransformedColoredTextured(x - 0.5f, y + height - 0.5f, 0.0f, 1f, white, min, 0.0f);
				coloredTextured[1] = new CustomVertex.TransformedColoredTextured(x + width - 0.5f, y + height - 0.5f, 0.0f, 1f, white, min, 0.0f);
				coloredTextured[2] = new CustomVertex.TransformedColoredTextured(x - 0.5f, y - 0.5f, 0.0f, 1f, white, max, 1f);
				coloredTextured[3] = new CustomVertex.TransformedColoredTextured(x + width - 0.5f, y - 0.5f, 0.0f, 1f, white, max, 1f);
			}
			else
			{
				coloredTextured[0] = new CustomVertex.TransformedColoredTextured(x - 0.5f, y - 0.5f, 0.0f, 1f, white, min, 0.0f);
				coloredTextured[1] = new CustomVertex.TransformedColoredTextured(x + width - 0.5f, y - 0.5f, 0.0f, 1f, white, min, 0.0f);
				coloredTextured[2] = new CustomVertex.TransformedColoredTextured(x - 0.5f, y + height - 0.5f, 0.0f, 1f, white, max, 1f);
				coloredTextured[3] = new CustomVertex.TransformedColoredTextured(x + width - 0.5f, y + height - 0.5f, 0.0f, 1f, white, max, 1f);
			}
			Gx.Device.DynamicSmall.Unlock();
			EffectHandle shader = Gx.Device.SetProgram(Device.ShaderSprite);
			Texture origTexture = Gx.Device.SetTexture(0, texture);
			Gx.Device.BeginProgram();
			Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColoredTextured.StrideSize);
			Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
			Gx.Device.EndProgram();
			Gx.Device.SetProgram(shader);

			// Labels go 4 units to the right of the bar, in black Arial 9 scaled by DpiScale, and
			// each is centred vertically on its position.
			if (markers != null)
			{
				float sx = x + width + 4.0f;
				Font font = Gx.Device.GetFont(Device.Arial9, DpiScale);
				Color black = Color.Black;
				DrawStringFormat format = DrawStringFormat.AlignCenter;
				foreach (AmiMeshQualityLegendMarker marker in markers)
				{
					// Position is measured up from the bottom edge: with y = 100, height = 200 and
					// Position 0.25, the mark sits at 250.
					float markPos = y + height - height * marker.Position;
					Rectangle rect = Gx.Device.MeasureString(font, marker.Text, format);
					rect = new Rectangle((int)sx, (int)markPos - rect.Height / 2, rect.Width, rect.Height);
					Gx.Device.DrawString(font, marker.Text, rect, format, black);
				}
			}
			Gx.Device.SetSamplerState(0, state1);
			Gx.Device.SetTexture(0, origTexture);
			Gx.Device.SetBlendState(blend);
			Gx.Device.SetDepthState(state);
		}

		/// <summary>
		/// Labels the start and end vertices of a block edge with LabelV1 and LabelV2 in
		/// semi-transparent black, both shifted by the same offset.
		/// </summary>
		public void DrawSizeBiasDirLabels(IBlockEdge blockEdge)
		{
			Matrix invertedProjection = Projection.Inverse;
			Color color = Color.FromArgb(200, Color.Black);
			// The offset runs along the normalized difference of the inverse projection's X and Y
			// directions, scaled by 13 times pixelSize.
			Vector offset = ((invertedProjection.DirX - invertedProjection.DirY).Direction * pixelSize * 13.0) ;
			DrawLabel(blockEdge.StartVertex.Position, GraphicsSceneContext.LabelV1, offset, 6.0f, color);
			DrawLabel(blockEdge.EndVertex.Position, GraphicsSceneContext.LabelV2, offset, 6.0f, color);
		}
	}
}
