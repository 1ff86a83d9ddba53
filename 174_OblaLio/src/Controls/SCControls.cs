/*
 * These WinForms controls (a panel, two combo boxes, a radio button and two check boxes) each hold
 * a help tooltip text and an info-icon Label. They send location, visibility and tooltip-text
 * changes to SCControlHelper. The helper creates the icon the first time it is needed, as a
 * sibling in the control's parent. It places the icon at the control's right edge plus that
 * control's TooltipOffset. When the nearest UserControl or Form ancestor implements
 * IHasSuperTooltip, it also attaches that ancestor's SuperTooltip to the icon. After the icon
 * exists, each control's own Visible setter also shows or hides it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaLio.Controls
{
	/// <summary>
	/// A panel whose tooltip header comes from its own Text; its icon offset depends on how wide
	/// that text measures.
	/// </summary>
	public class SCPanelEx : PanelEx, ISCControl
	{
		private Label helpTooltipLabel;

		private string helpTooltip;

		string ISCControl.Text => Text;

		string ISCControl.HelpTooltip => helpTooltip;

		Label ISCControl.HelpTooltipLabel
		{
			get
			{
				return helpTooltipLabel;
			}
			set
			{
				helpTooltipLabel = value;
			}
		}

		Control ISCControl.BaseControl => this;

		/// <summary>
		/// The helper adds Location.X + Width to this X, so the icon lands at Location.X +
		/// textWidth + 8; for text 100 px wide in a 300 px panel, X is -192 and the icon sits 108
		/// px from the panel's left edge.
		/// </summary>
		Point ISCControl.TooltipOffset => new Point(GetTextWidth(Text, Font) - base.Width + 8, 6);

		/// <summary>
		/// The icon is a separate sibling control, so it does not follow a move on its own and must
		/// be repositioned here.
		/// </summary>
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			SCControlHelper.UpdateHelpTooltip(this);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!base.DesignMode)
			{
				SCControlHelper.HandleVisibleChanged(this);
			}
		}

		/// <summary>
		/// Being a new member, this only runs when the call is made through this type; setting
		/// Visible through a Control reference skips it and reaches the icon only through
		/// OnVisibleChanged.
		/// </summary>
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
				if (helpTooltipLabel != null)
				{
					// The icon shows only while the control is shown and the tooltip has
					// non-whitespace text.
					helpTooltipLabel.Visible = value && !string.IsNullOrWhiteSpace(helpTooltip);
				}
			}
		}

		[Localizable(true)]
		[Category("Appearance")]
		[Description("Help tooltip displayed to the right of the text.")]
		[DefaultValue(null)]
		public string HelpTooltip
		{
			get
			{
				return helpTooltip;
			}
			set
			{
				// Assigning the same text again does nothing, so no extra layout pass happens.
				if (!(helpTooltip == value))
				{
					helpTooltip = value;
					if (!base.DesignMode)
					{
						SCControlHelper.UpdateHelpTooltip(this);
					}
				}
			}
		}

		/// <summary>
		/// A Graphics is created and disposed on every call, and the measured width is truncated to
		/// whole pixels.
		/// </summary>
		private int GetTextWidth(string text, Font font)
		{
			Graphics graphics = CreateGraphics();
			SizeF sizeF = graphics.MeasureString(text, font);
			graphics.Dispose();
			return (int)sizeF.Width;
		}
	}
	/// <summary>
	/// Shared icon logic for every ISCControl, so each control class only forwards its events here.
	/// </summary>
	internal static class SCControlHelper
	{
		public static void HandleVisibleChanged(ISCControl control)
		{
			// While hidden, only an existing icon is hidden; none is created.
			if (control.BaseControl.Visible)
			{
				UpdateHelpTooltip(control);
			}
			else if (control.HelpTooltipLabel != null)
			{
				control.HelpTooltipLabel.Visible = false;
			}
		}

		public static void UpdateHelpTooltip(ISCControl control)
		{
			// An icon is only built once tooltip text, a parent and visibility are all present;
			// an existing icon is hidden when the tooltip text is cleared.
			if (string.IsNullOrWhiteSpace(control.HelpTooltip) || control.BaseControl.Parent == null || !control.Visible)
			{
				// When text is present but the control is hidden or has no parent, an existing
				// icon is left as it is here; the Visible setter and HandleVisibleChanged hide it
				// in that case.
				if (string.IsNullOrWhiteSpace(control.HelpTooltip) && control.HelpTooltipLabel != null)
				{
					control.HelpTooltipLabel.Visible = false;
				}
				return;
			}
			Control userControlParent = GetUserControlParent(control);
			// With no UserControl or Form ancestor implementing IHasSuperTooltip, no icon is made
			// at all.
			if (!(userControlParent is IHasSuperTooltip hasSuperTooltip))
			{
				return;
			}
			if (control.HelpTooltipLabel == null)
			{
				control.HelpTooltipLabel = new Label();
				control.HelpTooltipLabel.Padding = new Padding(0);
				// The image is scaled only above 1x DPI, and a new scaled copy is made for each
				// icon created.
				control.HelpTooltipLabel.Image = ((ApplicationHelper.Instance.DpiScale > 1f) ? UserInterface.ImageOperations.ScaleImage(Properties.Resources.HelpTooltip, ApplicationHelper.Instance.DpiScale) : Properties.Resources.HelpTooltip);
				control.HelpTooltipLabel.Margin = new Padding(0);
				// The icon is added to the same parent, so its Location uses the control's
				// coordinate space. Later calls reuse it and never add it again, so it stays in
				// the parent it was first added to.
				control.BaseControl.Parent.Controls.Add(control.HelpTooltipLabel);
			}
			// The size is 11 px scaled for DPI and is reapplied on every update.
			control.HelpTooltipLabel.Size = new Size(ApplicationHelper.Instance.ScaleDpiValue(11), ApplicationHelper.Instance.ScaleDpiValue(11));
			control.HelpTooltipLabel.BringToFront();
			// For example, a check box at (20, 40) that is 80 px wide, with offset (0, 2), puts
			// the icon at (100, 42).
			control.HelpTooltipLabel.Location = new Point(control.BaseControl.Location.X + control.BaseControl.Width + control.TooltipOffset.X, control.BaseControl.Location.Y + control.TooltipOffset.Y);
			control.HelpTooltipLabel.Visible = control.Visible;
			// The super tooltip is attached only when the control has text, so the icon can show
			// without a tooltip.
			if (hasSuperTooltip.SuperTooltip != null && !string.IsNullOrEmpty(control.Text))
			{
				SuperTooltipInfo value = new SuperTooltipInfo(control.Text, string.Empty, control.HelpTooltip, null, null, eTooltipColor.System, true, false, Size.Empty);
				hasSuperTooltip.SuperTooltip.SetSuperTooltip(control.HelpTooltipLabel, value);
			}
		}

		/// <summary>
		/// Returns the first UserControl or Form found upward, or null when there is none; the `is`
		/// test then fails and no icon is built.
		/// </summary>
		private static Control GetUserControlParent(ISCControl control)
		{
			Control control2 = control.BaseControl.Parent;
			while (control2 != null && !(control2 is UserControl) && !(control2 is Form))
			{
				control2 = control2.Parent;
			}
			return control2;
		}
	}
	/// <summary>
	/// When the control is created, the draw mode is switched to owner-drawn variable before the
	/// fonts are loaded.
	/// </summary>
	public class SCFontComboBoxEx : SCComboBoxEx, ISCControl
	{
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			DrawMode = DrawMode.OwnerDrawVariable;
			LoadFonts();
		}
	}
	/// <summary>
	/// The combo box has no caption of its own, so the tooltip header comes from the label assigned
	/// through HelpLabelControl.
	/// </summary>
	public class SCComboBoxEx : ComboBoxEx, ISCControl
	{
		private Label helpTooltipLabel;

		private string helpTooltip;

		private Label associatedLabel;

		string ISCControl.Text
		{
			get
			{
				// Without an associated label the text is empty, so the icon appears but no super
				// tooltip is attached.
				if (associatedLabel == null)
				{
					return string.Empty;
				}
				return associatedLabel.Text;
			}
		}

		string ISCControl.HelpTooltip => helpTooltip;

		Label ISCControl.HelpTooltipLabel
		{
			get
			{
				return helpTooltipLabel;
			}
			set
			{
				helpTooltipLabel = value;
			}
		}

		Control ISCControl.BaseControl => this;

		/// <summary>
		/// A fixed offset puts the icon 4 px past the right edge and 6 px down.
		/// </summary>
		Point ISCControl.TooltipOffset => new Point(4, 6);

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			SCControlHelper.UpdateHelpTooltip(this);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!base.DesignMode)
			{
				SCControlHelper.HandleVisibleChanged(this);
			}
		}

		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
				if (helpTooltipLabel != null)
				{
					helpTooltipLabel.Visible = value && !string.IsNullOrWhiteSpace(helpTooltip);
				}
			}
		}

		[Localizable(true)]
		[Category("Appearance")]
		[Description("Label associated with combo box. This is used for the HelpTooltip")]
		[DefaultValue(null)]
		public Label HelpLabelControl
		{
			get
			{
				return associatedLabel;
			}
			set
			{
				associatedLabel = value;
			}
		}

		[Localizable(true)]
		[Category("Appearance")]
		[DefaultValue(null)]
		[Description("Help tooltip displayed to the right of the checkbox.")]
		public string HelpTooltip
		{
			get
			{
				return helpTooltip;
			}
			set
			{
				if (!(helpTooltip == value))
				{
					helpTooltip = value;
					if (!base.DesignMode)
					{
						SCControlHelper.UpdateHelpTooltip(this);
					}
				}
			}
		}
	}
	/// <summary>
	/// AutoSize keeps the width equal to the text, so the -3 offset sits the icon just after the
	/// caption.
	/// </summary>
	public sealed class SCRadioButton : RadioButton, ISCControl
	{
		private Label helpTooltipLabel;

		private string helpTooltip;

		string ISCControl.Text => Text;

		string ISCControl.HelpTooltip => helpTooltip;

		Label ISCControl.HelpTooltipLabel
		{
			get
			{
				return helpTooltipLabel;
			}
			set
			{
				helpTooltipLabel = value;
			}
		}

		Control ISCControl.BaseControl => this;

		Point ISCControl.TooltipOffset => new Point(-3, 3);

		public SCRadioButton()
		{
			AutoSize = true;
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			SCControlHelper.UpdateHelpTooltip(this);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!base.DesignMode)
			{
				SCControlHelper.HandleVisibleChanged(this);
			}
		}

		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
				if (helpTooltipLabel != null)
				{
					helpTooltipLabel.Visible = value && !string.IsNullOrWhiteSpace(helpTooltip);
				}
			}
		}

		[Localizable(true)]
		[Category("Appearance")]
		[DefaultValue(null)]
		[Description("Help tooltip displayed to the right of the checkbox.")]
		public string HelpTooltip
		{
			get
			{
				return helpTooltip;
			}
			set
			{
				if (!(helpTooltip == value))
				{
					helpTooltip = value;
					if (!base.DesignMode)
					{
						SCControlHelper.UpdateHelpTooltip(this);
					}
				}
			}
		}
	}
	/// <summary>
	/// AutoSize keeps the width equal to the text, so the offset (0, 2) places the icon right after
	/// the caption, 2 px lower.
	/// </summary>
	public sealed class SCCheckBoxX : CheckBoxX, ISCControl
	{
		private Label helpTooltipLabel;

		private string helpTooltip;

		string ISCControl.Text => Text;

		string ISCControl.HelpTooltip => helpTooltip;

		Label ISCControl.HelpTooltipLabel
		{
			get
			{
				return helpTooltipLabel;
			}
			set
			{
				helpTooltipLabel = value;
			}
		}

		Control ISCControl.BaseControl => this;

		Point ISCControl.TooltipOffset => new Point(0, 2);

		public SCCheckBoxX()
		{
			AutoSize = true;
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			SCControlHelper.UpdateHelpTooltip(this);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!base.DesignMode)
			{
				SCControlHelper.HandleVisibleChanged(this);
			}
		}

		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
				if (helpTooltipLabel != null)
				{
					helpTooltipLabel.Visible = value && !string.IsNullOrWhiteSpace(helpTooltip);
				}
			}
		}

		[Localizable(true)]
		[Category("Appearance")]
		[DefaultValue(null)]
		[Description("Help tooltip displayed to the right of the checkbox.")]
		public string HelpTooltip
		{
			get
			{
				return helpTooltip;
			}
			set
			{
				if (!(helpTooltip == value))
				{
					helpTooltip = value;
					if (!base.DesignMode)
					{
						SCControlHelper.UpdateHelpTooltip(this);
					}
				}
			}
		}
	}
	/// <summary>
	/// AutoSize keeps the width equal to the text, so the -4 offset places the icon just after the
	/// caption.
	/// </summary>
	public sealed class SCCheckBox : CheckBox, ISCControl
	{
		private Label helpTooltipLabel;

		private string helpTooltip;

		string ISCControl.Text => Text;

		string ISCControl.HelpTooltip => helpTooltip;

		Label ISCControl.HelpTooltipLabel
		{
			get
			{
				return helpTooltipLabel;
			}
			set
			{
				helpTooltipLabel = value;
			}
		}

		Control ISCControl.BaseControl => this;

		Point ISCControl.TooltipOffset => new Point(-4, 2);

		public SCCheckBox()
		{
			AutoSize = true;
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			SCControlHelper.UpdateHelpTooltip(this);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!base.DesignMode)
			{
				SCControlHelper.HandleVisibleChanged(this);
			}
		}

		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
				if (helpTooltipLabel != null)
				{
					helpTooltipLabel.Visible = value && !string.IsNullOrWhiteSpace(helpTooltip);
				}
			}
		}

		[Localizable(true)]
		[Category("Appearance")]
		[DefaultValue(null)]
		[Description("Help tooltip displayed to the right of the checkbox.")]
		public string HelpTooltip
		{
			get
			{
				return helpTooltip;
			}
			set
			{
				if (!(helpTooltip == value))
				{
					helpTooltip = value;
					if (!base.DesignMode)
					{
						// This goes through HandleVisibleChanged, so the icon is rebuilt only
						// while the box is visible; while the box is hidden, an existing icon is
						// only hidden.
						SCControlHelper.HandleVisibleChanged(this);
					}
				}
			}
		}
	}
}
