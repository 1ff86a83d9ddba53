namespace OblaLio.UserInterface
{
	using OblaLio.Properties;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using System;

	/// <summary>
	/// This class builds the tool options panel for the mesh curvature tool.
	/// </summary>
	internal partial class MeshCurvatureToolOptionsPanel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MeshCurvatureToolOptionsPanel"/> class.
		/// </summary>
		/// <param name="panel">The panel.</param>
		/// <param name="tool">The tool.</param>
		/// <param name="handler">The tool handler for the tool options.</param>
		public MeshCurvatureToolOptionsPanel(
			IDynamicToolOptionsPanel panel,
			MeshCurvatureTool tool,
			IHasIsActive handler)
		{
			// Both groups are built on the same panel; the edge group gets the tool as well
			// because its chart asks the tool for the image.
			edgeGroup = new EdgeCurvatureOptionsPanelGroup(panel, tool, handler);
			vertexGroup = new VertexCurvatureOptionsPanelGroup(panel, handler);
		}

		private readonly EdgeCurvatureOptionsPanelGroup edgeGroup;
		private readonly VertexCurvatureOptionsPanelGroup vertexGroup;

		/// <summary>
		/// Gets the OptionsGroup for edge curvature.
		/// </summary>
		/// <value>The OptionsGroup for edge curvature.</value>
		public EdgeCurvatureOptionsPanelGroup EdgeGroup
		{
			get { return edgeGroup; }
		}

		/// <summary>
		/// Gets the ValueSlider for edge curvature .
		/// </summary>
		/// <value>The ValueSlider for edge curvature or null.</value>
		public SliderItem EdgeSlider
		{
			get { return edgeGroup.EdgeSlider; }
		}

		/// <summary>
		/// Gets the ValueSlider for vertex curvature .
		/// </summary>
		/// <value>The ValueSlider for vertex curvature or null.</value>
		public SliderItem VertexSlider
		{
			get { return vertexGroup.VertexSlider; }
		}

		/// <summary>
		/// Gets or Sets the sharp angle threshold.
		/// </summary>
		/// <value>Threshold for sharp angle.</value>
		public double SharpAngle
		{
			get { return edgeGroup.SharpAngle; }
			set { edgeGroup.SharpAngle = value; }
		}

		/// <summary>
		/// Gets or Sets the mininum angle threshold.
		/// </summary>
		/// <value>Threshold for minimum angle.</value>
		public double MinimumAngle
		{
			get { return edgeGroup.MinimumAngle; }
			set { edgeGroup.MinimumAngle = value; }
		}

		/// <summary>
		/// Gets or Sets the maximum angle threshold.
		/// </summary>
		/// <value>Threshold for maximum angle.</value>
		public double MaximumAngle
		{
			get { return edgeGroup.MaximumAngle; }
			set { edgeGroup.MaximumAngle = value; }
		}

		/// <summary>
		/// Gets or sets whether vertex curvature is shown.
		/// </summary>
		/// <value>Whether vertex curvature is shown.</value>
		public bool ShowVertexCurvature
		{
			get { return vertexGroup.ShowVertexCurvature; }
			set { vertexGroup.ShowVertexCurvature = value; }
		}

		/// <summary>
		/// Resets the curvature histogram.
		/// </summary>
		public void ResetCurvatureChart()
		{
			// Only the edge group holds a chart, so resetting the histogram touches the edge group
			// alone.
			edgeGroup.Reset();
		}

		#region Nested classes

		/// <summary>
		/// This class builds and handles changes to the tool options for the mesh edge curvature visualization tool.
		/// </summary>
		public partial class EdgeCurvatureOptionsPanelGroup : DynamicToolOptionsPanelGroup
		{
			double minAngle;
			TextBoxX minAngleTextBox;
			double maxAngle;
			TextBoxX maxAngleTextBox;
			readonly TextInput sharpEdgeInput;
			readonly SliderItem edgeSliderItem;
			readonly EdgeCurvatureChart chart;

			/// <summary>
			/// The chart of the edge angles, the smallest and largest angle, the slider over the
			/// edges and the sharp angle, in that order.
			/// </summary>
			public EdgeCurvatureOptionsPanelGroup(IDynamicToolOptionsPanel panel, MeshCurvatureTool tool, IHasIsActive handler)
			{
				chart = new EdgeCurvatureChart(tool);
				chart.Height = ChartHeight;
				SubItems.Add(chart);
				AddInput(chart);

				ItemContainer rangeContainer = CreateItemContainer(eOrientation.Horizontal);
				minAngleTextBox = CreateAngleBox();
				maxAngleTextBox = CreateAngleBox();
				rangeContainer.SubItems.Add(new ControlContainerItem { Control = minAngleTextBox });
				rangeContainer.SubItems.Add(CreateHorizontalSpacer());
				rangeContainer.SubItems.Add(new ControlContainerItem { Control = maxAngleTextBox });
				SubItems.Add(rangeContainer);

				SubItems.Add(CreateLabel(() => Resources.MeshCurvatureOptionsEdgesLabel));
				edgeSliderItem = CreateSlider();
				SubItems.Add(edgeSliderItem);

				sharpEdgeInput = CreateTextInput(SubItems, OptionValueType.Angle, () => Resources.MeshCurvatureOptionsSharpAngleLabel, handler, SubItems.Count);

				// A negative angle stands for no mesh: the range boxes start empty.
				MinimumAngle = -1;
				MaximumAngle = -1;
				panel.AddGroupItems(this);
			}

			private const int ChartHeight = 80;

			/// <summary>
			/// The range boxes show the mesh's angles; they are not typed in.
			/// </summary>
			private static TextBoxX CreateAngleBox()
			{
				return new TextBoxX { ReadOnly = true, Width = 60 };
			}

			/// <summary>
			/// Gets the slider.
			/// </summary>
			/// <value>The slider for edge curvature.</value>
			public SliderItem EdgeSlider
			{
				get { return this.edgeSliderItem; }
			}

			/// <summary>
			/// Gets the sharp angle input control.
			/// </summary>
			/// <value>The sharp angle input control.</value>
			public TextInput SharpAngleInput
			{
				get { return this.sharpEdgeInput; }
			}

			/// <summary>
			/// Gets or sets the sharp edge angle.
			/// </summary>
			/// <value>The sharp edge angle for edge curvature.</value>
			public double SharpAngle
			{
				get { return sharpEdgeInput.Value; }
				set { sharpEdgeInput.SetValue(value); }
			}

			/// <summary>
			/// Gets or sets the minimum angle.
			/// </summary>
			/// <value>The minimum angle for edge curvature.</value>
			public double MinimumAngle
			{
				get { return minAngle; }
				set
				{
					// The raw value is stored even when negative, so the getter returns the
					// negative value while the text box shows nothing.
					minAngle = value;

					// A negative value stands for no threshold and clears the box; zero and above
					// are formatted with the default angular precision, trailing-zero setting and
					// units.
					if (value >= 0)
						minAngleTextBox.Text =
							Numeric.Angle.Format(value,
								Numeric.Units.Default.LengthProperties.AngularPrecision,
								Numeric.Units.Default.LengthProperties.AngularTrailingZeros,
								Numeric.Units.Default.AngularUnits);
					else
						minAngleTextBox.Text = String.Empty;
				}
			}

			/// <summary>
			/// Gets or sets the maximum angle.
			/// </summary>
			/// <value>The maximum angle for edge curvature.</value>
			public double MaximumAngle
			{
				get { return maxAngle; }
				set
				{
					// Same rule as the minimum: a negative value is kept but shown as an empty
					// box.
					maxAngle = value;

					if (value >= 0)
						maxAngleTextBox.Text =
							Numeric.Angle.Format(value,
								Numeric.Units.Default.LengthProperties.AngularPrecision,
								Numeric.Units.Default.LengthProperties.AngularTrailingZeros,
								Numeric.Units.Default.AngularUnits);
					else
						maxAngleTextBox.Text = String.Empty;
				}
			}

			public void Reset()
			{
				chart.Reset();
			}

			protected override string HeaderText
			{
				get { return Resources.MeshEdgeCurvatureOptionsGroupLabel; }
			}
		}

		/// <summary>
		/// This class builds and handles changes to the tool options for the mesh vertex curvature visualization tool.
		/// </summary>
		private sealed partial class VertexCurvatureOptionsPanelGroup : DynamicToolOptionsPanelGroup
		{
			private readonly CheckBoxItem showVertexCurvatureCheckBox;
			private readonly SliderItem vertexSliderItem;

			public VertexCurvatureOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
			{
				showVertexCurvatureCheckBox = new CheckBoxItem(string.Empty, Resources.MeshCurvatureOptionsVerticesLabel);
				showVertexCurvatureCheckBox.CheckedChanged += showVertexCurvatureCheckBox_CheckedChanged;
				SubItems.Add(showVertexCurvatureCheckBox);
				vertexSliderItem = CreateSlider();
				SubItems.Add(vertexSliderItem);
				panel.AddGroupItems(this);
			}

			private void showVertexCurvatureCheckBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
			{
				// The active window is cast to IHostWindow with no null check, so this handler
				// relies on a host window with an active view being present.
				GraphicsScene activeView = (InteractionWindow.ActiveWindow as IHostWindow).ActiveView;
				// Redraws at once so toggling the check box shows or hides vertex curvature
				// without waiting for another scene change.
				activeView.UpdateScene(UpdateSceneType.Immediate, false, false);
			}

			/// <summary>
			/// Gets the slider.
			/// </summary>
			/// <value>The slider for vertex curvature.</value>
			public SliderItem VertexSlider
			{
				get { return this.vertexSliderItem; }
			}

			/// <summary>
			/// Gets or Sets a value indicating whether to show vertex curvature.
			/// </summary>
			/// <value><c>true</c> when the vertex curvature should be shown; otherwise, <c>false</c>.</value>
			public bool ShowVertexCurvature
			{
				get { return showVertexCurvatureCheckBox.Checked; }
				set { showVertexCurvatureCheckBox.Checked = value; }
			}

			protected override string HeaderText
			{
				get { return Resources.MeshVertexCurvatureOptionsGroupLabel; }
			}
		}
		#endregion
	}
}
