/*
 * Shows and edits the navigation options held in `UserSettings.Default`. `OnLoad` binds the check
 * boxes and colour picker directly to settings properties, maps the stored zoom and spin speeds
 * onto -20..20 sliders, and fills the shape combo box from the converter. Slider and combo changes
 * are only kept in the `zoomSpeed`, `spinSpeed` and `clipViewShape` fields until `SaveChanges`
 * copies them into the settings. `SaveChanges` writes nothing unless the spin, pan and zoom styles
 * of the schema are all different. `OnLoad` has to run first, because it records
 * `origShowSpinCenter` and the starting speeds that `SaveChanges` compares against.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using OblaLio;
using OblaLio.UserInterface;

namespace OblaLio
{
  internal partial class NavigationOptionsControl : BaseOptionsPanelControl
  {
    public NavigationOptionsControl()
    {
      InitializeComponent();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      showSpinMarkerCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowSpinCenter");
      rotateAboutPreselectedCheckBox.DataBindings.Add("Checked", UserSettings.Default, "RotateAboutPreselected");
      // The starting value is recorded so that `SaveChanges` pushes `ShowSpinCenter` to the
      // interaction windows only when the user actually changed it.
      origShowSpinCenter = UserSettings.Default.ShowSpinCenter;

      clipSelectioncheckBox.DataBindings.Add("Checked", UserSettings.Default, "ClipViewClipSelection");
      previewColorColorPickerButton.DataBindings.Add("SelectedColor", UserSettings.Default, "ClipViewPreviewColor");

      // When embedded, the lock check box is hidden and never bound, so the `LockSpinInDrawings`
      // setting is left untouched.
      if (ApplicationHelper.Instance.IsEmbedded)
      {
        lockedInDrawingsCheckBoxX.Enabled = false;
        lockedInDrawingsCheckBoxX.Visible = false;
      }
      else
      {
        lockedInDrawingsCheckBoxX.DataBindings.Add("Checked", UserSettings.Default, "LockSpinInDrawings");
      }

      // The fields start at the stored speeds, so `SaveChanges` writes a speed back only if a
      // slider handler changed the field.
      zoomSpeed = UserSettings.Default.ZoomSpeed;
      spinSpeed = UserSettings.Default.SpinSpeed;

      zoomSpeedSlider.Minimum = -20;
      zoomSpeedSlider.Maximum = 20;
      zoomSpeedSlider.Value = SpeedToInt(UserSettings.Default.ZoomSpeed);
      spinSpeedSlider.Minimum = -20;
      spinSpeedSlider.Maximum = 20;
      spinSpeedSlider.Value = SpeedToInt(UserSettings.Default.SpinSpeed);

      if (License.Instance.IsReducedELMEVIK)
      {
        spinStyleGroupBox.Visible = clipViewGroupBox.Visible = false;
      }

      foreach (ClipViewShape shape in clipViewShapeConverter.GetStandardValues())
      {
        shapeComboBox.Items.Add(clipViewShapeConverter[shape]);
      }

      clipViewShape = UserSettings.Default.ClipViewShape;
      shapeComboBox.SelectedItem = clipViewShapeConverter[clipViewShape];

      RefreshControls(false);
      DisableControlsIfNecessary();
    }

    /// <summary>
    /// Maps a speed factor onto a slider step where 1.0 is step 0 and each step adds 0.25. Speeds
    /// below 1 use the reciprocal, so slowing down mirrors speeding up. Adding 0.5 before
    /// truncating rounds to the nearest step; for example 2.0 gives (1/5*20)+0.5 = 4.5, which
    /// truncates to 4, and 0.5 gives 1/0.5-1 = 1, so also -4.
    /// </summary>
    private int SpeedToInt(double value)
    {
      if (value == 1.0)
        return 0;
      else if (value < 1.0)
      {
        return -(int)(((1 / value) - 1) / 5 * 20 + 0.5);
      }
      else
      {
        return (int)((value - 1.0) / 5 * 20 + 0.5);
      }
    }

    /// <summary>
    /// Inverse of `SpeedToInt`: step 4 gives 1+0.2*5 = 2.0, and step -4 gives 1/(1+1) = 0.5. The
    /// slider ends at ±20, which give 6.0 and 1/6.
    /// </summary>
    private double IntToSpeed(int value)
    {
      if (value == 0)
        return 1.0;
      else if (value < 0)
      {
        return 1 / (1 - (value / 20.0 * 5));
      }
      else
      {
        return 1 + (value / 20.0) * 5;
      }
    }

    /// <summary>
    /// The radio-style check boxes are not data-bound, so they are set here from the settings on
    /// every refresh. Pass true after the settings have been changed in code so that the bound
    /// controls pick up the new values.
    /// </summary>
    private void RefreshControls(bool updateFromBindings)
    {
      if (updateFromBindings)
      {
        FormHelper.UpdateControlsFromBindings(Controls);
      }

      switch (UserSettings.Default.MouseWheelZoom)
      {
        case MouseWheelZoom.Default:
          mouseWheelZoomDefaultCheckBox.Checked = true;
          mouseWheelZoomInSpinPanZoomCheckBox.Checked = false;
          mouseWheelZoomAlwaysCheckBox.Checked = false;
          break;
        case MouseWheelZoom.OnlyWhenOrbitingPanningOrZooming:
          mouseWheelZoomDefaultCheckBox.Checked = false;
          mouseWheelZoomInSpinPanZoomCheckBox.Checked = true;
          mouseWheelZoomAlwaysCheckBox.Checked = false;
          break;
        case MouseWheelZoom.Always:
          mouseWheelZoomDefaultCheckBox.Checked = false;
          mouseWheelZoomInSpinPanZoomCheckBox.Checked = false;
          mouseWheelZoomAlwaysCheckBox.Checked = true;
          break;
      }

      // Any rotation style other than `TurnTable` is shown as `ArcBall`.
      if (UserSettings.Default.RotationStyle == RotationStyle.TurnTable)
      {
        spinStyleArcBallcheckBoxX.Checked = false;
        spinStyleTurnTableCheckBoxX.Checked = true;
      }
      else
      {
        spinStyleArcBallcheckBoxX.Checked = true;
        spinStyleTurnTableCheckBoxX.Checked = false;
      }

      // The layout helpers run after the refresh, since the reset button and colour label text may
      // have changed size.
      navigationPropertyGrid.Refresh();
      FormHelper.ResizeControlToFitText(resetNavigationbuttonX, 10);
      FormHelper.AlignControls(resetNavigationbuttonX, navigationPropertyGrid, FormHelper.Alignment.Right);
      FormHelper.PositionControlToRight(colorLabel, previewColorColorPickerButton, 10);
    }

    /// <summary>
    /// Unlike the deferred slider and combo edits, these defaults are written into
    /// `UserSettings.Default` right away. The bound controls are then refreshed from the settings.
    /// </summary>
    private void resetNavigationbuttonX_Click(object sender, EventArgs e)
    {
      UserSettings.Default.MouseWheelZoom = MouseWheelZoom.Default;
      UserSettings.Default.RotationStyle = RotationStyle.ArcBall;
      UserSettings.Default.Reset("ShowSpinCenter");
      UserSettings.Default.Reset("RotateAboutPreselected");
      UserSettings.Default.Reset("ClipViewClipSelection");
      UserSettings.Default.Reset("ClipViewPreviewColor");

      UserSettings.Default.Reset("ClipViewShape");
      // Selecting a different combo item fires `shapeComboBox_SelectedIndexChanged`, which updates
      // `clipViewShape` from the selected string.
      if (clipViewShape != UserSettings.Default.ClipViewShape)
      {
        clipViewShape = UserSettings.Default.ClipViewShape;
        shapeComboBox.SelectedItem = clipViewShapeConverter[clipViewShape];
      }

      UserSettings.Default.ZoomSpeed = 1.0;
      zoomSpeedSlider.Value = SpeedToInt(1.0);
      UserSettings.Default.SpinSpeed = 1.0;
      spinSpeedSlider.Value = SpeedToInt(1.0);

      navSettings.Reset();
      RefreshControls(true);
    }

    /// <summary>
    /// Returns false and shows a message without saving anything when any two of the spin, pan and
    /// zoom styles match. Otherwise it commits the held values and returns the result of
    /// `base.SaveChanges`.
    /// </summary>
    public override bool SaveChanges()
    {
      NavigationStyle spinStyle = navSettings.Schema.SpinStyle;
      NavigationStyle panStyle = navSettings.Schema.PanStyle;
      NavigationStyle zoomStyle = navSettings.Schema.ZoomStyle;

      if (spinStyle != panStyle && spinStyle != zoomStyle && panStyle != zoomStyle)
      {
        if (origShowSpinCenter != UserSettings.Default.ShowSpinCenter)
        {
          foreach (IInteractionWindow interactionWindow in MainForm.InteractionWindows)
          {
            interactionWindow.ShowSpinCenter = UserSettings.Default.ShowSpinCenter;
          }
        }

        if (UserSettings.Default.ZoomSpeed != zoomSpeed)
        {
          UserSettings.Default.ZoomSpeed = zoomSpeed;
        }

        if (UserSettings.Default.SpinSpeed != spinSpeed)
        {
          UserSettings.Default.SpinSpeed = spinSpeed;
        }

        UserSettings.Default.SpinStyle = navSettings.Schema.SpinStyle;
        UserSettings.Default.PanStyle = navSettings.Schema.PanStyle;
        UserSettings.Default.ZoomStyle = navSettings.Schema.ZoomStyle;
        UserSettings.Default.ZoomInDirection = navSettings.Schema.ZoomInDirection;
        UserSettings.Default.ZoomInWheelDirection = navSettings.Schema.ZoomInWheelDirection;

        if (spinStyleArcBallcheckBoxX.Checked)
        {
          UserSettings.Default.RotationStyle = RotationStyle.ArcBall;
        }
        else
        {
          UserSettings.Default.RotationStyle = RotationStyle.TurnTable;
        }

        // If neither of the first two options is checked, the setting falls back to `Always`.
        if (mouseWheelZoomDefaultCheckBox.Checked)
        {
          UserSettings.Default.MouseWheelZoom = MouseWheelZoom.Default;
        }
        else if (mouseWheelZoomInSpinPanZoomCheckBox.Checked)
        {
          UserSettings.Default.MouseWheelZoom = MouseWheelZoom.OnlyWhenOrbitingPanningOrZooming;
        }
        else
        {
          UserSettings.Default.MouseWheelZoom = MouseWheelZoom.Always;
        }

        if (UserSettings.Default.ClipViewShape != clipViewShape)
        {
          UserSettings.Default.ClipViewShape = clipViewShape;
        }

        return base.SaveChanges();
      }
      else
      {
        UIMessageBox.Show(this, Properties.Resources.NavigationSchemaConflict);
      }

      return false;
    }

    private void zoomSpeedSlider_ValueChanged(object sender, EventArgs e)
    {
      zoomSpeed = IntToSpeed(zoomSpeedSlider.Value);
    }

    private void spinSpeedSlider_ValueChanged(object sender, EventArgs e)
    {
      spinSpeed = IntToSpeed(spinSpeedSlider.Value);
    }

    private void shapeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The items were added as the converter's display strings, so each one is a key in its
      // reverse lookup.
      clipViewShape = clipViewShapeConverter[(string)shapeComboBox.SelectedItem];
    }

    /// <summary>
    /// Adds a reverse lookup from display string to shape on top of the base converter's `Map`,
    /// which goes from shape to display string.
    /// </summary>
    public class ClipViewShapeTypeConverterEx : ClipViewShapeTypeConverter
    {
      private Dictionary<string, ClipViewShape> clipViewShapeLookup;

      /// <summary>
      /// The lookup holds each shape under its display string.
      /// </summary>
      public ClipViewShapeTypeConverterEx()
      {
        clipViewShapeLookup = new Dictionary<string, ClipViewShape>();
        foreach (var pair in Map)
        {
          // If two shapes share a display string, the later one in `Map` wins this key.
          clipViewShapeLookup[pair.Value] = (ClipViewShape)pair.Key;
        }
      }

      /// <summary>
      /// Hides the base indexer and resolves a display string back to its shape through the reverse
      /// lookup.
      /// </summary>
      public new ClipViewShape this[string key]
      {
        get
        {
          return clipViewShapeLookup[key];
        }
      }

      /// <summary>
      /// Gives the display text for a shape through `ConvertToString`, the same text that fills the
      /// combo box.
      /// </summary>
      public new string this[ClipViewShape key]
      {
        get
        {
          return ConvertToString(key);
        }
      }
    }
  }
}
