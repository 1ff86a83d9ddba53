using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using OblaLio.Controls;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// Base class for any UserControls that are used on the options page.  Provides a standard appearance.
  /// </summary>
  class BaseOptionsPanelControl : UserControl, IHasSuperTooltip
  {
    bool visited;
    bool restartRequired;
    readonly PictureBox categoryBackgroundPictureBox;
    readonly PictureBox categoryPictureBox;
    readonly Label categoryLabel;
    readonly Font categoryFont;
    readonly SuperTooltip superTooltip;
    IContainer components;

    /// <summary>
    /// Constructor
    /// </summary>
    public BaseOptionsPanelControl()
    {
      // The header of the page, 50 pixels across its top: the category's background image, its image and its
      // text on it (CategoryBackgroundImage, CategoryImage, CategoryText); OnResize keeps them as wide as the page.
      components = new Container();
      superTooltip = new SuperTooltip(components);
      categoryBackgroundPictureBox = new PictureBox { Name = "categoryBackgroundPictureBox", Size = new Size(316, 50) };
      categoryPictureBox = new PictureBox { Name = "categoryPictureBox", Location = new Point(8, 9), Size = new Size(32, 32), BackColor = Color.Transparent };
      categoryLabel = new Label { Name = "categoryLabel", Location = new Point(48, 8), Size = new Size(260, 34), BackColor = Color.Transparent, TextAlign = ContentAlignment.MiddleLeft };
      categoryBackgroundPictureBox.Controls.Add(categoryPictureBox);
      categoryBackgroundPictureBox.Controls.Add(categoryLabel);
      Controls.Add(categoryBackgroundPictureBox);
      InitializeComponent();
      Font = ApplicationHelper.Instance.NormalFont;
      // The bold header font is created here and owned by this panel, so Dispose releases it; the
      // 18 passes through the DPI scaling helper rather than being used as a raw size.
      categoryLabel.Font = categoryFont = ApplicationHelper.Instance.GetDpiScaledNormalBoldFont(18);
    }

    /// <summary>
    /// Returns the category background graphic
    /// </summary>
    protected PictureBox CategoryBackgroundPictureBox
    {
      get { return categoryBackgroundPictureBox; }
    }

    /// <summary>
    /// OnLoad of form
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The minimal colour scheme is applied only when both conditions hold, and only after
      // base.OnLoad has run, so it overrides whatever the designer set.
      if (MinimalHelper.Instance.IsMinimalSr && GraphicsSceneContext.SpecialResultsActive)
      {
        MinimalHelper.Instance.SetMinimalControlColors(this, true, true);
      }
    }

    /// <summary>
    /// Forwards to OnPaint, so the paint logic can be triggered from outside
    /// </summary>
    /// <param name="e"></param>
    public void ForcePaint(PaintEventArgs e)
    {
      OnPaint(e);
    }

    /// <summary>
    /// Sets the category text
    /// </summary>
    public string CategoryText
    {
      set { categoryLabel.Text = value; }
    }

    /// <summary>
    /// Gets or sets the category background graphic
    /// </summary>
    public Image CategoryBackgroundImage
    {
      get { return categoryBackgroundPictureBox.Image; }
      set { categoryBackgroundPictureBox.Image = value; }
    }

    /// <summary>
    /// Sets the category image
    /// </summary>
    public Image CategoryImage
    {
      set { categoryPictureBox.Image = value; }
    }

    /// <summary>
    /// Did the category get visited yet?
    /// </summary>
    public bool Visited
    {
      get { return visited; }
    }

    /// <summary>
    /// Is a restart required when these options are saved?
    /// </summary>
    public bool RestartRequired
    {
      get { return restartRequired; }
      set { restartRequired = value; }
    }

    /// <summary>
    /// Updates the appearance of the controls using the current color table
    /// </summary>
    public void UpdateControls()
    {
      // This cast assumes the global renderer is an Office2007Renderer; any other renderer makes
      // it throw InvalidCastException.
      var colorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
      categoryLabel.ForeColor = colorTable.Form.TextColor;
      UpdateControls(this, colorTable);
    }

    /// <summary>
    /// Children are recoloured before their parent, depth first, so every nested label is reached,
    /// including ones inside panels.
    /// </summary>
    static void UpdateControls(Control control, Office2007ColorTable colorTable)
    {
      foreach (var child in control.Controls)
      {
        UpdateControls((Control)child, colorTable);
      }
      UpdateControl(control, colorTable);
    }

    static void UpdateControl(Control control, Office2007ColorTable colorTable)
    {
      var label = control as Label;
      if (label != null)
      {
        // A label takes its colour from the checkbox text colour so it matches the option controls
        // beside it, and it is not checked against the other control types.
        label.ForeColor = colorTable.CheckBoxItem.Default.Text;
        return;
      }
      
      var panel = control as PanelEx;
      if (panel != null)
      {
        // PanelEx padding is reset on every call, so any padding set in the designer for these
        // panels is overwritten.
        panel.Padding = new Padding(5, 1, 1, 1);
      }
    }

    /// <summary>
    /// OnResize of form
    /// </summary>
    /// <param name="e"></param>
    protected override void OnResize(EventArgs e)
    {
      // When a vertical scroll bar is showing, its width is subtracted so the header does not run
      // underneath it.
      int scrollBarWidth = 0;
      if (VScroll)
      {
        scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
      }
      // These checks skip the resize in the designer and before the header controls exist.
      if (categoryBackgroundPictureBox != null && !DesignMode)
      {
        categoryBackgroundPictureBox.Size = new Size(Width - scrollBarWidth, categoryBackgroundPictureBox.Height);
      }
      if (categoryLabel != null && !DesignMode)
      {
        // The label runs from its own left edge to the right edge of the panel, at a fixed height
        // of 34 before DPI scaling.
        categoryLabel.Size = new Size(Width - categoryLabel.Location.X - scrollBarWidth, ApplicationHelper.Instance.ScaleDpiValue(34));
      }
      base.OnResize(e);
    }
    /// <summary>
    /// Cancel any controls and revert back to defaults
    /// </summary>
    public virtual void OnCancel()
    {
    }

    /// <summary>
    /// To set the visited flag
    /// </summary>
    /// <param name="e"></param>
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      // The flag is only ever set, never cleared, so it records that the page has been shown at
      // least once.
      if (Visible)
        visited = true;
    }

    /// <summary>
    /// Don't let the user control do the autoscrolling, since we're doing it at a higher level.
    /// </summary>
    /// <param name="activeControl"></param>
    /// <returns></returns>
    protected override Point ScrollToControl(Control activeControl)
    {
      // Returning the current display location leaves the scroll position unchanged when a child
      // control gets focus.
      return DisplayRectangle.Location;
    }

    /// <summary>
    /// If this is a "Disabled Option" then disable control
    /// </summary>
    protected void DisableControlsIfNecessary()
    {
      string panelName = GetType().Name;
      string panelText;
      // Only a panel whose type name is in PanelMap, and whose mapped text is in PanelsToDisable,
      // is disabled; otherwise nothing changes.
      if (Application.Instance.PanelMap.TryGetValue(panelName, out panelText))
      {
        if (Application.Instance.PanelsToDisable.Contains(panelText))
        {
          // Only direct children are disabled; a disabled container also disables what it holds.
          foreach (Control control in Controls)
          {
            control.Enabled = false;
          }
        }
      }
    }

    /// <summary>
    /// Gets the controls contained in the indicated form.
    /// </summary>
    /// <param name="form">The form of interest.</param>
    protected IEnumerable<Control> GetAllControls(Control form)
    {
      var query = from Control ctrl in form.Controls select ctrl;
      // The result includes every descendant, not just direct children, and is sorted by TabIndex;
      // TabIndex values repeat across containers, so the order mixes levels.
      return query.SelectMany(ctrl => GetAllControls(ctrl)).Concat(query).OrderBy(c => c.TabIndex);
    }

    /// <summary>
    /// Replaces any instance of "Melmedex" with the OEM product name
    /// </summary>
    protected void UpdateControlsTextForOEM(List<Control> excludeControls = null)
    {
      foreach (var ctrl in GetAllControls(this))
      {
        /// skip controls that are excluded
        if (excludeControls != null && excludeControls.Contains(ctrl))
        {
          continue;
        }

        ctrl.Text = OEMConfig.Instance.AdjustProductName(ctrl.Text, true, false);
        // The reflection check is only a quick test; the tooltip is updated only for the four
        // control types listed below, and any other type with HelpTooltip is left alone.
        if (ctrl.GetType().GetProperty("HelpTooltip") != null)
        {
          if ((ctrl) is SCCheckBox)
          {
            var cb = (ctrl) as SCCheckBox;
            cb.HelpTooltip = OEMConfig.Instance.AdjustProductName(cb.HelpTooltip, true, false);
          }
          else if ((ctrl) is SCCheckBoxX)
          {
            var cb = (ctrl) as SCCheckBoxX;
            cb.HelpTooltip = OEMConfig.Instance.AdjustProductName(cb.HelpTooltip, true, false);
          }
          else if ((ctrl) is SCComboBoxEx)
          {
            var cb = (ctrl) as SCComboBoxEx;
            cb.HelpTooltip = OEMConfig.Instance.AdjustProductName(cb.HelpTooltip, true, false);
          }
          else if ((ctrl) is SCRadioButton)
          {
            var cb = (ctrl) as SCRadioButton;
            cb.HelpTooltip = OEMConfig.Instance.AdjustProductName(cb.HelpTooltip, true, false);
          }
        }
      }
    }

    /// <summary>
    /// Replaces the old string with the new string in control text and tool tips.
    /// </summary>
    protected void ReplaceControlText(string oldStr, string newStr, List<Control> excludeControls = null)
    {
      foreach (var ctrl in GetAllControls(this))
      {
        /// skip controls that are excluded
        if (excludeControls != null && excludeControls.Contains(ctrl))
        {
          continue;
        }

        ctrl.Text = ctrl.Text.Replace(oldStr, newStr);
        if (ctrl.GetType().GetProperty("HelpTooltip") != null)
        {
          if ((ctrl) is SCCheckBox)
          {
            var cb = (ctrl) as SCCheckBox;
            // An empty or null tooltip is skipped so that Replace is never called on null.
            if (!string.IsNullOrEmpty(cb.HelpTooltip))
            {
              cb.HelpTooltip = cb.HelpTooltip.Replace(oldStr, newStr);
            }
          }
          else if ((ctrl) is SCCheckBoxX)
          {
            var cb = (ctrl) as SCCheckBoxX;
            if (!string.IsNullOrEmpty(cb.HelpTooltip))
            {
              cb.HelpTooltip = cb.HelpTooltip.Replace(oldStr, newStr);
            }
          }
          else if ((ctrl) is SCComboBoxEx)
          {
            var cb = (ctrl) as SCComboBoxEx;
            if (!string.IsNullOrEmpty(cb.HelpTooltip))
            {
              cb.HelpTooltip = cb.HelpTooltip.Replace(oldStr, newStr);
            }
          }
          else if ((ctrl) is SCRadioButton)
          {
            var cb = (ctrl) as SCRadioButton;
            if (!string.IsNullOrEmpty(cb.HelpTooltip))
            {
              cb.HelpTooltip = cb.HelpTooltip.Replace(oldStr, newStr);
            }
          }
        }
      }
    }

    /// <summary>
    /// The search stops at the first IValidatableControl on each branch and does not look inside
    /// it.
    /// </summary>
    void GetValidatableControls(Control control, ICollection<IValidatableControl> validatableControls)
    {
      foreach (Control child in control.Controls)
      {
        var childControl = child as IValidatableControl;
        if (childControl != null)
        {
          validatableControls.Add(childControl);
        }
        else
        {
          GetValidatableControls(child, validatableControls);
        }
      }
    }

    /// <summary>
    /// Determines if control validation should occur automatically before the panel is saved.
    /// Defaults to false.
    /// </summary>
    public virtual bool AutoValidateControls
    {
      get { return false; }
    }

    /// <summary>
    /// Called to ensure all controls are valid.
    /// </summary>
    /// <returns></returns>
    public virtual bool ValidateChanges()
    {
      if (!AutoValidateControls)
      {
        return true;
      }

      ICollection<IValidatableControl> validatableControls = new List<IValidatableControl>();
      GetValidatableControls(this, validatableControls);
      bool errors = false;
      // Every control is validated even after the first failure, so each one can show its own
      // error rather than stopping at the first.
      foreach (IValidatableControl validatableControl in validatableControls)
      {
        if (!validatableControl.Validate())
        {
          errors = true;
        }
      }
      return !errors;
    }

    /// <summary>
    /// Makes sure that the text associated with the units (inches/mm, etc) is up to
    /// date; in a sense it "refreshes" the text in case the units have changed
    /// since the last time the RefreshText function was called.  This is important
    /// when changing units in the options panel and then pressing OK/Apply.  This
    /// ensures that the displayed units are in the new, current state.
    /// </summary>
    public void RefreshUnits()
    {
      ICollection<IValidatableControl> validatableControls = new List<IValidatableControl>();
      GetValidatableControls(this, validatableControls);
      foreach (IValidatableControl validatableControl in validatableControls)
      {
        validatableControl.RefreshText();
      }
    }

    /// <summary>
    /// If active is true, then we want to make the panel active.  By default, we allow it
    /// to do that, but if we are overriding then maintain this if it's not valid.
    /// </summary>
    /// <param name="active"></param>
    /// <returns></returns>
    public virtual bool ActivePanelChanging(bool active)
    {
      // Leaving a page is blocked only when auto validation is on and the page fails; pages are
      // always allowed to become active.
      return !AutoValidateControls || active || ValidateChanges();
    }

    /// <summary>
    /// Called to save the form data.  Shows any necessary restart messages.
    /// </summary>
    public virtual bool SaveChanges()
    {
      if (restartRequired)
      {
        // The notice is shown on every save while the flag is set; this method does not clear it.
        UIMessageBox.Show(this, string.Format(Resources.GenericRestartRequired, MainForm.ProductRestartName));
      }
      return true;
    }

    #region IHasSuperTooltip Members

    /// <summary>
    /// Returns the SuperTooltip
    /// </summary>
    SuperTooltip IHasSuperTooltip.SuperTooltip
    {
      get { return superTooltip; }
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        categoryFont.Dispose();
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    void InitializeComponent()
    {
      SuspendLayout();
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Name = "BaseOptionsPanelControl";
      Size = new Size(316, 257);
      ResumeLayout(false);
    }
  }
}
