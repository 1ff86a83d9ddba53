/*
 * Lets the user pick TGF export tessellation settings (a resolution preset or custom angle and
 * deviation, object granularity, aspect ratio, maximum edge length and feature angle), loading
 * them in the constructor from UserSettings and TGFFileSettings.Default and writing them to
 * UserSettings in SaveChanges. Angle and deviation are each held three ways: the stored value, the
 * value parsed back from its formatted text, and a slider position mapped linearly between fixed
 * bounds. Text boxes are read when they lose focus and sliders on ValueChanged, with Flag objects
 * keeping code-driven slider moves from echoing back. A disabled option is kept as the negative of
 * its value, so the sign records the check box state.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio;
using OblaLio.Controls;
using OblaLio.Geometry;
using OblaLio.Numeric;
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace OblaLio
{
	/// <summary>
	/// File options specific to TGF export
	/// </summary>
	[ToolboxItem(false)]
	internal partial class TGFFileOptionsControl : BaseFileOptionsPanel
	{
		#region Private Fields
		#region Ranges
		/// <summary>
		/// Bounds for the linear mapping between a value and a slider position from 0 to the slider
		/// Maximum.
		/// </summary>
		private double minimumAngle;
		private double maximumAngle;
		private double minimumDeviation;
		private double maximumDeviation;

		/// <summary>
		/// Tested in the slider ValueChanged handlers and raised inside the using blocks of
		/// SetAngleSlider and SetDeviationSlider.
		/// </summary>
		private readonly Flag ignoreAngleSlider = new Flag();
		private readonly Flag ignoreDeviationSlider = new Flag();
		#endregion

		#region Document Settings
		/// <summary>
		/// The screen values are the formatted text parsed back, so ReadAngleText and
		/// ReadDeviationText can tell a real edit from the rounding of the formatter.
		/// </summary>
		private double angle;
		private double screenAngle;
		private double deviation;
		private double screenDeviation;
		/// <summary>
		/// A negative value in these three fields means the option is switched off, while its
		/// magnitude is kept for when it is switched back on.
		/// </summary>
		private int aspectRatio;
		private double maxEdgeLength;
		private double featureAngle;
		#endregion
		#endregion

		#region Initialization
		/// <summary>
		/// Returns a new instance of the TGF options
		/// </summary>
		public TGFFileOptionsControl()
		{
			this.InitializeComponent();

			// Typed values are validated and applied when focus leaves a box, not on each
			// keystroke.
			angleTextBox.LostFocus += new EventHandler(angleTextBox_LostFocus);
			deviationTextBox.LostFocus += new EventHandler(deviationTextBox_LostFocus);
			maxEdgeLengthTextBox.LostFocus += new EventHandler(maxEdgeLengthTextBox_LostFocus);
			featureAngleTextBox.LostFocus += new EventHandler(featureAngleTextBox_LostFocus);
			angleSlider.ValueChanged += new EventHandler(angleSlider_ValueChanged);
			deviationSlider.ValueChanged += new EventHandler(deviationSlider_ValueChanged);
			aspectRatioCheckBox.CheckedChanged += new EventHandler(aspectRatioCheckBox_CheckedChanged);
			extractFeatureEdgesCheckBox.CheckedChanged += new EventHandler(extractFeatureEdgesCheckBox_CheckedChanged);

			StringBuilder errorStrBuilder = new StringBuilder();

			// The result decides, at the end of the constructor, whether the option controls are
			// disabled.
			bool dllExists = TesselationCheck.Check(out errorStrBuilder);

			minimumAngle = 0.01;
			maximumAngle = 0.5;

			angleSlider.Minimum = 0;
			angleSlider.Maximum = 10000;
			angleSlider.SmallChange = 1;
			angleSlider.LargeChange = 10;

			// Deviation bounds come from the Length helpers, so they are in the same internal unit
			// that Length.Parse and Length.Format use.
			minimumDeviation = Length.FromMicrons(50.0);
			maximumDeviation = Length.FromMeters(0.1);

			deviationSlider.Minimum = 0;
			deviationSlider.Maximum = 10000;
			deviationSlider.SmallChange = 1;
			deviationSlider.LargeChange = 10;

			// Any resolution type not matched, including Custom, falls through to checking the
			// Custom button.
			TGFResolutionType tessQuality = UserSettings.Default.FileSettings.Tgf.ResolutionType;
			switch (tessQuality)
			{
				case TGFResolutionType.Coarse:
					coarseRadioButton.Checked = true;
					break;
				case TGFResolutionType.Medium:
					mediumRadioButton.Checked = true;
					break;
				case TGFResolutionType.Fine:
					fineRadioButton.Checked = true;
					break;
				case TGFResolutionType.Custom:
				default:
					customRadioButton.Checked = true;
					break;
			}

			// Runs after a resolution button is checked, so the default angle and deviation, not
			// any preset a CheckedChanged handler applied, are what the boxes and sliders show on
			// open.
			SetAngle(TGFFileSettings.Default.Angle, true);
			SetDeviation(TGFFileSettings.Default.Deviation, true);
			aspectRatio = TGFFileSettings.Default.AspectRatio;
			maxEdgeLength = TGFFileSettings.Default.MaxEdgeLength;

			TGFObjectGranularityLevel granularity = UserSettings.Default.FileSettings.Tgf.ObjectGranularityLevel;

			switch (granularity)
			{
				case TGFObjectGranularityLevel.Design:
					objectPerDesignRadioButton.Checked = true;
					break;
				case TGFObjectGranularityLevel.Assembly:
					objectPerAssemblyRadioButton.Checked = true;
					break;
				case TGFObjectGranularityLevel.Part:
					objectPerPartRadioButton.Checked = true;
					break;
				case TGFObjectGranularityLevel.Body:
				default:
					objectPerBodyRadioButton.Checked = true;
					break;
			}

			// The box shows the clamped magnitude, and the sign alone sets the check box: a stored
			// -3 shows 3 unchecked.
			SetAspectRatioText();
			if (aspectRatio < 0)
			{
				aspectRatioCheckBox.Checked = false;
			}
			else
			{
				aspectRatioCheckBox.Checked = true;
			}

			// A value of exactly 0 leaves the box empty and unchecks it inside
			// SetMaxEdgeLengthText, and a negative value is unchecked below.
			SetMaxEdgeLengthText();
			if (maxEdgeLength < 0)
			{
				edgeLenghtCheckBox.Checked = false;
			}
			else
			{
				edgeLenghtCheckBox.Checked = true;
			}

			// Unlike aspect ratio and edge length, the feature angle is read from UserSettings
			// rather than TGFFileSettings.Default.
			featureAngle = UserSettings.Default.FileSettings.Tgf.FeatureAngle;
			SetFeatureAngleText();
			if (featureAngle < 0)
			{
				extractFeatureEdgesCheckBox.Checked = false;
			}
			else
			{
				extractFeatureEdgesCheckBox.Checked = true;
			}

			// The angle and deviation sliders and text boxes are not in this list.
			if (!dllExists)
			{
				coarseRadioButton.Enabled = false;
				mediumRadioButton.Enabled = false;
				fineRadioButton.Enabled = false;
				customRadioButton.Enabled = false;
				systemRadioButton.Enabled = false;
				objectPerBodyRadioButton.Enabled = false;
				objectPerPartRadioButton.Enabled = false;
				objectPerAssemblyRadioButton.Enabled = false;
				objectPerDesignRadioButton.Enabled = false;
				aspectRatioCheckBox.Enabled = false;
				aspectRatioNumericUpDown.Enabled = false;
				edgeLenghtCheckBox.Enabled = false;
				maxEdgeLengthTextBox.Enabled = false;
				extractFeatureEdgesCheckBox.Enabled = false;
				featureAngleLabel.Enabled = false;
				featureAngleTextBox.Enabled = false;
			}
		}
		#endregion

		#region Event Handlers

		private void angleTextBox_LostFocus(object sender, EventArgs e)
		{
			string textBoxText = (sender as TextBox).Text;
			double newValue;
			// Only text that parses and differs from the shown value is applied, after which
			// SetAngle reformats the box and moves the slider.
			if (ReadAngleText(textBoxText, out newValue))
			{
				SetAngle(newValue, true);
			}
		}

		private void extractFeatureEdgesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = extractFeatureEdgesCheckBox.Checked;
			featureAngleTextBox.Enabled = isChecked;
		}

		private void featureAngleTextBox_LostFocus(object sender, EventArgs e)
		{
			string textBoxText = (sender as TextBox).Text;
			// Empty or unparseable text leaves featureAngle unchanged, and rewriting the box from
			// the stored value then reverts the bad input.
			ReadFeatureAngleText(textBoxText);
			SetFeatureAngleText();
		}

        private void ReadFeatureAngleText(string text)
        {
			double featureAngle2;
			if ((!string.IsNullOrEmpty(text)) && OblaLio.Numeric.Angle.Parse(text, out featureAngle2, false))
			{
				featureAngle = featureAngle2;
			}
		}

        private void SetFeatureAngleText()
        {
			// Both ends are inclusive, and any other value, such as the negative marker for
			// disabled, blanks the box and switches the option off.
			if (featureAngle >= 0.0 &&  featureAngle <= 180.0)
			{
				featureAngleTextBox.Text = OblaLio.Numeric.Angle.Format(OblaLio.Numeric.Angle.ToRadians(featureAngle), Units.Default);
				return;
			}
			featureAngleTextBox.Text = string.Empty;
			featureAngleTextBox.Enabled = extractFeatureEdgesCheckBox.Checked = false;
		}

        private void maxEdgeLengthTextBox_LostFocus(object sender, EventArgs e)
		{
			string textBoxText = (sender as TextBox).Text;
			ReadMaxEdgeLengthText(textBoxText);
			SetMaxEdgeLengthText();
		}

		private void ReadMaxEdgeLengthText(string text)
		{
			double maxEdgeLength2;
            if (string.IsNullOrEmpty(text))
            {
				// Empty text stores 0, which SetMaxEdgeLengthText shows as blank with the check
				// box cleared, while unparseable text keeps the previous value.
				this.maxEdgeLength = 0.0;
			}
			else if (text.Length > 0)
			{
				if (Length.Parse(text, Units.Default, out maxEdgeLength2))
				{
					maxEdgeLength = maxEdgeLength2;
				}
			}
		}

		private void aspectRatioCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Flipping the sign keeps the magnitude, and SaveChanges rebuilds the signed value
			// from the check box and numeric box through UpdateAspectRatio.
			aspectRatio = -aspectRatio;
		}

		private void SetAspectRatioText()
		{
			// A local copy is clamped so the field keeps its sign, for example 15 shows as 10 and
			// -3 as 3.
			int veryTempAspectRatio = aspectRatio;

			if (veryTempAspectRatio < 0)
			{
				veryTempAspectRatio = -veryTempAspectRatio;
			}
			if (veryTempAspectRatio < aspectRatioNumericUpDown.Minimum)
			{
				veryTempAspectRatio = (int)aspectRatioNumericUpDown.Minimum;
			}
			else if (veryTempAspectRatio > aspectRatioNumericUpDown.Maximum)
			{
				veryTempAspectRatio = (int)aspectRatioNumericUpDown.Maximum;
			}
			aspectRatioNumericUpDown.Value = veryTempAspectRatio;
		}

		private void UpdateAspectRatio()
		{
			// Casting from decimal drops any fraction, and the check box then picks the sign.
			int tempAspectRatio = (int) aspectRatioNumericUpDown.Value;
			if (aspectRatioCheckBox.Checked)
				aspectRatio = tempAspectRatio;
			else
				aspectRatio = -tempAspectRatio;
		}

		private void aspectRatioTextBox_LostFocus(object sender, EventArgs e)
		{
			UpdateAspectRatio();
		}

		/// <summary>
		/// Used to grey out the manual inputs when the system option is chosen, and the resolution
		/// radio buttons are left as they are.
		/// </summary>
		private void EnableAngleDeviationControls(bool enabled)
		{
			angleSlider.Enabled = enabled;
			deviationSlider.Enabled = enabled;
			deviationTextBox.Enabled = enabled;
			angleTextBox.Enabled = enabled;
		}

		private void SetAngleSlider(double value)
		{
			// Need to set dialog ignore while we change the slider.
			// Otherwise when the slider was set it would look like
			// someone moved the slider and it would change the text value.
			using (new SetFlag(ignoreAngleSlider, true, true))
			{
				// Maps the value linearly onto the slider: with bounds 0.01 and 0.5 and Maximum
				// 10000, an angle of 0.255 gives (0.245 / 0.49) * 10000 = 5000, and the cast
				// truncates any fraction.
				angleSlider.Value = (int)((value - minimumAngle) / (maximumAngle - minimumAngle) * angleSlider.Maximum);
			}
		}

		private void SetDeviationSlider(double value)
		{
			// Need to set dialog ignore while we change the slider.
			// Otherwise when the slider was set it would look like
			// someone moved the slider and it would change the text value.
			using (new SetFlag(ignoreDeviationSlider, true, true))
			{
				// Same linear mapping as the angle slider, using the deviation bounds.
				deviationSlider.Value = (int)((value - minimumDeviation) / (maximumDeviation - minimumDeviation) * deviationSlider.Maximum);
			}
		}

		private void SetDeviation(double value, bool setSlider)
		{
			// write paper value to screen and parse the string
			deviation = value;
			// Formatting and parsing back stores in screenDeviation exactly what the user sees,
			// which ReadDeviationText compares against.
			deviationTextBox.Text = Length.Format(value, Units.Default, false);
			Length.Parse(deviationTextBox.Text, Units.Default, out screenDeviation);

			// The slider handler passes false because the slider is already at the chosen
			// position, and setting it again could move it through truncation.
			if (setSlider)
			{
				// safe to set slider because we dont use paper value anymore
				SetDeviationSlider(value);
			}
		}

		private void SetAngle(double value, bool setSlider)
		{
			// write paper value to screen and parse the string
			angle = value;
			// The stored angle is converted with ToRadians before formatting, while the
			// parsed-back screenAngle is compared with values parsed the same way in
			// ReadAngleText.
			angleTextBox.Text = OblaLio.Numeric.Angle.Format(OblaLio.Numeric.Angle.ToRadians(value), Units.Default);
			OblaLio.Numeric.Angle.Parse(angleTextBox.Text, out screenAngle, false);

			if (setSlider)
			{
				// safe to set slider because we dont use paper value anymore
				SetAngleSlider(value);
			}
		}

		private void SetMaxEdgeLengthText()
		{
			// Only exactly zero counts as no limit here, and it also clears the check box.
			if (maxEdgeLength == 0)
			{
				maxEdgeLengthTextBox.Text = string.Empty;
				edgeLenghtCheckBox.Checked = false;
				return;
			}

			maxEdgeLengthTextBox.Text = Length.Format(maxEdgeLength, Units.Default, false);
		}

		private void angleSlider_ValueChanged(object sender, EventArgs e)
		{
			if (!ignoreAngleSlider)
			{
				// Inverse of SetAngleSlider: position 5000 gives 0.01 + 0.5 * 0.49 = 0.255, and
				// any slider move by the user switches the preset to Custom.
				SetAngle(minimumAngle + ((double)angleSlider.Value) / angleSlider.Maximum * (maximumAngle - minimumAngle), false);
				customRadioButton.Checked = true;
			}
		}
		private void deviationSlider_ValueChanged(object sender, EventArgs e)
		{
			if (!ignoreDeviationSlider)
			{
				// Inverse of SetDeviationSlider, and like the angle slider it switches the preset
				// to Custom.
				SetDeviation(minimumDeviation + ((double)deviationSlider.Value) / deviationSlider.Maximum * (maximumDeviation - minimumDeviation), false);
				customRadioButton.Checked = true;
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Text boxes are read here as well, so an edit in a box that still has focus, whose
		/// LostFocus has not fired, is still saved.
		/// </summary>
		public override bool SaveChanges()
		{
			// save users presets
			if (objectPerDesignRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Tgf.ObjectGranularityLevel = TGFObjectGranularityLevel.Design;
			}
			else if (objectPerAssemblyRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Tgf.ObjectGranularityLevel = TGFObjectGranularityLevel.Assembly;
			}
			else if (objectPerPartRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Tgf.ObjectGranularityLevel = TGFObjectGranularityLevel.Part;
			}
			else if (objectPerBodyRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Tgf.ObjectGranularityLevel = TGFObjectGranularityLevel.Body;
			}

			// The out argument writes the field directly, and unchanged text leaves it as it was
			// because ReadAngleText starts from the current value.
			ReadAngleText(angleTextBox.Text, out angle);

			ReadDeviationText(deviationTextBox.Text, out deviation);

			ReadMaxEdgeLengthText(maxEdgeLengthTextBox.Text);

			// An unchecked option is stored as a negative magnitude, while 0 stays 0.
			if (edgeLenghtCheckBox.Checked == false)
			{
				maxEdgeLength = -Math.Abs(maxEdgeLength);
			}

			ReadFeatureAngleText(featureAngleTextBox.Text);
            if (extractFeatureEdgesCheckBox.Checked==false)
            {
				featureAngle = -Math.Abs(featureAngle);
			}

			// This comes after the text reads because they may check the Custom button, so a typed
			// change is saved as Custom.
			if (coarseRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Tgf.ResolutionType = TGFResolutionType.Coarse;
			}
			else if (mediumRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Tgf.ResolutionType = TGFResolutionType.Medium;
			}
			else if (fineRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Tgf.ResolutionType = TGFResolutionType.Fine;
			}
			else if (customRadioButton.Checked)
			{
				UserSettings.Default.FileSettings.Tgf.ResolutionType = TGFResolutionType.Custom;
			}

			UserSettings.Default.FileSettings.Tgf.Angle = angle;
			UserSettings.Default.FileSettings.Tgf.Deviation = deviation;
			// Rebuilds the signed aspect ratio from the numeric box and check box before it is
			// stored.
			UpdateAspectRatio();
			UserSettings.Default.FileSettings.Tgf.AspectRatio = aspectRatio;
			UserSettings.Default.FileSettings.Tgf.MaxEdgeLength = maxEdgeLength;

			// The flag is stored alongside the feature angle, whose sign was set from the same
			// check box above.
			UserSettings.Default.FileSettings.Tgf.ExtractFeatureEdges = extractFeatureEdgesCheckBox.Checked;
			UserSettings.Default.FileSettings.Tgf.FeatureAngle = featureAngle;

			return base.SaveChanges();

		}

		#endregion
		/// <summary>
		/// CheckedChanged fires both when a button gains and loses its check, so the inputs are
		/// re-enabled either way, but the preset is applied only to the newly checked one.
		/// </summary>
		private void coarseRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			EnableAngleDeviationControls(true);
			if (coarseRadioButton.Checked)
			{
				SetAngle(TGFFileSettings.Coarse.Angle, true);
				SetDeviation(TGFFileSettings.Coarse.Deviation, true);
			}
		}

		private void mediumRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			EnableAngleDeviationControls(true);
			if (mediumRadioButton.Checked)
			{
				SetAngle(TGFFileSettings.Medium.Angle, true);
				SetDeviation(TGFFileSettings.Medium.Deviation, true);
			}
		}

		private void fineRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			EnableAngleDeviationControls(true);
			if (fineRadioButton.Checked)
			{
				SetAngle(TGFFileSettings.Fine.Angle, true);
				SetDeviation(TGFFileSettings.Fine.Deviation, true);
			}
		}

		/// <summary>
		/// Custom keeps the current angle and deviation and only re-enables their inputs.
		/// </summary>
		private void customRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			EnableAngleDeviationControls(true);
		}

		private void systemRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			EnableAngleDeviationControls(false);
		}

		private void deviationTextBox_LostFocus(object sender, EventArgs e)
		{
			string textBoxText = (sender as TextBox).Text;
			double newValue;
			// Same pattern as the angle box: only a parsed value differing from the shown one is
			// applied.
			if (ReadDeviationText(textBoxText, out newValue))
			{
				SetDeviation(newValue, true);
			}
		}

		private bool ReadAngleText(string text, out double value)
		{
			bool somethingChanged = false;
			// Starting from the stored angle means a false return hands the caller its current
			// value unchanged.
			value = this.angle;
			double angle2;
			// Comparing with screenAngle rather than angle means text left as formatted, possibly
			// rounded, is not taken as an edit and does not replace the more precise stored value.
			if (text.Length > 0 && OblaLio.Numeric.Angle.Parse(text, out angle2, false) && this.screenAngle != angle2)
			{
				value = angle2;
				// An accepted edit switches the preset to Custom as a side effect, which
				// SaveChanges relies on.
				customRadioButton.Checked = true;
				somethingChanged = true;
			}
			return somethingChanged;
		}

		private bool ReadDeviationText(string text, out double value)
		{
			bool somethingChanged = false;
			value = deviation;

			double deviation2;
			// Same rule as ReadAngleText: text that parses to the shown value is not counted as a
			// change.
			if (text.Length > 0 && (Length.Parse(text, Units.Default, out deviation2) && screenDeviation != deviation2))
			{
				value = deviation2;
				customRadioButton.Checked = true;
				somethingChanged = true;
			}
			return somethingChanged;
		}
	}
}
