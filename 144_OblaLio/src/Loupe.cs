/*
 * Shows an enlarged view of another graphics scene in a small tool window. SetCurrentScene records
 * the host scene and shows the matching loupe scene, a design or drawing subclass. That subclass
 * is created the first time it is needed, added to the form's controls and sized to the client
 * area, while the other one is hidden. UpdateLoupe then copies the host's projection into the
 * shown loupe scene and redraws it, so it does nothing until SetCurrentScene has run. Both nested
 * scenes read the host through the internal hostScene field, and closing the form disposes them
 * and clears that field.
 */
namespace OblaLio
{
	using OblaLio.Drawing;
	using OblaLio.UserInterface;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using OblaLio.Win32;

	public class Loupe : Form
	{
		/// <summary>
		/// Design scene built with null arguments and zero. It passes host window, design window
		/// and current part through from the host scene, and ignores all mouse input except
		/// single-touch moves.
		/// </summary>
		public class DesignSceneLoupe : DesignScene
		{
			private readonly Loupe parent;

			public DesignSceneLoupe(Loupe parent)
				: base(null, null, 0)
			{
				this.parent = parent;
				base.Initialize(null, false, false);
			}

			public override bool IsLoupe
			{
				get
				{
					return true;
				}
			}

			public override GraphicsScene HostScene
			{
				get
				{
					return this.parent.hostScene;
				}
			}

			public override IPart CurrentPart
			{
				get
				{
					return (this.parent.hostScene as DesignScene).CurrentPart;
				}
			}

			public override IHostWindow HostWindow
			{
				get
				{
					if (this.parent.hostScene != null)
					{
						return this.parent.hostScene.HostWindow;
					}
					return null;
				}
			}

			public override DesignWindow DesignWindow
			{
				get
				{
					if (this.parent.hostScene != null)
					{
						return (this.parent.hostScene as DesignScene).DesignWindow;
					}
					return null;
				}
			}

			protected override void OnMouseEnterInternal(EventArgs e)
			{
			}

			protected override void OnMouseDownInternal(MouseEventArgs e)
			{
			}

			protected override void OnMouseDoubleClickInternal(MouseEventArgs e)
			{
			}

			/// <summary>
			/// With exactly one touch down, the touch delta is divided by 100 and then by 10 and
			/// subtracted from the host cursor position, so dragging in the loupe moves the host
			/// cursor the opposite way. For example, moveDx 500 gives moveX 5.0 and cursorX equal
			/// to the host X minus 0.5. The host scene then handles the move at that position.
			/// </summary>
			protected override void OnMouseMoveInternal(MouseEventArgs e)
			{
				if (this.newTouchState == TouchState.SingleTouch)
				{
					TouchInput touchInput = this.touchesDown[0];
					if (touchInput.moveDx != 0 || touchInput.moveDy != 0)
					{
						double moveX = (double)touchInput.moveDx / 100.0;
						double moveY = (double)touchInput.moveDy / 100.0;
						double cursorX = this.parent.hostScene.CursorRay.X - moveX / 10.0;
						double cursorY = this.parent.hostScene.CursorRay.Y - moveY / 10.0;
						e = new TouchEventArgs(e.Button, e.Clicks, cursorX, cursorY, e.Delta);
						this.parent.hostScene.OnMouseMoveImpl(e);
					}
				}
			}

			protected override void OnMouseUpInternal(MouseEventArgs e)
			{
			}

			protected override void OnMouseLeaveInternal(EventArgs e)
			{
			}

			protected override void OnMouseHoverInternal(EventArgs e)
			{
			}

			protected override void OnMouseWheelInternal(MouseEventArgs e)
			{
			}

			/// <summary>
			/// Copies the host's world scale and rotation only, then, if the host has a cursor ray,
			/// zooms in on the spot under the host cursor and centres it in the loupe.
			/// </summary>
			public override void UpdateProjection(GraphicsScene scene)
			{
				this.worldScale = scene.WorldScale;
				base.Projection = scene.Projection.RotationElement;
				if (scene.CursorRay != null)
				{
					OblaLio.Geometry.Box sceneBox = scene.SceneBox;
					OblaLio.Geometry.Point3D point3D;
					// Finds where the host cursor ray meets the plane through the scene box centre
					// that faces the host view.
					new OblaLio.Geometry.Plane(sceneBox.Center, scene.ProjectionInverse.DirZ).TryGetPointInPlane(scene.CursorRay.Ray, out point3D);
					// Scales about that point by 20 times the host scale, so a host scale of 1
					// gives a 20-fold view.
					OblaLio.Geometry.Matrix matrix = OblaLio.Geometry.Matrix.CreateScaleAboutPoint(scene.Projection.Scale * 20.0, point3D);
					// Uses a ray through the loupe's centre, using integer halves, so a 240-pixel
					// width gives 120.
					CursorRay cursorRay = new CursorRay(this, (double)(base.Width / 2), (double)(base.Height / 2), true);
					OblaLio.Geometry.Point3D point3D2;
					new OblaLio.Geometry.Plane(sceneBox.Center, base.Projection.Inverse.DirZ).TryGetPointInPlane(cursorRay.Ray, out point3D2);
					// Adds a shift from the host cursor point to where the loupe centre ray meets
					// the same plane, which brings the zoomed point to the loupe's middle.
					matrix = OblaLio.Geometry.Matrix.CreateTranslation(new OblaLio.Geometry.Vector(point3D, point3D2)) * matrix;
					base.Projection *= matrix;
				}
			}

			/// <summary>
			/// Draws nothing while no host scene is set.
			/// </summary>
			public override void OnPaint(PaintEventArgs e)
			{
				if (this.parent.hostScene != null)
				{
					base.OnPaint(e);
				}
			}
		}

		/// <summary>
		/// Drawing-scene loupe that only passes the host window through and copies the host's world
		/// scale, leaving its own projection otherwise unchanged.
		/// </summary>
		public class DrawingSceneLoupe : DrawingScene
		{
			private readonly Loupe parent;

			public DrawingSceneLoupe(Loupe parent)
				: base(null, null, 0)
			{
				this.parent = parent;
				base.Initialize(null, false, false);
			}

			public override IHostWindow HostWindow
			{
				get
				{
					if (this.parent.hostScene != null)
					{
						return this.parent.hostScene.HostWindow;
					}
					return null;
				}
			}

			public override void UpdateProjection(GraphicsScene scene)
			{
				this.worldScale = scene.WorldScale;
			}
		}

		private DesignSceneLoupe designScene;

		private DrawingSceneLoupe drawingScene;

		/// <summary>
		/// Read by both nested scenes to reach the scene being magnified.
		/// </summary>
		internal GraphicsScene hostScene;

		/// <summary>
		/// The loupe scene now in use, null before the first design or drawing host and after
		/// closing.
		/// </summary>
		private GraphicsScene currentScene;

		private IContainer components;

		/// <summary>
		/// The client size is read before any switch, so a newly shown scene fills the form at
		/// once. A host that is neither a design nor a drawing scene hides both loupe scenes but
		/// keeps currentScene.
		/// </summary>
		public void SetCurrentScene(GraphicsScene scene)
		{
			System.Drawing.Size clientSize = base.ClientSize;
			if (this.hostScene != scene)
			{
				this.hostScene = scene;
				if (scene is DesignScene)
				{
					if (this.designScene == null)
					{
						this.designScene = new DesignSceneLoupe(this);
						// The scene's host control joins the form only once, when the scene is
						// created, and is reused on later switches.
						base.Controls.Add(this.designScene.Host.Control);
					}
					// The drawing scene is hidden only when switching away from it, not on a
					// repeat.
					if (this.currentScene != this.designScene)
					{
						this.designScene.Location = new System.Drawing.Point(0, 0);
						this.designScene.Size = clientSize;
						this.designScene.Visible = true;
						if (this.drawingScene != null)
						{
							this.drawingScene.Visible = false;
						}
					}
					this.currentScene = this.designScene;
				}
				else if (scene is DrawingScene)
				{
					if (this.drawingScene == null)
					{
						this.drawingScene = new DrawingSceneLoupe(this);
						base.Controls.Add(this.drawingScene.Host.Control);
					}
					// Hides whatever was shown before, which may be the drawing scene itself; the
					// check below shows it again.
					if (this.currentScene != null)
					{
						this.currentScene.Visible = false;
					}
					this.drawingScene.Location = new System.Drawing.Point(0, 0);
					this.drawingScene.Size = clientSize;
					this.currentScene = this.drawingScene;
				}
				else
				{
					if (this.designScene != null)
					{
						this.designScene.Visible = false;
					}
					if (this.drawingScene != null)
					{
						this.drawingScene.Visible = false;
					}
				}
			}
			// Runs even when the host has not changed, so a call with the same non-null scene
			// makes a hidden current scene visible again.
			if (scene != null && this.currentScene != null && !this.currentScene.Visible)
			{
				this.currentScene.Visible = true;
			}
		}

		/// <summary>
		/// Each call first recomputes the projection from the host and only then updates the
		/// geometry, so the redraw uses the new view.
		/// </summary>
		public void UpdateLoupe()
		{
			if (this.hostScene != null && this.currentScene != null)
			{
				this.currentScene.UpdateProjection(this.hostScene);
				this.currentScene.UpdateScene(UpdateSceneType.Geometry, false, true);
			}
		}

		/// <summary>
		/// Keeps the shown loupe scene filling the client area after each resize.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.currentScene != null)
			{
				this.currentScene.Location = new System.Drawing.Point(0);
				this.currentScene.Size = base.ClientSize;
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Both loupe scenes are disposed and nulled. A later SetCurrentScene creates the
			// loupe scene it needs again.
			this.hostScene = null;
			this.currentScene = null;
			if (this.designScene != null)
			{
				this.designScene.Dispose();
				this.designScene = null;
			}
			if (this.drawingScene != null)
			{
				this.drawingScene.Dispose();
				this.drawingScene = null;
			}
			base.OnClosing(e);
		}

		public Loupe()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up a sizable tool window, 240 by 222, kept out of the taskbar and centred on its
		/// parent.
		/// </summary>
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(240, 222);
			base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			base.Name = "Loupe";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Loupe";
			base.ResumeLayout(false);
		}
	}
}
