/*
 * Draws the facets of selected faces as translucent highlighted triangles in one shader pass,
 * grouped by part. Like the body variant, it picks the clip-view shader when clip view and
 * selection clipping are on, and restores the previously active program afterwards. Each part's
 * stored transform is set when present, and identity is restored only after a transformed part.
 * Facets are drawn from the display's part-level face mesh set using the display's stride.
 */
using System;
using OblaLio;
using System.Collections.Generic;
using OblaLio.Geometry;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
	class SelectedFaceBodyItem
	{
		internal BodyDisplay display;
		internal List<MeshRenderingRun> facets;
		/// <summary>The rendering runs of the edges of the selected faces.</summary>
		internal List<RenderingRun> edges;
	}

	class SelectedFacePartItem
	{
		internal Matrix transform;
		internal List<SelectedFaceBodyItem> items;
	}

	public class SelectedFaceGraphics : ISelectedGraphics, IDisposable
	{
		internal bool needUpdate = false;
		public bool NeedUpdate
		{
			get { return this.needUpdate; }
			set { this.needUpdate = value; }
		}

		internal Dictionary<IPart, SelectedFacePartItem> parts;

		internal SelectedFaceGraphics() { }

		public void Draw(GraphicsScene scene, Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection)
		{
			scene.PushTransform();
			
			EffectHandle set;
			if (scene.HostWindow.IsClipViewSet && UserSettings.Default.ClipViewClipSelection)
				set = Device.ShaderSelectClipView[2];
			else
				set = Device.ShaderSelect[2];

			// Colour displayed when a face is selected
			Vector4 color = Vector4.FromColor( ColorValue.FromColor(120, ColorValue.FromColor(GraphicsScene.facePrimarySelectColor)) );
			set = Gx.Device.SetProgram(set);
			Gx.Device.SetHighlightParams(color, color);
			Gx.Device.BeginProgram();
			Gx.Device.BeginDrawTriangleList();

			// Tracks whether the last part set its own transform, so identity is restored once
			// when the next part has none.
			bool isTransform = false;
			foreach (var pair in parts)
			{
				if (pair.Value.transform != null)
				{
					isTransform = true;
					scene.SetTransform(pair.Value.transform);
				}
				else if (isTransform)
				{
					isTransform = false;
					scene.SetTransform(1);
				}
				foreach (var item in pair.Value.items)
				{
					// Each item draws only its listed facets out of the shared face mesh set of
					// its display's part.
					MeshRenderingSet meshSet = item.display.partDisplay.dxFaces;
					Gx.Device.DrawFacets(ref meshSet, item.facets, item.display.strideSize);
				}
			}
			Gx.Device.EndDrawPrimitives();
			Gx.Device.EndProgram();
			
			Gx.Device.SetProgram(set);
			// Passes whether the final part left its own transform set.
			scene.PopTransform(isTransform);
		}

		public void Dispose()
		{
		}
	}
}
