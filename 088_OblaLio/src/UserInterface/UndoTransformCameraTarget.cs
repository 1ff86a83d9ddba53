using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Puts a view's projection and camera target back as they were before the camera target moved.
	/// By window id and scene index, so it does nothing once that window or view is gone.
	/// </summary>
	internal class UndoTransformCameraTarget : IUndoAction
	{
		/// <summary>
		/// Records the scene's camera as it is now, before the change.
		/// </summary>
		public UndoTransformCameraTarget(int windowId, int sceneIndex)
		{
			this.windowId = windowId;
			this.sceneIndex = sceneIndex;
			GraphicsScene scene = GetScene(windowId, sceneIndex);
			if (scene != null)
			{
				this.projection = scene.Projection;
				this.cameraTarget = scene.CameraTarget;
			}
		}

		/// <summary>
		/// The redo action records the camera as it is now, before this action is applied.
		/// Returns the null action if the window or view no longer exists.
		/// </summary>
		public IUndoAction GetRedoAction()
		{
			if (GetScene(windowId, sceneIndex) == null)
				return NullUndoAction.Default;
			return new UndoTransformCameraTarget(windowId, sceneIndex);
		}

		public void Apply()
		{
			GraphicsScene scene = GetScene(windowId, sceneIndex);
			if (scene == null || projection == null)
				return;
			scene.SetCameraTargetInternal(cameraTarget);
			scene.Projection = projection;
		}

		private static GraphicsScene GetScene(int windowId, int sceneIndex)
		{
			GraphicsWindow graphicsWindow = GraphicsWindow.FromId(windowId);
			if (graphicsWindow == null || sceneIndex < 0 || sceneIndex >= graphicsWindow.Scenes.Count)
				return null;
			return graphicsWindow.Scenes[sceneIndex];
		}

		#region Fields

		private readonly int windowId;
		private readonly int sceneIndex;
		private readonly Matrix projection;
		private readonly Point3D cameraTarget;
		#endregion
	}
}
