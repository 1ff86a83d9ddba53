/*
 * Base for tools that carry a single MoveToolHandle. Its AnchorPoint property reads and writes
 * through the handle and falls back to null when there is none. Disabling the tool forgets the
 * handle, and a window selection reset returns its anchor to identity. InitializeMoveToolHandle
 * either builds a fresh handle or repositions and re-attaches the existing one.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Tools;
using OblaLio.UserInterface;
using System;
using OblaLio;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// This is meant to be subclassed by "tools" that want a move tool handle
	/// </summary>
	internal abstract class MoveableTool : Tool
	{
		private MoveToolHandle moveToolHandle;

		public MoveableTool(IInteractionWindow window)
			: base(window)
		{
		}

		protected MoveToolHandle MoveToolHandle
		{
			get { return moveToolHandle; }
			set { moveToolHandle = value; }
		}

		protected AnchorPoint AnchorPoint
		{
			get
			{
				AnchorPoint anchorPoint = null;
				if (MoveToolHandle != null)
					anchorPoint = MoveToolHandle.AnchorPoint;
				return anchorPoint;
			}
			set
			{
				if (MoveToolHandle != null)
					MoveToolHandle.AnchorPoint = value;
			}
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				if (value == IsEnabled)
				{
					return;
				}

				base.IsEnabled = value;

				// Only the reference is cleared here, not disposed, so the next
				// InitializeMoveToolHandle builds a new handle.
				if (!value && moveToolHandle != null)
				{
					moveToolHandle = null;
				}
			}
		}

		/// <summary>
		/// Resets the transform and anchor to the identity.
		/// </summary>
		protected void ResetAnchor()
		{
			if (moveToolHandle != null)
			{
				moveToolHandle.ResetAnchor();
			}
		}

		protected override void Window_SelectionReset(object sender, EventArgs eventArgs)
		{
			base.Window_SelectionReset(sender, eventArgs);

			if (moveToolHandle != null)
			{
				moveToolHandle.ResetAnchor();
			}
		}

		protected void InitializeMoveToolHandle(Point3D center, double radius, bool isPullTool)
		{
			// A fresh handle is needed when there is none or when the current one reports
			// IsDisposed through Disposable.
			if (moveToolHandle == null || ((Disposable)moveToolHandle).IsDisposed)
			{
				// Create a new center handle
				MoveToolHandle newHandle = new MoveToolHandle(Window, center, radius, isPullTool);
				// Copying the old handle's transformation and anchor, then re-placing it at the
				// center, keeps the user's orientation across the rebuild.
				if (moveToolHandle != null)
				{
					// Move the other anchor orientation to the center handle.
					newHandle.ToolTransformation = moveToolHandle.Transformation;
					newHandle.AnchorPoint = moveToolHandle.AnchorPoint;
					newHandle.UpdateLocation(center);
				}
				moveToolHandle = newHandle;
				AddHandle(moveToolHandle);
			}
			else
			{
				moveToolHandle.UpdateLocation(center);
				// A reused handle is unlocked. If it was removed from the root UI object, it is
				// added back and the scenes are redrawn so it appears.
				moveToolHandle.IsLocked = false;
				if (!Window.RootUIObject.UIObjects.Contains(moveToolHandle))
				{
					Window.RootUIObject.Add(moveToolHandle);
					Window.UpdateScenes();
				}
			}
		}
	}
}
