using System;
using OblaLio;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Graphics;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using GxDevice = DxWrapper.Gx.Device;

namespace OblaLio.UserInterface
{
	class SelectedBodyPartItem
	{
		internal List<BodyDisplay> primary;
	}

	/// <summary>
	/// Draws whole selected bodies with the same highlight shader as selected faces.
	/// </summary>
	public class SelectedBodyGraphics : ISelectedGraphics, IDisposable
	{
		internal bool needUpdate = false;
		public bool NeedUpdate
		{
			get { return this.needUpdate; }
			set { this.needUpdate = value; }
		}

		internal Dictionary<IPart, SelectedBodyPartItem> parts;

		internal SelectedBodyGraphics() { }

		public void Draw(GraphicsScene scene, Dictionary<IEvaluation, SelectionType> evals, IEvaluation preselection)
		{
			scene.PushTransform();

			EffectHandle set;
			if (scene.HostWindow.IsClipViewSet && UserSettings.Default.ClipViewClipSelection)
				set = Device.ShaderSelectClipView[2];
			else
				set = Device.ShaderSelect[2];

			// Colour displayed when a face is selected
			Vector4 color = Vector4.FromColor(ColorValue.FromColor(120, ColorValue.FromColor(GraphicsScene.facePrimarySelectColor)));
			set = GxDevice.SetProgram(set);
			GxDevice.SetHighlightParams(color, color);
			GxDevice.BeginProgram();
			GxDevice.BeginDrawTriangleList();
			// transform allows at most one pending display transform to be added after each
			// part-transform change.
			bool transform = true;
			bool isTransformOcc = false;
			foreach (var pair in parts)
			{
				ITransformOcc transOcc = pair.Key as ITransformOcc;
				Matrix mat;
				// Identity occurrence transforms are skipped. Identity is restored only after a
				// non-identity transform was applied.
				if (transOcc != null && !(mat = transOcc.TransformFromMaster).IsIdentity)
				{
					isTransformOcc = true;
					scene.SetTransform(mat);
					transform = true;
				}
				else
                {
                    if (isTransformOcc)
                    {
						isTransformOcc = false;
                        scene.SetTransform(1);
						transform = true;
					}
                }

				foreach (var display in pair.Value.primary)
				{
					if (display.isTransformPending & transform)
					{
						transform = false;
						scene.AddTransform(display.pendingTransform);
					}
					// Graphics are built lazily before each mesh draw.
					display.EnsureGraphics();
					display.DrawMesh();
				}
			}
			GxDevice.EndDrawPrimitives();
			GxDevice.EndProgram();
			
			GxDevice.SetProgram(set);
			scene.PopTransform();
		}

		public void Dispose()
		{
		}
	}
}
