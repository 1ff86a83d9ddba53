/*
 * Base for text boxes that hold one double. Subclasses convert text to a number and back. This
 * class caches the parsed value, drops the cache on user edits and re-parses on validation. Text
 * it writes itself goes through a SetFlag scope on ignoreTextChanged, so OnTextChanged leaves the
 * cache alone. Initialize must run before a value is set or validated, because the error provider
 * comes from its info.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio
{
  abstract class AbstractNumericTextBox : TextBox, IValidatableControl
  {
    protected abstract double ConvertToDouble(string value);
    protected abstract string ConvertToString(double value);

    INumericTextBoxInfo info;
    public void Initialize(INumericTextBoxInfo info)
    {
      this.info = info;
      info.ErrorProvider.SetIconPadding(this, 1);
    }

    double? preciseValue;

    public EventHandler Validated;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public double NumericValue
    {
      get
      {
        // Throws when nothing is cached, so read this only after a set or after Validate has
        // returned true.
        return preciseValue.Value;
      }
      set
      {
        preciseValue = value;
        using (new SetFlag(ignoreTextChanged, true, true))
          Text = ConvertToString(value);
        info.ErrorProvider.SetError(this, string.Empty);
      }
    }

    Flag ignoreTextChanged = (Flag)false;
    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        using (new SetFlag(ignoreTextChanged, true, true))
          base.Text = value;
      }
    }

    public virtual void RefreshText()
    {
      try
      {
        using (new SetFlag(ignoreTextChanged, true, true))
          Text = ConvertToString(preciseValue.Value);
      }
      catch (Exception)
      {
      }
    }

    protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
    {
      if (!Validate())
        e.Cancel = true;
    }

    protected override void OnLeave(EventArgs e)
    {
      var container = GetContainerControl();
      // Focus is pulled back only when three things hold: the control taking focus causes
      // validation, parsing fails, and this box shows no error text. Otherwise the leave goes
      // ahead.
      if (container?.ActiveControl != null && container.ActiveControl.CausesValidation && !Validate() && string.IsNullOrEmpty(info.ErrorProvider.GetError(this)))
      {
        Focus();
      }
      else
      {
        base.OnLeave(e);
      }
    }

    protected override void OnTextChanged(EventArgs e)
    {
      if (ignoreTextChanged)
        return;

      // Only user edits get here; dropping the cache makes the next Validate parse the new text.
      preciseValue = null;
      base.OnTextChanged(e);
    }

    protected INumericTextBoxInfo Info
    {
      get { return info; }
    }

    protected double? PreciseValue
    {
      get { return preciseValue; }
    }

    public virtual bool Validate()
    {
      if (PreciseValue != null)
        return true;

      try
      {
        preciseValue = ConvertToDouble(Text);
        info.ErrorProvider.SetError(this, string.Empty);
        if (Validated != null)
          Validated(this, EventArgs.Empty);
        // Rewrites the text in canonical form through the flag-guarded setter, so the cache stays
        // set. For example, NumericTextBox turns "1.50" into "1.5" in a culture that uses '.' as
        // the decimal point.
        Text = ConvertToString(preciseValue.Value);
        return true;
      }
      catch (Exception ex)
      {
        info.ErrorProvider.SetError(this, ex.Message);
        return false;
      }
    }
  }
}
