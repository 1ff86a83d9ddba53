namespace OblaLio.UserInterface
{
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;

	/// <summary>
	/// Reverse-engineering tool that shows how sharply the selected mesh bends: the scene draws the
	/// mesh's edges from the sharp angle on (and the vertex curvature when asked for), and the options
	/// panel shows the histogram of the edge angles with their smallest and largest value.
	/// </summary>
	internal class MeshCurvatureTool : WindowTool, IHasToolOptions
	{
		private MeshCurvatureToolOptionsPanel optionsPanel;
		private IMesh mesh;
		private int start;
		private readonly Flag updatingSharpAngle = new Flag();

		public MeshCurvatureTool(IInteractionWindow window)
			: base(window)
		{
		}

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				if (value == IsEnabled)
					return;
				base.IsEnabled = value;
				if (value)
				{
					Window.SelectionChanged += Window_SelectionChanged;
					UpdateMesh();
				}
				else
				{
					Window.SelectionChanged -= Window_SelectionChanged;
					mesh = null;
				}
			}
		}

		private GraphicsScene ActiveView
		{
			get { return (Window as IHostWindow)?.ActiveView; }
		}

		private void Window_SelectionChanged(object sender, SelectionEventArgs e)
		{
			UpdateMesh();
		}

		/// <summary>
		/// The first selected mesh is the one analysed; its angle range and chart are shown anew and
		/// the sharp angle in the panel picks the first edge drawn.
		/// </summary>
		private void UpdateMesh()
		{
			mesh = CurrentContext.Selection.OfType<IMesh>().FirstOrDefault();
			start = 0;
			GraphicsScene view = ActiveView;
			if (optionsPanel != null)
			{
				// A negative angle leaves the range boxes empty.
				double min = -1;
				double max = -1;
				if (mesh != null && view != null)
					view.GetMeshCurvatureEdgeRange(mesh, out min, out max);
				optionsPanel.MinimumAngle = min;
				optionsPanel.MaximumAngle = max;
				optionsPanel.ResetCurvatureChart();
				if (mesh != null && view != null)
					view.GetMeshCurvatureEdgeRange(mesh, optionsPanel.SharpAngle, out start);
			}
			if (view != null)
				view.UpdateScene(UpdateSceneType.Immediate, false, false);
		}

		/// <summary>
		/// The histogram of the mesh's edge angles, sized to the chart; null without a mesh.
		/// </summary>
		public Image GetChartImage(Rectangle rect)
		{
			GraphicsScene view = ActiveView;
			if (mesh == null || view == null || rect.IsEmpty)
				return null;
			return view.GetMeshEdgeCurvatureChart(mesh, rect);
		}

		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			bool result = base.Render(render, pixelSize, highLight);
			GraphicsScene scene = render.OriginalScene as GraphicsScene;
			if (scene != null && mesh != null)
				scene.RenderMeshCurvature(mesh, start, optionsPanel != null && optionsPanel.ShowVertexCurvature);
			return result;
		}

		/// <summary>
		/// The slider runs over the mesh's edges from the smoothest to the sharpest; the angle of
		/// the edge it stops at becomes the sharp angle.
		/// </summary>
		private void EdgeSlider_ValueChanged(object sender, EventArgs e)
		{
			GraphicsScene view = ActiveView;
			if (mesh == null || view == null || optionsPanel == null)
				return;
			SliderItem slider = optionsPanel.EdgeSlider;
			double fraction = slider.Maximum > slider.Minimum
				? (slider.Value - slider.Minimum) / (double)(slider.Maximum - slider.Minimum)
				: 0;
			double angle;
			view.GetMeshCurvatureEdgeRange(mesh, fraction, out start, out angle);
			using (new SetFlag(updatingSharpAngle, true))
				optionsPanel.SharpAngle = angle;
			view.UpdateScene(UpdateSceneType.Immediate, false, false);
		}

		private void SharpAngleInput_ValueChanged(object sender, EventArgs e)
		{
			GraphicsScene view = ActiveView;
			if (updatingSharpAngle || mesh == null || view == null || optionsPanel == null)
				return;
			view.GetMeshCurvatureEdgeRange(mesh, optionsPanel.SharpAngle, out start);
			view.UpdateScene(UpdateSceneType.Immediate, false, false);
		}

		#region IHasToolOptions

		UserControl IHasToolOptions.OptionsPanel
		{
			get { return null; }
		}

		string IHasToolOptions.OptionsPanelName
		{
			get { return Properties.Resources.AnalysisToolsOptionsTitle; }
		}

		public event EventHandler PanelChanged;

		public void InitializeToolOptions(IDynamicToolOptionsPanel panel, bool enable)
		{
			if (enable)
			{
				optionsPanel = new MeshCurvatureToolOptionsPanel(panel, this, this);
				optionsPanel.EdgeSlider.ValueChanged += EdgeSlider_ValueChanged;
				optionsPanel.EdgeGroup.SharpAngleInput.OnValueChanged += SharpAngleInput_ValueChanged;
				UpdateMesh();
			}
			else if (optionsPanel != null)
			{
				optionsPanel.EdgeSlider.ValueChanged -= EdgeSlider_ValueChanged;
				optionsPanel.EdgeGroup.SharpAngleInput.OnValueChanged -= SharpAngleInput_ValueChanged;
				optionsPanel = null;
			}
		}

		#endregion
	}
}
