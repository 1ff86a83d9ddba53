/*
 * Draws the selected bodies of each part as translucent highlighted triangles in one shader pass.
 * Draw uses the clip-view selection shader when clip view is set and selection clipping is
 * enabled, and restores the previous program at the end. For each part it applies the occurrence's
 * transform from master when that transform is not identity, and resets to identity once after a
 * transformed part. After each transform change, the first body display with a pending transform
 * adds it to the scene transform. A scene transform push and pop bracket the whole pass.
 */
using System;
using OblaLio;
using System.Collections.Generic;
using OblaLio.Geometry;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
	class SelectedBodyPartItem
	{
		internal List<BodyDisplay> primary;
	}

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
			// set now holds what SetProgram returned, and it is passed back to SetProgram once
			// drawing ends.
			set = Gx.Device.SetProgram(set);
			Gx.Device.SetHighlightParams(color, color);
			Gx.Device.BeginProgram();
			Gx.Device.BeginDrawTriangleList();
			// True while a display's pending transform may still be added. It is cleared after one
			// is added and set again whenever the part transform changes.
			bool transform = true;
			bool isTransformOcc = false;
			foreach (var pair in parts)
			{
				ITransformOcc transOcc = pair.Key as ITransformOcc;
				Matrix mat;
				// An identity transform is treated as no transform, so it causes no SetTransform
				// call.
				if (transOcc != null && !(mat = transOcc.TransformFromMaster).IsIdentity)
				{
					isTransformOcc = true;
					scene.SetTransform(mat);
					transform = true;
				}
				else
                {
                    // Resets to identity only when the previous part was transformed, so a run of
                    // untransformed parts leaves the transform alone.
                    if (isTransformOcc)
                    {
						isTransformOcc = false;
                        scene.SetTransform(1);
						transform = true;
					}
                }

				foreach (var display in pair.Value.primary)
				{
					// Only one pending transform is added per transform change. For example, if
					// two displays in the same untransformed part both have pending transforms,
					// only the first one's is added.
					if (display.isTransformPending & transform)
					{
						transform = false;
						scene.AddTransform(display.pendingTransform);
					}
					// Graphics are created on demand just before each mesh is drawn.
					display.EnsureGraphics();
					display.DrawMesh();
				}
			}
			Gx.Device.EndDrawPrimitives();
			Gx.Device.EndProgram();
			
			Gx.Device.SetProgram(set);
			scene.PopTransform();
		}

		public void Dispose()
		{
		}
	}
}
