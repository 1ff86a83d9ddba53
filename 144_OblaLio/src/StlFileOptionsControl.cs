/*
 * A settings panel for STL files that shows the saved import units, import mode, export format,
 * file split, tessellation resolution and mesh limits, and writes the user's choices back to
 * UserSettings.Default in SaveChanges. Angle and deviation are each shown twice, as a slider and
 * as a text box, and the Set* methods keep both in step. ignoreAngleSlider and
 * ignoreDeviationSlider stop code-driven slider moves from being treated as user edits.
 * screenAngle and screenDeviation store what the displayed text parses back to, so reading
 * unchanged text is not taken as a new custom value. Aspect ratio and max edge length keep their
 * checkbox state in the sign of the stored number.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using OblaLio.Controls;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
	[ToolboxItem(false)]
	internal class StlFileOptionsControl : BaseFileOptionsPanel
	{
		public StlFileOptionsControl()
		{
			// These bounds define the linear range for the slider mapping methods, which divide by
			// (maximum - minimum).
			minimumAngle = StlFileSettings.MinimumAngle;
			maximumAngle = StlFileSettings.MaximumAngle;
			minimumDeviation = StlFileSettings.MinimumDeviation;
			maximumDeviation = StlFileSettings.MaximumDeviation;
			InitializeComponent();
		}

		/// <summary>
		/// Null stands for automatic unit detection, which is combo index 0.
		/// </summary>
		private LengthType? importStlUnits;

		private double minimumAngle;
		private double maximumAngle;
		private double minimumDeviation;
		private double maximumDeviation;

		/// <summary>
		/// Each flag is set while code moves its slider, so the matching ValueChanged handler
		/// returns early and does not force the Custom resolution.
		/// </summary>
		private readonly Flag ignoreAngleSlider = new Flag(false);
		private readonly Flag ignoreDeviationSlider = new Flag(false);

		/// <summary>
		/// Stored in degrees. screenAngle holds the parsed displayed text, in the radians returned
		/// by Numeric.Angle.Parse, for comparison in ReadAngleText.
		/// </summary>
		private double angle;
		private double screenAngle;

		private double deviation;
		private double screenDeviation;

		/// <summary>
		/// The sign carries the checkbox state: positive when checked, negative when unchecked, and
		/// the magnitude is the spinner value.
		/// </summary>
		private int aspectRatio;
		/// <summary>
		/// Zero means no limit. SaveChanges negates the value when the edge-length checkbox is off.
		/// </summary>
		private double maxEdgeLength;

		private IContainer components;
		private GroupBox groupBox1;
		private SCRadioButton asciiRadioButton;
		private SCRadioButton binaryRadioButton;
		private GroupBox resolutonGroupBox;
		private DevComponents.DotNetBar.Controls.Slider angleSlider;
		private DevComponents.DotNetBar.Controls.Slider deviationSlider;
		private SCRadioButton customRadioButton;
		private SCRadioButton fineRadioButton;
		private SCRadioButton mediumRadioButton;
		private SCRadioButton coarseRadioButton;
		private TextBox angleTextBox;
		private TextBox deviationTextBox;
		private PanelEx exportPanel;
		private SCRadioButton systemRadioButton;
		private GroupBox groupBox3;
		private SCRadioButton filePerComponentRadioButton;
		private SCRadioButton filePerDesignRadioButton;
		private SCRadioButton filePerBodyRadioButton;
		private NumericUpDown aspectRatioNumericUpDown;
		private SCCheckBox aspectRatioCheckBox;
		private SCCheckBox edgeLenghtCheckBox;
		private TextBox maxEdgeLengthTextBox;
		private PanelEx importPanel;
		private SCCheckBox mergeFacesCheckBox;
		private Label importUnitsLabel;
		private ComboBox importUnitsComboBox;
		private SCRadioButton importAsConnectedRadioButton;
		private SCRadioButton importAsGraphicsRadioButton;
		private SCRadioButton importAsSolidRadioButton;
		private GroupBox importGroupBox;
		private SCCheckBox exportCurrentGraphicsCheckBox;

        /// <summary>
        /// The six items are added in a fixed order that importUnitsComboBox_SelectedIndexChanged
        /// relies on. A saved Millimeters value selects index 3, and null keeps index 0.
        /// </summary>
        private void InitUnitsComboBox()
		{
			importStlUnits = UserSettings.Default.ImportStlUnits;

			this.importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsAuto);
			this.importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsInches);
			this.importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsFeet);
			this.importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMillimeters);
			this.importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsCentimeters);
			this.importUnitsComboBox.Items.Add(OblaLio.Properties.Resources.UnitsMeters);

			this.importUnitsComboBox.SelectedIndex = 0;

            int index = 0;
			if (this.importStlUnits.HasValue)
			{
				switch (this.importStlUnits.Value)
				{
                    case LengthType.Inches:
                        index = 1;
                        break;

                    case LengthType.Feet:
                        index = 2;
                        break;

                    case LengthType.Yards:
                        index = 2;
                        break;

                    case LengthType.Millimeters:
                        index = 3;
                        break;

                    case LengthType.Centimeters:
                        index = 4;
                        break;

                    case LengthType.Meters:
                        index = 5;
                        break;
				}   
			}

            this.importUnitsComboBox.SelectedIndex = index;
			// The handler is attached only after the initial selection, so setting SelectedIndex
			// here does not rewrite importStlUnits.
			this.importUnitsComboBox.SelectedIndexChanged += importUnitsComboBox_SelectedIndexChanged;
		}

		/// <summary>
		/// Maps the combo position back to a unit using the same order in which InitUnitsComboBox
		/// added the items. Any unexpected index falls back to null, which means automatic.
		/// </summary>
		private void importUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (this.importUnitsComboBox.SelectedIndex)
			{
				case 0:
					this.importStlUnits = null;
					break;

				case 1:
					this.importStlUnits = LengthType.Inches;
					break;

				case 2:
					this.importStlUnits = LengthType.Feet;
					break;

				case 3:
					this.importStlUnits = LengthType.Millimeters;
					break;

				case 4:
					this.importStlUnits = LengthType.Centimeters;
					break;

				case 5:
					this.importStlUnits = LengthType.Meters;
					break;

				default:
					this.importStlUnits = null;
					break;
			}
		}

		/// <summary>
		/// Applies the text only when ReadAngleText reports a real change, and it also moves the
		/// slider.
		/// </summary>
		private void angleTextBox_LostFocus(object sender, EventArgs e)
		{
			string text = (sender as TextBox).Text;
			double result;
			if (ReadAngleText(text, out result))
				SetAngle(result, true);
		}

		/// <summary>
		/// Re-formats the parsed value so the box shows normalized text. Empty text becomes 0,
		/// which clears the box and unchecks the limit.
		/// </summary>
		private void maxEdgeLengthTextBox_LostFocus(object sender, EventArgs e)
		{
			string text = (sender as TextBox).Text;
			ReadMaxEdgeLengthText(text);
			SetMaxEdgeLengthText();
		}

		/// <summary>
		/// Empty text resets the limit to 0. Text that does not parse leaves the previous value in
		/// place.
		/// </summary>
		private void ReadMaxEdgeLengthText(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				this.maxEdgeLength = 0;
				return;
			}
			else
			{
				double result;
				if (text.Length > 0 && Numeric.Length.Parse(text, Units.Default, out result))
				{
					this.maxEdgeLength = result;
				}
			}
		}

		/// <summary>
		/// Flipping the sign toggles the enabled state while keeping the number: 4 becomes -4.
		/// </summary>
		private void aspectRatioCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			aspectRatio = -aspectRatio;
		}

		/// <summary>
		/// Shows the magnitude clamped to the spinner range, which is 1..10 from the designer. A
		/// stored -15 displays as 10.
		/// </summary>
		private void SetAspectRatioText()
		{
			int value = aspectRatio;
			if (value < 0)
				value = -value;
			if (value < aspectRatioNumericUpDown.Minimum)
				value = (int)aspectRatioNumericUpDown.Minimum;
			if (value > aspectRatioNumericUpDown.Maximum)
				value = (int)aspectRatioNumericUpDown.Maximum;
			aspectRatioNumericUpDown.Value = value;
		}

		/// <summary>
		/// Rebuilds the signed value from the spinner and the checkbox.
		/// </summary>
		private void UpdateAspectRatio()
		{
			int value = (int)aspectRatioNumericUpDown.Value;

			if (this.aspectRatioCheckBox.Checked)
			{
				aspectRatio = value;
			}
			else
			{
				aspectRatio = -value;
			}
		}

		private void aspectRatioTextBox_LostFocus(object sender, EventArgs e)
		{
			UpdateAspectRatio();
		}

		private void EnableAngleDeviationControls(bool enabled)
		{
			this.angleSlider.Enabled = enabled;
			this.deviationSlider.Enabled = enabled;
			this.deviationTextBox.Enabled = enabled;
			this.angleTextBox.Enabled = enabled;
		}

		/// <summary>
		/// The position is (value - min) / (max - min) * Maximum, truncated. With a range of 5..45
		/// and Maximum 100, a value of 25 gives position 50.
		/// </summary>
		private void SetAngleSlider(double value)
		{
			using (new SetFlag(this.ignoreAngleSlider, true))
			{
				this.angleSlider.Value = (int)(((value - this.minimumAngle) / (this.maximumAngle - this.minimumAngle)) * this.angleSlider.Maximum);
			}
		}

		private void SetDeviationSlider(double value)
		{
			using (new SetFlag(this.ignoreDeviationSlider, true))
			{
				this.deviationSlider.Value = (int)(((value - this.minimumDeviation) / (this.maximumDeviation - this.minimumDeviation)) * this.deviationSlider.Maximum);
			}
		}

		/// <summary>
		/// After formatting, the text is parsed back into screenDeviation so that a later
		/// ReadDeviationText sees no change. setSlider is false when the slider itself is the
		/// source, which avoids a feedback loop.
		/// </summary>
		private void SetDeviation(double value, bool setSlider)
		{
			this.deviation = value;
			this.deviationTextBox.Text = Numeric.Length.Format(value, Units.Default);
			Numeric.Length.Parse(this.deviationTextBox.Text, Units.Default, out this.screenDeviation);
			if (setSlider)
				SetDeviationSlider(value);
		}

		/// <summary>
		/// The value is in degrees but is formatted from radians. The parsed-back text is stored in
		/// screenAngle for change detection.
		/// </summary>
		private void SetAngle(double value, bool setSlider)
		{
			this.angle = value;
			this.angleTextBox.Text = Numeric.Angle.Format(Numeric.Angle.ToRadians(value), Units.Default);
			Numeric.Angle.Parse(this.angleTextBox.Text, out this.screenAngle);
			if (setSlider)
				SetAngleSlider(value);
		}

		private void SetMaxEdgeLengthText()
		{
			if (this.maxEdgeLength == 0.0)
			{
				this.maxEdgeLengthTextBox.Text = String.Empty;
				this.edgeLenghtCheckBox.Checked = false;
			}
			else
			{
				this.maxEdgeLengthTextBox.Text = Numeric.Length.Format(this.maxEdgeLength, Units.Default);
			}
		}

		/// <summary>
		/// This is the inverse of SetAngleSlider: min + position / Maximum * (max - min). With a
		/// range of 5..45, position 50 of 100 gives 25. Any user drag selects Custom.
		/// </summary>
		private void angleSlider_ValueChanged(object sender, EventArgs e)
		{
			if (this.ignoreAngleSlider)
				return;

			SetAngle(this.minimumAngle + (double)this.angleSlider.Value / this.angleSlider.Maximum * (this.maximumAngle - this.minimumAngle), false);
			this.customRadioButton.Checked = true;
		}

		private void deviationSlider_ValueChanged(object sender, EventArgs e)
		{
			if (this.ignoreDeviationSlider)
				return;

			SetDeviation(this.minimumDeviation + (double)this.deviationSlider.Value / this.deviationSlider.Maximum * (this.maximumDeviation - this.minimumDeviation), false);
			this.customRadioButton.Checked = true;
		}

		/// <summary>
		/// The text boxes are read again here so that an edit typed without leaving the box still
		/// counts. Those reads may check Custom, so they must run before the resolution radio
		/// buttons are examined.
		/// </summary>
		public override bool SaveChanges()
		{
			{
				LengthType? lengthType = UserSettings.Default.ImportStlUnits;
				LengthType? lengthType1 = this.importStlUnits;
				// Comparing both the value and HasValue tells null apart from a set value equal to
				// the enum default.
				if (lengthType.GetValueOrDefault() != lengthType1.GetValueOrDefault() | lengthType.HasValue != lengthType1.HasValue)
				{
					UserSettings.Default.ImportStlUnits = this.importStlUnits;
				}
			}
			UserSettings.Default.FileSettings.Stl.IsBinary = this.binaryRadioButton.Checked;

			if (this.importAsConnectedRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.ImportType = STLInputOptions.Separated;
			else if (this.importAsGraphicsRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.ImportType = STLInputOptions.Graphics;
			else if (this.importAsSolidRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.ImportType = STLInputOptions.Solid;

			UserSettings.Default.FileSettings.Stl.MergeFaces = this.mergeFacesCheckBox.Checked;

			if (this.filePerDesignRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.OutputOption = StlOutputOption.FilePerDesign;
			else if (this.filePerComponentRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.OutputOption = StlOutputOption.FilePerComponent;
			else if (this.filePerBodyRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.OutputOption = StlOutputOption.FilePerBody;

			ReadAngleText(this.angleTextBox.Text, out this.angle);
			ReadDeviationText(this.deviationTextBox.Text, out this.deviation);
			ReadMaxEdgeLengthText(this.maxEdgeLengthTextBox.Text);

			// A disabled limit is saved as the negated length, so the number is kept while the
			// sign marks it as off.
			if (!this.edgeLenghtCheckBox.Checked)
				this.maxEdgeLength = -this.maxEdgeLength;

			UserSettings.Default.FileSettings.Stl.UseSystemGraphics = this.exportCurrentGraphicsCheckBox.Checked;
			if (this.coarseRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.ResolutionType = StlResolutionType.Coarse;
			else if (this.mediumRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.ResolutionType = StlResolutionType.Medium;
			else if (this.fineRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.ResolutionType = StlResolutionType.Fine;
			else if (this.customRadioButton.Checked)
				UserSettings.Default.FileSettings.Stl.ResolutionType = StlResolutionType.Custom;
			UserSettings.Default.FileSettings.Stl.Angle = angle;
			UserSettings.Default.FileSettings.Stl.Deviation = deviation;
			// Refreshes aspectRatio from the spinner and checkbox before saving, since the field
			// is not kept current on every spinner change.
			UpdateAspectRatio();
			UserSettings.Default.FileSettings.Stl.AspectRatio = aspectRatio;
			UserSettings.Default.FileSettings.Stl.MaxEdgeLength = maxEdgeLength;

			return base.SaveChanges();
		}

		/// <summary>
		/// CheckedChanged fires for both the button losing its check and the one gaining it. Only
		/// the newly checked preset loads its angle and deviation. The slider flags keep these
		/// loads from selecting Custom.
		/// </summary>
		private void coarseRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableAngleDeviationControls(true);

			if (this.coarseRadioButton.Checked)
			{
				this.SetAngle(StlFileSettings.Coarse.Angle, true);
				this.SetDeviation(StlFileSettings.Coarse.Deviation, true);
			}
		}

		private void mediumRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableAngleDeviationControls(true);

			if (this.mediumRadioButton.Checked)
			{
				this.SetAngle(StlFileSettings.Medium.Angle, true);
				this.SetDeviation(StlFileSettings.Medium.Deviation, true);
			}
		}

		private void fineRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableAngleDeviationControls(true);

			if (this.fineRadioButton.Checked)
			{
				this.SetAngle(StlFileSettings.Fine.Angle, true);
				this.SetDeviation(StlFileSettings.Fine.Deviation, true);
			}
		}

		private void customRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableAngleDeviationControls(true);
		}

		/// <summary>
		/// System resolution disables the manual angle and deviation inputs. Every other resolution
		/// button re-enables them.
		/// </summary>
		private void systemRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableAngleDeviationControls(false);
		}

		private void deviationTextBox_LostFocus(object sender, EventArgs e)
		{
			string text = (sender as TextBox).Text;
			double result;
			if (ReadDeviationText(text, out result))
				SetDeviation(result, true);
		}

		/// <summary>
		/// Starts from the current angle and returns true only when the parsed text differs from
		/// screenAngle, converting radians to degrees. For example, text redisplayed from 15°
		/// parses back to screenAngle, so nothing changes and the preset stays. A real edit also
		/// checks Custom.
		/// </summary>
		private bool ReadAngleText(string text, out double value)
		{
			bool result = false;

			value = this.angle;

			double angleResult;
			if (text.Length > 0 && Numeric.Angle.Parse(text, out angleResult)
				&& this.screenAngle != angleResult)
			{
				value = angleResult * 180.0 / Math.PI;
				this.customRadioButton.Checked = true;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Works like ReadAngleText but for lengths, with no unit conversion beyond
		/// Numeric.Length.Parse.
		/// </summary>
		private bool ReadDeviationText(string text, out double value)
		{
			bool result = false;
			value = this.deviation;

			double deviationResult;

			if (text.Length > 0 && Numeric.Length.Parse(text, Units.Default, out deviationResult)
				&& this.screenDeviation != deviationResult)
			{
				value = deviationResult;
				this.customRadioButton.Checked = true;
				result = true;
			}

			return result;
		}
		
		/// <summary>
		/// Merge faces is available only for solid import. Each import handler acts only when its
		/// own button becomes checked.
		/// </summary>
		private void importAsConnectedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (this.importAsConnectedRadioButton.Checked)
			{
				this.mergeFacesCheckBox.Enabled = false;
			}
		}

		private void importAsGraphicsRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (this.importAsGraphicsRadioButton.Checked)
			{
				this.mergeFacesCheckBox.Enabled = false;
			}
		}

		private void importAsSolidRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (this.importAsSolidRadioButton.Checked)
			{
				this.mergeFacesCheckBox.Enabled = true;
			}
		}

		/// <summary>
		/// Exporting the current graphics disables the resolution and mesh-limit inputs.
		/// </summary>
		private void exportCurrentGraphicsCheckBox_CheckedChanged(object sender, EventArgs e)
		{			
			bool  enabled = !this.exportCurrentGraphicsCheckBox.Checked;

			this.resolutonGroupBox.Enabled = enabled;
			this.edgeLenghtCheckBox.Enabled = enabled;
			this.maxEdgeLengthTextBox.Enabled = enabled;
			this.aspectRatioCheckBox.Enabled = enabled;
			this.aspectRatioNumericUpDown.Enabled = enabled;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls, and wires CheckedChanged for the resolution,
		/// import-type and export-graphics controls.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(StlFileOptionsControl));
			this.groupBox1 = new GroupBox();
			this.asciiRadioButton = new SCRadioButton();
			this.binaryRadioButton = new SCRadioButton();
			this.resolutonGroupBox = new GroupBox();
			this.angleTextBox = new TextBox();
			this.deviationTextBox = new TextBox();
			this.angleSlider = new DevComponents.DotNetBar.Controls.Slider();
			this.deviationSlider = new DevComponents.DotNetBar.Controls.Slider();
			this.systemRadioButton = new SCRadioButton();
			this.customRadioButton = new SCRadioButton();
			this.fineRadioButton = new SCRadioButton();
			this.mediumRadioButton = new SCRadioButton();
			this.coarseRadioButton = new SCRadioButton();
			this.exportPanel = new PanelEx();
			this.groupBox3 = new GroupBox();
			this.filePerBodyRadioButton = new SCRadioButton();
			this.filePerComponentRadioButton = new SCRadioButton();
			this.filePerDesignRadioButton = new SCRadioButton();
			this.aspectRatioNumericUpDown = new NumericUpDown();
			this.aspectRatioCheckBox = new SCCheckBox();
			this.edgeLenghtCheckBox = new SCCheckBox();
			this.maxEdgeLengthTextBox = new TextBox();
			this.importPanel = new PanelEx();
			this.mergeFacesCheckBox = new SCCheckBox();
			this.importUnitsLabel = new Label();
			this.importUnitsComboBox = new ComboBox();
			this.importAsConnectedRadioButton = new SCRadioButton();
			this.importAsGraphicsRadioButton = new SCRadioButton();
			this.importAsSolidRadioButton = new SCRadioButton();
			this.importGroupBox = new GroupBox();
			this.exportCurrentGraphicsCheckBox = new SCCheckBox();
			this.groupBox1.SuspendLayout();
			this.resolutonGroupBox.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((ISupportInitialize)(this.aspectRatioNumericUpDown)).BeginInit();
			this.importGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.asciiRadioButton);
			this.groupBox1.Controls.Add(this.binaryRadioButton);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.groupBox1.UseCompatibleTextRendering = true;
			// 
			// asciiRadioButton
			// 
			resources.ApplyResources(this.asciiRadioButton, "asciiRadioButton");
			this.asciiRadioButton.Name = "asciiRadioButton";
			this.asciiRadioButton.TabStop = true;
			this.asciiRadioButton.UseVisualStyleBackColor = true;
			// 
			// binaryRadioButton
			// 
			resources.ApplyResources(this.binaryRadioButton, "binaryRadioButton");
			this.binaryRadioButton.Name = "binaryRadioButton";
			this.binaryRadioButton.TabStop = true;
			this.binaryRadioButton.UseVisualStyleBackColor = true;
			// 
			// resolutonGroupBox
			// 
			this.resolutonGroupBox.Controls.Add(this.angleTextBox);
			this.resolutonGroupBox.Controls.Add(this.deviationTextBox);
			this.resolutonGroupBox.Controls.Add(this.angleSlider);
			this.resolutonGroupBox.Controls.Add(this.deviationSlider);
			this.resolutonGroupBox.Controls.Add(this.systemRadioButton);
			this.resolutonGroupBox.Controls.Add(this.customRadioButton);
			this.resolutonGroupBox.Controls.Add(this.fineRadioButton);
			this.resolutonGroupBox.Controls.Add(this.mediumRadioButton);
			this.resolutonGroupBox.Controls.Add(this.coarseRadioButton);
			resources.ApplyResources(this.resolutonGroupBox, "resolutonGroupBox");
			this.resolutonGroupBox.Name = "resolutonGroupBox";
			this.resolutonGroupBox.TabStop = false;
			// 
			// angleTextBox
			// 
			this.angleTextBox.AcceptsReturn = true;
			resources.ApplyResources(this.angleTextBox, "angleTextBox");
			this.angleTextBox.Name = "angleTextBox";
			// 
			// deviationTextBox
			// 
			this.deviationTextBox.AcceptsReturn = true;
			resources.ApplyResources(this.deviationTextBox, "deviationTextBox");
			this.deviationTextBox.Name = "deviationTextBox";
			// 
			// angleSlider
			// 
			this.angleSlider.BackgroundStyle.CornerType = eCornerType.Square;
			this.angleSlider.LabelWidth = 65;
			resources.ApplyResources(this.angleSlider, "angleSlider");
			this.angleSlider.Name = "angleSlider";
			this.angleSlider.Value = 0;
			// 
			// deviationSlider
			// 
			this.deviationSlider.BackgroundStyle.CornerType = eCornerType.Square;
			this.deviationSlider.LabelWidth = 65;
			resources.ApplyResources(this.deviationSlider, "deviationSlider");
			this.deviationSlider.Name = "deviationSlider";
			this.deviationSlider.Value = 0;
			// 
			// systemRadioButton
			// 
			resources.ApplyResources(this.systemRadioButton, "systemRadioButton");
			this.systemRadioButton.Name = "systemRadioButton";
			this.systemRadioButton.TabStop = true;
			this.systemRadioButton.UseVisualStyleBackColor = true;
			this.systemRadioButton.CheckedChanged += new EventHandler(this.systemRadioButton_CheckedChanged);
			// 
			// customRadioButton
			// 
			resources.ApplyResources(this.customRadioButton, "customRadioButton");
			this.customRadioButton.Name = "customRadioButton";
			this.customRadioButton.TabStop = true;
			this.customRadioButton.UseVisualStyleBackColor = true;
			this.customRadioButton.CheckedChanged += new EventHandler(this.customRadioButton_CheckedChanged);
			// 
			// fineRadioButton
			// 
			resources.ApplyResources(this.fineRadioButton, "fineRadioButton");
			this.fineRadioButton.Name = "fineRadioButton";
			this.fineRadioButton.TabStop = true;
			this.fineRadioButton.UseVisualStyleBackColor = true;
			this.fineRadioButton.CheckedChanged += new EventHandler(this.fineRadioButton_CheckedChanged);
			// 
			// mediumRadioButton
			// 
			resources.ApplyResources(this.mediumRadioButton, "mediumRadioButton");
			this.mediumRadioButton.Name = "mediumRadioButton";
			this.mediumRadioButton.TabStop = true;
			this.mediumRadioButton.UseVisualStyleBackColor = true;
			this.mediumRadioButton.CheckedChanged += new EventHandler(this.mediumRadioButton_CheckedChanged);
			// 
			// coarseRadioButton
			// 
			resources.ApplyResources(this.coarseRadioButton, "coarseRadioButton");
			this.coarseRadioButton.Name = "coarseRadioButton";
			this.coarseRadioButton.TabStop = true;
			this.coarseRadioButton.UseVisualStyleBackColor = true;
			this.coarseRadioButton.CheckedChanged += new EventHandler(this.coarseRadioButton_CheckedChanged);
			// 
			// exportPanel
			// 
			resources.ApplyResources(this.exportPanel, "exportPanel");
			this.exportPanel.CanvasColor = SystemColors.Control;
			this.exportPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.exportPanel.DisabledBackColor = Color.Empty;
			this.exportPanel.Name = "exportPanel";
			this.exportPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.exportPanel.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
			this.exportPanel.Style.Border = eBorderType.SingleLine;
			this.exportPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.exportPanel.Style.BorderSide = eBorderSide.Bottom;
			this.exportPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.exportPanel.Style.GradientAngle = 90;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.filePerBodyRadioButton);
			this.groupBox3.Controls.Add(this.filePerComponentRadioButton);
			this.groupBox3.Controls.Add(this.filePerDesignRadioButton);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// filePerBodyRadioButton
			// 
			resources.ApplyResources(this.filePerBodyRadioButton, "filePerBodyRadioButton");
			this.filePerBodyRadioButton.Name = "filePerBodyRadioButton";
			this.filePerBodyRadioButton.TabStop = true;
			this.filePerBodyRadioButton.UseVisualStyleBackColor = true;
			// 
			// filePerComponentRadioButton
			// 
			resources.ApplyResources(this.filePerComponentRadioButton, "filePerComponentRadioButton");
			this.filePerComponentRadioButton.Name = "filePerComponentRadioButton";
			this.filePerComponentRadioButton.TabStop = true;
			this.filePerComponentRadioButton.UseVisualStyleBackColor = true;
			// 
			// filePerDesignRadioButton
			// 
			resources.ApplyResources(this.filePerDesignRadioButton, "filePerDesignRadioButton");
			this.filePerDesignRadioButton.Name = "filePerDesignRadioButton";
			this.filePerDesignRadioButton.TabStop = true;
			this.filePerDesignRadioButton.UseVisualStyleBackColor = true;
			// 
			// aspectRatioNumericUpDown
			// 
			resources.ApplyResources(this.aspectRatioNumericUpDown, "aspectRatioNumericUpDown");
			this.aspectRatioNumericUpDown.Maximum = 10;
			this.aspectRatioNumericUpDown.Minimum = 1;
			this.aspectRatioNumericUpDown.Name = "aspectRatioNumericUpDown";
			this.aspectRatioNumericUpDown.Value = 2;
			// 
			// aspectRatioCheckBox
			// 
			resources.ApplyResources(this.aspectRatioCheckBox, "aspectRatioCheckBox");
			this.aspectRatioCheckBox.Name = "aspectRatioCheckBox";
			this.aspectRatioCheckBox.UseVisualStyleBackColor = true;
			// 
			// edgeLenghtCheckBox
			// 
			resources.ApplyResources(this.edgeLenghtCheckBox, "edgeLenghtCheckBox");
			this.edgeLenghtCheckBox.Name = "edgeLenghtCheckBox";
			this.edgeLenghtCheckBox.UseVisualStyleBackColor = true;
			// 
			// maxEdgeLengthTextBox
			// 
			this.maxEdgeLengthTextBox.AcceptsReturn = true;
			resources.ApplyResources(this.maxEdgeLengthTextBox, "maxEdgeLengthTextBox");
			this.maxEdgeLengthTextBox.Name = "maxEdgeLengthTextBox";
			// 
			// importPanel
			// 
			resources.ApplyResources(this.importPanel, "importPanel");
			this.importPanel.CanvasColor = SystemColors.Control;
			this.importPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.importPanel.DisabledBackColor = Color.Empty;
			this.importPanel.Name = "importPanel";
			this.importPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.importPanel.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
			this.importPanel.Style.Border = eBorderType.SingleLine;
			this.importPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.importPanel.Style.BorderSide = eBorderSide.Bottom;
			this.importPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.importPanel.Style.GradientAngle = 90;
			// 
			// mergeFacesCheckBox
			// 
			resources.ApplyResources(this.mergeFacesCheckBox, "mergeFacesCheckBox");
			this.mergeFacesCheckBox.Name = "mergeFacesCheckBox";
			this.mergeFacesCheckBox.UseVisualStyleBackColor = true;
			// 
			// importUnitsLabel
			// 
			resources.ApplyResources(this.importUnitsLabel, "importUnitsLabel");
			this.importUnitsLabel.Name = "importUnitsLabel";
			// 
			// importUnitsComboBox
			// 
			this.importUnitsComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.importUnitsComboBox, "importUnitsComboBox");
			this.importUnitsComboBox.Name = "importUnitsComboBox";
			// 
			// importAsConnectedRadioButton
			// 
			resources.ApplyResources(this.importAsConnectedRadioButton, "importAsConnectedRadioButton");
			this.importAsConnectedRadioButton.Name = "importAsConnectedRadioButton";
			this.importAsConnectedRadioButton.TabStop = true;
			this.importAsConnectedRadioButton.UseVisualStyleBackColor = true;
			this.importAsConnectedRadioButton.CheckedChanged += new EventHandler(this.importAsConnectedRadioButton_CheckedChanged);
			// 
			// importAsGraphicsRadioButton
			// 
			resources.ApplyResources(this.importAsGraphicsRadioButton, "importAsGraphicsRadioButton");
			this.importAsGraphicsRadioButton.Name = "importAsGraphicsRadioButton";
			this.importAsGraphicsRadioButton.TabStop = true;
			this.importAsGraphicsRadioButton.UseVisualStyleBackColor = true;
			this.importAsGraphicsRadioButton.CheckedChanged += new EventHandler(this.importAsGraphicsRadioButton_CheckedChanged);
			// 
			// importAsSolidRadioButton
			// 
			resources.ApplyResources(this.importAsSolidRadioButton, "importAsSolidRadioButton");
			this.importAsSolidRadioButton.Name = "importAsSolidRadioButton";
			this.importAsSolidRadioButton.TabStop = true;
			this.importAsSolidRadioButton.UseVisualStyleBackColor = true;
			this.importAsSolidRadioButton.CheckedChanged += new EventHandler(this.importAsSolidRadioButton_CheckedChanged);
			// 
			// importGroupBox
			// 
			this.importGroupBox.Controls.Add(this.importAsConnectedRadioButton);
			this.importGroupBox.Controls.Add(this.importAsSolidRadioButton);
			this.importGroupBox.Controls.Add(this.mergeFacesCheckBox);
			this.importGroupBox.Controls.Add(this.importAsGraphicsRadioButton);
			resources.ApplyResources(this.importGroupBox, "importGroupBox");
			this.importGroupBox.Name = "importGroupBox";
			this.importGroupBox.TabStop = false;
			// 
			// exportCurrentGraphicsCheckBox
			// 
			resources.ApplyResources(this.exportCurrentGraphicsCheckBox, "exportCurrentGraphicsCheckBox");
			this.exportCurrentGraphicsCheckBox.Name = "exportCurrentGraphicsCheckBox";
			this.exportCurrentGraphicsCheckBox.UseVisualStyleBackColor = true;
			this.exportCurrentGraphicsCheckBox.CheckedChanged += new EventHandler(this.exportCurrentGraphicsCheckBox_CheckedChanged);
			// 
			// StlFileOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.exportCurrentGraphicsCheckBox);
			this.Controls.Add(this.importGroupBox);
			this.Controls.Add(this.importUnitsComboBox);
			this.Controls.Add(this.importUnitsLabel);
			this.Controls.Add(this.importPanel);
			this.Controls.Add(this.maxEdgeLengthTextBox);
			this.Controls.Add(this.aspectRatioNumericUpDown);
			this.Controls.Add(this.edgeLenghtCheckBox);
			this.Controls.Add(this.aspectRatioCheckBox);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.exportPanel);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.resolutonGroupBox);
			this.Name = "StlFileOptionsControl";
			this.Controls.SetChildIndex(this.resolutonGroupBox, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.exportPanel, 0);
			this.Controls.SetChildIndex(this.groupBox3, 0);
			this.Controls.SetChildIndex(this.aspectRatioCheckBox, 0);
			this.Controls.SetChildIndex(this.edgeLenghtCheckBox, 0);
			this.Controls.SetChildIndex(this.aspectRatioNumericUpDown, 0);
			this.Controls.SetChildIndex(this.maxEdgeLengthTextBox, 0);
			this.Controls.SetChildIndex(this.importPanel, 0);
			this.Controls.SetChildIndex(this.importUnitsLabel, 0);
			this.Controls.SetChildIndex(this.importUnitsComboBox, 0);
			this.Controls.SetChildIndex(this.importGroupBox, 0);
			this.Controls.SetChildIndex(this.exportCurrentGraphicsCheckBox, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.resolutonGroupBox.ResumeLayout(false);
			this.resolutonGroupBox.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((ISupportInitialize)(this.aspectRatioNumericUpDown)).EndInit();
			this.importGroupBox.ResumeLayout(false);
			this.importGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
