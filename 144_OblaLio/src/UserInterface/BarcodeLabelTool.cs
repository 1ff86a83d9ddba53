/*
 * Interactive tool for placing barcode labels, keeping the barcode settings in static properties
 * of BarcodeLabelInteractionHandler so they carry over between tool instances. The first custom
 * barcode tool handler of the application seeds the settings. After that, edits in the options
 * panel change one setting at a time, build a preview, and write the preview's values back to both
 * the settings and the panel. Enabling the tool clears the selection, pushes the tool as a
 * selection post-filter, attaches the ShowBarcodeText handlers, stores the default font size and
 * applies any custom size override. Disabling removes the filter and restores the font size if an
 * override changed it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  public class BarcodeLabelTool : DynamicDatumTool, IHasToolOptions, ISelectionPostFilter, IHasToolHints
  {
    /// <summary>
    /// Set only between InitializeToolOptions calls with enable true and false; the ValueChanged
    /// handler reads it on every event.
    /// </summary>
    BarcodeLabelToolOptionsPanelGroup optionsGroup;
    BarcodeLabelInteractionHandler handler;
    /// <summary>
    /// Static, so the custom-handler settings are loaded by the first instance only, unless the
    /// option checked in the constructor forces a reload.
    /// </summary>
    static bool initialized;

    /// <summary>
    /// storedFontSize is captured each time the tool is enabled, and fontSizeOverridden tells the
    /// disable path to write that size back.
    /// </summary>
    double storedFontSize;
    bool fontSizeOverridden;

    /// <summary>
    /// Returns null; the options go into the dynamic panel passed to InitializeToolOptions.
    /// </summary>
    public UserControl OptionsPanel => null;

    public string OptionsPanelName => Resources.BarcodeToolOptions;

    public event EventHandler PanelChanged;

    protected virtual void OnPanelChanged()
    {
      PanelChanged?.Invoke(this, EventArgs.Empty);
    }
    public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
      for (; ; )
      {
        if (enable)
        {
          this.optionsGroup = new BarcodeLabelToolOptionsPanelGroup(optionsPanel, this);
          // On a preview error the method returns after reporting the message, before the panel is
          // filled and before ValueChanged is subscribed.
          IBarcode barcode = handler.MakeBarcodePreview();
          if (barcode.Error != ErrorCode.Success)
          {
            Session.Current.StatusQueue.ReportStatus(barcode.ErrorMessage);
            return;
          }
          // Copies the values the preview resolved into the shared settings, so the panel shows
          // what the preview actually built.
          BarcodeLabelInteractionHandler.Type = barcode.Type;
          // Without preview properties the current check digit method is kept, or its default when
          // it is null.
          BarcodeLabelInteractionHandler.CheckDigitMethod = barcode.Properties != null ? barcode.Properties.CheckDigitMethod : BarcodeLabelInteractionHandler.CheckDigitMethod.GetValueOrDefault();
          BarcodeLabelInteractionHandler.Data = barcode.Data;
          BarcodeLabelInteractionHandler.Width = barcode.Width;
          BarcodeLabelInteractionHandler.Height = barcode.Height;
          BarcodeLabelInteractionHandler.ModuleWidth = barcode.ModuleWidth;
          BarcodeLabelInteractionHandler.ShowText = barcode.Properties != null ? barcode.Properties.ShowText : false;

          // The check digit list depends on the barcode type, so it is filled after the type list
          // and before either combo value is set.
          this.optionsGroup.SetBarcodeTypes();
          this.optionsGroup.SetBarcodeCheckDigitMethods(BarcodeLabelInteractionHandler.Type.Value);
          this.optionsGroup.BarcodeTypesCombo.Value = BarcodeLabelInteractionHandler.Type.Value.Name();
          this.optionsGroup.BarcodeCheckDigitMethodsCombo.Value = BarcodeLabelInteractionHandler.CheckDigitMethod.Value.Name();
          this.optionsGroup.BarcodeData.SetValue(BarcodeLabelInteractionHandler.Data);
          this.optionsGroup.BarcodeModuleWidth.SetValue(BarcodeLabelInteractionHandler.ModuleWidth.Value);
          this.optionsGroup.BarcodeWidth.SetValue(BarcodeLabelInteractionHandler.Width.Value);
          this.optionsGroup.BarcodeHeight.SetValue(BarcodeLabelInteractionHandler.Height.Value);
          handler.BarcodePreview = barcode;

          AssertInSync();
          // Subscribed only after the panel is filled, so the SetValue calls above cannot reach
          // optionsGroup_ValueChanged.
          this.optionsGroup.ValueChanged += new InputValueChangedEventHandler(this.optionsGroup_ValueChanged);
          optionsPanel.UpdateAlignment();
          return;
        }

        // Disable path: unsubscribes before disposing, and does nothing if no options group
        // exists.
        if (this.optionsGroup != null)
        {
          this.optionsGroup.ValueChanged -= new InputValueChangedEventHandler(this.optionsGroup_ValueChanged);
          this.optionsGroup.Dispose();
          this.optionsGroup = null;
        }
        return;
      }
    }

    /// <summary>
    /// Derived from the default font size; for example, a font size of 10 gives a width of 150 and
    /// a height of 50.
    /// </summary>
    internal static double DefaultBarcodeWidth => TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize * 15.0;
    internal static double DefaultBarcodeHeight => DefaultBarcodeWidth / 3.0;

    static BarcodeLabelTool()
    {
      // Creates the ShowBarcodeText command once per process; the IsEnabled setter attaches and
      // detaches its handlers.
      UICommandHelper.CreateTemporaryCommand("ShowBarcodeText", Resources.BarcodeShowText, (Image)null, (string)null, (string)null);
    }

    public BarcodeLabelTool(IInteractionWindow window)
      : base(window)
    {
      handler = new BarcodeLabelInteractionHandler(window);
      // Settings are read from the plug-in only for the first tool created, unless
      // IncubatorOptions.ValdanoMark forces a reload every time.
      if (!initialized || IncubatorOptions.ValdanoMark)
      {
        InitializeFromSettings();
      }
      initialized = true;
    }

    private void InitializeFromSettings()
    {
      for (; ; )
      {
        // Only the first custom handler is used, and without one the shared settings stay as they
        // are.
        var customBarcodeHandler = ApplicationManager.Application.CustomBarcodeToolHandlers.FirstOrDefault();
        if (customBarcodeHandler == null)
          return;

        BarcodeLabelInteractionHandler.Data = customBarcodeHandler.Data;
        BarcodeLabelInteractionHandler.Type = customBarcodeHandler.Type;

        // Passes setFontSize false, so construction never changes the default font size; font
        // overrides happen when the tool is enabled.
        if (TrySetBarcodeSizeOverride(customBarcodeHandler, customBarcodeHandler.Type, false))
        {
          // The settings of the handler will be used directly.
          return;
        }
        else
        {
          // Without a size override, the preview's sizes are scaled by the ratio of the handler's
          // module width to the preview's: preview module 0.5, width 40 and height 20 with a
          // handler module of 0.25 give c 0.5, width 20 and height 10.
          IBarcode barcode = MakePreview();
          var modWidth = barcode.ModuleWidth;
          // A zero module width would make the ratio divide by zero, so the preview sizes are left
          // unset.
          if (Geometry.Accuracy.LengthIsZero(modWidth))
            return;

          double c = customBarcodeHandler.ModuleWidth / modWidth;
          BarcodeLabelInteractionHandler.ModuleWidth = customBarcodeHandler.ModuleWidth;
          BarcodeLabelInteractionHandler.Width = barcode.Width * c;
          BarcodeLabelInteractionHandler.Height = barcode.Height * c;
        }
        return;
      }
    }

    public override bool IsEnabled
    {
      get => base.IsEnabled;
      set
      {
        for (; ; )
        {
          // Setting the current value is a no-op, so the filter push and pop and the font-size
          // capture happen once per real change.
          if (value == IsEnabled)
            return;

          UICommandHelper.SetCommandHandlers("ShowBarcodeText", ShowBarcodeText_Execute, ShowBarcodeText_Update, value);

          base.IsEnabled = value;
          this.EnableHandler(this.handler, value);
          if (value)
          {
            // Validation of selection changes is suspended only while the selection is cleared,
            // and the flag is released at the end of the using block.
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
              this.CurrentContext.Selection = EmptyCollection<IEvaluation>.Default;
          }

          if (value)
          {
            if (InteractionWindow.ActiveWindow != null && this.Window != null)
              this.Window.PushSelectionPostFilter(this, true);
          }
          else if (this.Window != null)
            this.Window.PopSelectionPostFilter(this, true);

          // The font size is captured before TrySetBarcodeSizeOverride below can change it, so
          // disabling can restore it.
          if (value)
            storedFontSize = TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize;
          else
          {
            if (fontSizeOverridden)
              TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize = storedFontSize;
          }

          if (value)
          {
            var customBarcodeHandler = ApplicationManager.Application.CustomBarcodeToolHandlers.FirstOrDefault();
            if (customBarcodeHandler != null)
            {
              // An override is looked up only when a barcode type is already chosen.
              if (BarcodeLabelInteractionHandler.Type.HasValue)
              {
                TrySetBarcodeSizeOverride(customBarcodeHandler, BarcodeLabelInteractionHandler.Type.Value);
              }
            }
          }
          return;
        }
      }
    }

    void ShowBarcodeText_Execute(object sender, UICommandEventArgs e)
    {
      for (; ; )
      {
        // A null ShowText counts as true, so the first toggle sets it to false, matching the
        // checked state shown by ShowBarcodeText_Update.
        BarcodeLabelInteractionHandler.ShowText = !(BarcodeLabelInteractionHandler.ShowText ?? true);
        handler.BarcodePreview = MakePreview();
        Window.Control.Refresh();
        return;
      }
    }

    void ShowBarcodeText_Update(object sender, EventArgs e)
    {
      ((UICommand)sender).Checked = BarcodeLabelInteractionHandler.ShowText.HasValue ? BarcodeLabelInteractionHandler.ShowText.Value : true;
    }

    /// <summary>
    /// The selection post-filter passes the target and the dynamic datum mode to the interaction
    /// handler.
    /// </summary>
    public bool IsValid(IEvaluation target, bool preselection) => this.handler.IsValid(target, this.DynamicDatumMode);

    string IHasToolHints.Hint => this.DynamicDatumMode ? HintResources.DynamicDatumHunting : HintResources.BarcodeLabelCreation;

    BarcodeLabelInteractionHandler InteractionHandler => base.InteractionHandler as BarcodeLabelInteractionHandler;

    IBarcode MakePreview()
    {
      IBarcode p = handler.MakeBarcodePreview();
      if (p.Error != ErrorCode.Success)
      {
        Session.Current.StatusQueue.ReportStatus(p.ErrorMessage);
      }
      return p;
    }

    void optionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
    {
      for (; ; )
      {
        // Events from any sender other than an options panel group are ignored.
        if (!(sender is BarcodeLabelToolOptionsPanelGroup))
        {
          break;
        }

        IBarcode p;
        if (e.Source == this.optionsGroup.BarcodeTypesCombo)
        {
          BarcodeType type = BarcodeLabelToolOptionsPanelGroup.GetCurrentBarcodeType(this.optionsGroup.BarcodeTypesCombo.Value);
          // A new type resets the check digit method to None and the data and sizes to null, so
          // the preview supplies values for that type before any custom override sets the sizes
          // again.
          if (BarcodeLabelInteractionHandler.Type != type)
          {
            this.optionsGroup.SetBarcodeCheckDigitMethods(type);
            BarcodeLabelInteractionHandler.Type = type;
            BarcodeLabelInteractionHandler.CheckDigitMethod = CheckDigitMethod.None;
            BarcodeLabelInteractionHandler.Data = null;
            BarcodeLabelInteractionHandler.ModuleWidth = null;
            BarcodeLabelInteractionHandler.Height = null;
            BarcodeLabelInteractionHandler.Width = null;
            BarcodeLabelInteractionHandler.ModuleWidth = null;

            var customBarcodeHandler = ApplicationManager.Application.CustomBarcodeToolHandlers.FirstOrDefault();
            if (customBarcodeHandler != null)
            {
              TrySetBarcodeSizeOverride(customBarcodeHandler, type);
            }
          }
        }
        else
        {
          if (e.Source == this.optionsGroup.BarcodeCheckDigitMethodsCombo)
          {
            CheckDigitMethod method = BarcodeLabelToolOptionsPanelGroup.GetCurrentBarcodeCheckDigitMethod(this.optionsGroup.BarcodeCheckDigitMethodsCombo.Value);
            if (BarcodeLabelInteractionHandler.CheckDigitMethod != method)
            {
              BarcodeLabelInteractionHandler.CheckDigitMethod = method;
            }
          }
          else
          {
            if (e.Source == this.optionsGroup.BarcodeData)
            {
              if (string.Compare(BarcodeLabelInteractionHandler.Data, this.optionsGroup.BarcodeData.Value) != 0)
              {
                BarcodeLabelInteractionHandler.Data = this.optionsGroup.BarcodeData.Value;
              }
            }
            else
            {
              if (e.Source == this.optionsGroup.BarcodeModuleWidth)
              {
                // An unset module width becomes -1, so any positive new value differs from it and
                // the scaling below is skipped.
                double curModWidth = BarcodeLabelInteractionHandler.ModuleWidth ?? -1.0;
                double newModWidth = this.optionsGroup.BarcodeModuleWidth.Value;
                if (Geometry.Accuracy.CompareLength(curModWidth, newModWidth) != 0)
                {
                  BarcodeLabelInteractionHandler.ModuleWidth = this.optionsGroup.BarcodeModuleWidth.Value;
                }
                // Width and height are scaled by the module-width ratio: going from 0.5 to 1.0
                // gives a factor of 2, so width 40 becomes 80, while a null width or height stays
                // null.
                if (curModWidth > 0.0)
                {
                  double factor = newModWidth / curModWidth;
                  BarcodeLabelInteractionHandler.Width = BarcodeLabelInteractionHandler.Width * factor;
                  BarcodeLabelInteractionHandler.Height = BarcodeLabelInteractionHandler.Height * factor;
                }
              }
              else
              {
                if (e.Source == this.optionsGroup.BarcodeWidth)
                {
                  double curWidth = BarcodeLabelInteractionHandler.Width ?? DefaultBarcodeWidth;
                  double val = this.optionsGroup.BarcodeWidth.Value;
                  if (Geometry.Accuracy.CompareLength(val, curWidth) != 0)
                  {
                    // When the preview knows its height-to-width ratio, only Height is set from
                    // the new width (ratio 0.5 and width 60 give 30); otherwise Width takes the
                    // new value.
                    if (handler.BarcodePreview != null && handler.BarcodePreview.HeightToWidthRatio != null)
                    {
                      BarcodeLabelInteractionHandler.Height = val * handler.BarcodePreview.HeightToWidthRatio.Value;
                    }
                    else
                    {
                      BarcodeLabelInteractionHandler.Width = this.optionsGroup.BarcodeWidth.Value;
                    }
                    // Module width is cleared so the preview derives it from the new size.
                    BarcodeLabelInteractionHandler.ModuleWidth = null;
                  }
                }
                else
                {
                  if (e.Source == this.optionsGroup.BarcodeHeight)
                  {
                    double curHeight = BarcodeLabelInteractionHandler.Height ?? DefaultBarcodeHeight;
                    double val = this.optionsGroup.BarcodeHeight.Value;
                    if (Geometry.Accuracy.CompareLength(val, curHeight) != 0)
                    {
                      BarcodeLabelInteractionHandler.Height = this.optionsGroup.BarcodeHeight.Value;
                      // Module width is cleared so the preview derives it from the new height.
                      BarcodeLabelInteractionHandler.ModuleWidth = null;
                    }
                  }
                }
              }
            }
          }
        }
        // Every accepted edit ends here: the preview's resolved values overwrite the shared
        // settings and the panel fields, so both match what the preview built.
        p = MakePreview();
        BarcodeLabelInteractionHandler.Height = p.Height;
        BarcodeLabelInteractionHandler.Width = p.Width;
        BarcodeLabelInteractionHandler.Data = p.Data;
        BarcodeLabelInteractionHandler.ModuleWidth = p.ModuleWidth;
        this.optionsGroup.BarcodeData.SetValue(p.Data);
        this.optionsGroup.BarcodeHeight.SetValue(p.Height);
        this.optionsGroup.BarcodeWidth.SetValue(p.Width);
        this.optionsGroup.BarcodeModuleWidth.SetValue(p.ModuleWidth);
        handler.BarcodePreview = p;

        AssertInSync();
        Window.Control.Refresh();
        break;
      }
    }

    void AssertInSync()
    {
    }

    private bool TrySetBarcodeSizeOverride(ICustomBarcodeToolHandler customBarcodeHandler, BarcodeType type, bool setFontSize = true)
    {
      for (; ; )
      {
        // When the handler has no size for this type, nothing changes and the method returns
        // false.
        if (customBarcodeHandler.TryGetSize(type, out var customModuleWidth, out var customWidth,
          out var customHeight, out var fontSize))
        {
          var barcode = MakePreview();

          if (setFontSize)
          {
            // A font size from the handler is applied and marked as overridden; without one, the
            // size stored when the tool was enabled is written back.
            if (fontSize.HasValue)
            {
              TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize = fontSize.Value;
              fontSizeOverridden = true;
            }
            else
              TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize = storedFontSize;
          }

          if (customModuleWidth.HasValue)
          {
            // A custom module width scales the preview's width and height by the ratio of module
            // widths; otherwise the custom width and height are used as given, even if they are
            // null.
            double? conversionFactor = customModuleWidth / barcode.ModuleWidth;
            BarcodeLabelInteractionHandler.ModuleWidth = customModuleWidth;
            BarcodeLabelInteractionHandler.Width = barcode.Width * conversionFactor;
            BarcodeLabelInteractionHandler.Height = barcode.Height * conversionFactor;
          }
          else
          {
            BarcodeLabelInteractionHandler.Height = customHeight;
            BarcodeLabelInteractionHandler.Width = customWidth;
          }
          return true;
        }

        return false;
      }
    }
  }
}
