/*
 * Shows a parameter-sweep scatter chart in a single reusable window, letting the user choose the X
 * axis, the Y axis and a "color by" quantity from the sweep's design parameters and calculator
 * outputs. RefreshChartUi rebuilds the three combo boxes from SrParameterSweepManager and restores
 * the active study's saved picks. UpdateChart then clears the chart and calls AddSeries, which
 * pairs X and Y values per design point and groups points by the color-by value, and AddAxis,
 * whose X axis step comes from GetStep using the minX/maxX that AddSeries recorded. Selections go
 * back to the study through a session command when the window hides.
 */
using System.Windows;
using LiveCharts.Wpf;
using LiveCharts.Defaults;
using Point = System.Drawing.Point;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LiveCharts;
using LiveCharts.Wpf.Points;

namespace OblaLio
{
  public partial class SrChart : ParameterSweepBaseForm
  {
    /// <summary>
    /// Backing field for Instance; replaced whenever the previous form has been disposed.
    /// </summary>
    private static SrChart instance;

    public SrChart()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Set by other code when document units change; Default_PropertyChanged only redraws while it
    /// is true and clears it afterwards, so one units change causes one redraw.
    /// </summary>
    internal bool UnitsChanged { get; set; }

    /// <summary>
    /// Rebuilds the chart first so axis titles and item labels pick up the new language, then
    /// reapplies the localized text of the three controls that carry it.
    /// </summary>
    private void LanguageChanged()
    {
      RefreshChartUi();
      //lets apply resources for all the controls displayed on this form
      var res = new System.ComponentModel.ComponentResourceManager(typeof(SrChart));
      res.ApplyResources(this.closeButton, "closeButton");
      res.ApplyResources(this.swapAxesButton, "swapAxesButton");
      res.ApplyResources(this.colorByLabel, "colorByLabel");
    }

    /// <summary>
    /// Gets an instance of the chart form.
    /// </summary>
    public static SrChart Instance
    {	
      get
      {
        // A disposed form cannot be shown again, so a fresh one is built after Dispose has run,
        // for example after the main form closed.
        if (instance == null || instance.IsDisposed)
          instance = new SrChart();

        return instance;
      }
    }

    /// <summary>
    /// Event handler called on exit so that we can dispose the form.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Tied to the main form's FormClosed event, so the chart window's resources and event
      // subscriptions are released together with the main window.
      Dispose();
    }

    private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Ignored while hidden or during shutdown; OnVisibleChanged redraws anyway when the form is
      // shown again.
      if(!Visible || OblaLio.SessionCore.SessionCore.IsExitingApp)
        return;

      if (UnitsChanged == false)
        return;

      // UnitsChanged is cleared only after the redraw, so a settings change that arrives while the
      // form is hidden still redraws the next time a property changes on a visible form.
      UpdateChart();
      UnitsChanged = false;
    }

    /// <summary>
    /// Event handler called after command execution in order to update the UI.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CommandCompleted(object sender, CommandCommittedEventArgs e)
    {
      if (!Visible)
        return;

      // The helper can suppress these notifications, presumably during its own batched edits, so
      // the combo boxes are not rebuilt in the middle of them.
      if (SrDesignParameterHelper.IgnoreCommandCompleted)
        return;

      // Every combo item holds an evaluation that is cast to IDeleteStateProvider; if any of them
      // was deleted by the command, the lists are rebuilt from scratch.
      foreach (var item in xAxisComboBox.Items)
      {
        if (((IDeleteStateProvider)((SrChart.DropDownItem)item).Evaluation).IsDeleted)
        {
          this.RefreshChartUi();
          return;
        }
      }

      // The expected item set is every sweep parameter plus every calculator output; the HashSet
      // drops duplicates before the count check.
      HashSet<IEvaluation> evaluations = new HashSet<IEvaluation>(SrParameterSweepManager.Instance.Parameters);
      OblaLio.Collections.CollectionHelper.AddRange<IEvaluation>(evaluations, SrParameterSweepManager.Instance.CalculatorOutputs.Keys);

      // Compared with the X box because it has no "None" entry, so its item count equals
      // parameters plus outputs; the color-by box would be one larger.
      if (evaluations.Count != xAxisComboBox.Items.Count)
      {
        this.RefreshChartUi();
        return;
      }

      // Counts can match while contents differ (one item removed, another added), so membership is
      // checked too.
      HashSet<IEvaluation> comboEvaluations = new HashSet<IEvaluation>();
      foreach(SrChart.DropDownItem item in xAxisComboBox.Items)
        comboEvaluations.Add(item.Evaluation);

      foreach (var key in evaluations)
      {
        if (!comboEvaluations.Contains(key))
        {
          this.RefreshChartUi();
          return;
        }
      }

      // Same items are still present, so only their text may have changed; a relabel is cheaper
      // than a full rebuild and keeps the selections.
      this.UpdateComboboxItemLabels();      
    }

    private void SessionUpdated(object sender, OblaLio.SessionCore.UpdatedEventArgs e)
    {
      if (!Visible)
        return;

      // Only updates produced by commands or redo change what the lists show; other originators
      // are skipped.
      if (e.Originator != OblaLio.SessionCore.UpdatedOriginator.Commands && e.Originator != OblaLio.SessionCore.UpdatedOriginator.Redo)
        return;

      this.RefreshChartUi();      
    }

    /// <summary>
    /// Forces each combo box to redraw item text by removing and re-adding the same DropDownItem
    /// objects, whose ToString is evaluated again; the previously selected object is reselected
    /// afterwards.
    /// </summary>
    private void UpdateComboboxItemLabels()
    {
      HashSet<System.Windows.Forms.ComboBox> comboBoxes = new HashSet<System.Windows.Forms.ComboBox>(){ this.xAxisComboBox, this.yAxisComboBox, this.colorByComboBox};

      // The postPoneUpdate flag makes UpdateChart return early, so clearing and refilling the
      // boxes does not rebuild the chart on each SelectedIndexChanged.
      using (new SetFlag(postPoneUpdate, true, true))
      {
        foreach (var comboBox in comboBoxes)
        {
          object selectedItem = comboBox.SelectedItem;
          HashSet<DropDownItem> items = new HashSet<DropDownItem>();

          foreach (DropDownItem dropDowmItem in comboBox.Items)
            items.Add(dropDowmItem);

          // Because the same DropDownItem instances are re-added, the saved selectedItem reference
          // still matches an entry after Clear.
          comboBox.Items.Clear();        
          comboBox.Items.AddRange(items.ToArray());

          if (selectedItem != null)
            comboBox.SelectedItem = selectedItem;
        }
      }
    }

    private void ActiveStudyChanged(object sender, EventArgs e)
    {
      if (!Visible)
        return;

      RefreshChartUi();
    }

    private void SweepReset(object sender, EventArgs e)
    {
      if (!Visible)
        return;

      RefreshChartUi();
    }

    /// <summary>
    /// Rebuilds all three combo boxes from the active study and restores its saved axis and
    /// color-by picks, then redraws and re-lays out the toolbar. Returns without any change when
    /// the form is hidden or no study is active.
    /// </summary>
    public void RefreshChartUi()
    {
      if (!Visible)
        return;

      var activeStudy = SrParameterSweepManager.Instance.ActiveStudy;

      if (activeStudy == null)
        return;

      IEvaluation xAxisEvaluation = activeStudy.ChartXAxisSelectedItem;
      IEvaluation yAxisEvaluation = activeStudy.ChartYAxisSelectedItem;
      IEvaluation colorByEvaluation = activeStudy.ChartColorBySelectedItem;

      DropDownItem xAxisDropDownItemToSelect = null;
      DropDownItem yAxisDropDownItemToSelect = null;
      DropDownItem colorByDropDownItemToSelect = null;

      using (new SetFlag(postPoneUpdate, true, true))
      {
        // Selections are cleared before the items so no box is left pointing at an item that has
        // been removed.
        xAxisComboBox.SelectedItem = null;
        yAxisComboBox.SelectedItem = null;
        colorByComboBox.SelectedItem = null;

        xAxisComboBox.Items.Clear();
        yAxisComboBox.Items.Clear();
        colorByComboBox.Items.Clear();


        // The color-by box alone starts with an item whose evaluation is null; DropDownItem shows
        // it as "None" and AddSeries then draws all points uncolored.
        colorByComboBox.Items.Add(new DropDownItem(null));

        foreach (ISrDesignParameter parameter in SrParameterSweepManager.Instance.Parameters)
        {
          // One DropDownItem instance is shared by all three boxes, which is what lets the swap
          // button move a selected item from one box to another by reference.
          DropDownItem ddItem = new DropDownItem(parameter);
          xAxisComboBox.Items.Add(ddItem);
          yAxisComboBox.Items.Add(ddItem);
          colorByComboBox.Items.Add(ddItem);


          if (xAxisEvaluation != null && xAxisEvaluation == ddItem.Evaluation)
            xAxisDropDownItemToSelect = ddItem;

          // An item already picked for X is not picked again for Y, and color-by likewise avoids
          // the X and Y picks, so a single evaluation is not reused across the three roles.
          if (yAxisEvaluation != null && yAxisEvaluation == ddItem.Evaluation && ddItem != xAxisDropDownItemToSelect)
            yAxisDropDownItemToSelect = ddItem;

          if (colorByEvaluation != null && colorByEvaluation == ddItem.Evaluation && (ddItem != xAxisDropDownItemToSelect && ddItem != yAxisDropDownItemToSelect))
            colorByDropDownItemToSelect = ddItem;
        }
      }

      // Calculator outputs are appended after the parameters. Besides restoring saved picks, this
      // loop also fills unset roles in order: with no saved selection and outputs A, B, C, X gets
      // A, Y gets B and color-by gets C, since each continue moves on to the next output.
      foreach (KeyValuePair<ISpecialResultsCalculation, IDictionary<int, double>> outputPair in SrParameterSweepManager.Instance.CalculatorOutputs)
      {
        DropDownItem ddItem = new DropDownItem(outputPair.Key);
        xAxisComboBox.Items.Add(ddItem);
        yAxisComboBox.Items.Add(ddItem);
        colorByComboBox.Items.Add(ddItem);

        // With no saved X choice, the first output becomes X; continue keeps it from also being
        // considered for Y or color-by.
        if (xAxisEvaluation == null && xAxisDropDownItemToSelect == null)
        {
          xAxisDropDownItemToSelect = ddItem;
          continue;
        }

        if (xAxisEvaluation != null && xAxisEvaluation == ddItem.Evaluation)
        {
          xAxisDropDownItemToSelect = ddItem;
          continue;
        }

        if (yAxisEvaluation == null && yAxisDropDownItemToSelect == null)
        {
          // Skipped when this output is already the X pick, so X and Y stay distinct.
          if (ddItem != xAxisDropDownItemToSelect)
          {
            yAxisDropDownItemToSelect = ddItem;
            continue;
          }

        }

        if (yAxisEvaluation != null && yAxisEvaluation == ddItem.Evaluation)
        {
          if (ddItem != xAxisDropDownItemToSelect)
          {
            yAxisDropDownItemToSelect = ddItem;
            continue;
          }
        }

        if (colorByEvaluation == null && colorByDropDownItemToSelect == null)
        {
          if (ddItem != xAxisDropDownItemToSelect && ddItem != yAxisDropDownItemToSelect)
          {
            colorByDropDownItemToSelect = ddItem;
            continue;
          }

        }

        if (colorByEvaluation != null && colorByEvaluation == ddItem.Evaluation)
        {
          if (ddItem != xAxisDropDownItemToSelect && ddItem != yAxisDropDownItemToSelect)
          {
            colorByDropDownItemToSelect = ddItem;
            continue;
          }
        }

        
      }


      using (new SetFlag(postPoneUpdate, true, true))
      {
        // When a box has no pick, its first item is selected instead; for color-by that first item
        // is the "None" entry.
        if (xAxisDropDownItemToSelect != null)
        {
          xAxisComboBox.SelectedItem = xAxisDropDownItemToSelect;
        }
        else
        {
          if (xAxisComboBox.Items.Count > 0)
            xAxisComboBox.SelectedItem = xAxisComboBox.Items[0];
        }

        if (yAxisDropDownItemToSelect != null )
        {
          yAxisComboBox.SelectedItem = yAxisDropDownItemToSelect;
        }
        else
        {
          if (yAxisComboBox.Items.Count > 0)
            yAxisComboBox.SelectedItem = yAxisComboBox.Items[0];
        }

        if (colorByDropDownItemToSelect != null)
        {
          colorByComboBox.SelectedItem = colorByDropDownItemToSelect;
        }
        else
        {
          if (colorByComboBox.Items.Count > 0)
            colorByComboBox.SelectedItem = colorByComboBox.Items[0];
        }
      }

      // The chart is drawn once here, after the postPoneUpdate scope ends, rather than once per
      // selection change above.
      UpdateChart();
      RecalcControlLayout();
    }

    /// <summary>
    /// Places the toolbar controls left to right: the first entry (xLabel) stays where it is as the
    /// anchor, and each later control is moved so its left edge is the previous control's right
    /// edge plus the DPI-scaled gap stored with it. Combo boxes are resized to their text first so
    /// the positions that follow take the new width into account.
    /// </summary>
    private void RecalcControlLayout()
    {
      var positions = new Dictionary<Control, int>();

      positions.Add(xLabel, 0);
      positions.Add(xAxisComboBox, ApplicationHelper.Instance.ScaleDpiValue(5));
      positions.Add(yLabel, ApplicationHelper.Instance.ScaleDpiValue(10));
      positions.Add(yAxisComboBox, ApplicationHelper.Instance.ScaleDpiValue(5));
      positions.Add(swapAxesButton, ApplicationHelper.Instance.ScaleDpiValue(10));
      positions.Add(colorByLabel, ApplicationHelper.Instance.ScaleDpiValue(20));
      positions.Add(colorByComboBox, ApplicationHelper.Instance.ScaleDpiValue(5));

      int? lastLeft = null;

      foreach(KeyValuePair<Control, int> pair in positions)
      {
        Control control = pair.Key;
        int distance = pair.Value;

        if (lastLeft == null)
        {
          lastLeft = control.Right;
          continue;
        }

        var comboBox = control as System.Windows.Forms.ComboBox;

        if(comboBox != null)
        {
          int width, dropDownWidth;
          width = GetComboBoxWidth(comboBox, out dropDownWidth);
          comboBox.Width = width;
          comboBox.DropDownWidth = dropDownWidth;
        }

        control.Location = new Point(lastLeft.Value + distance, control.Location.Y);
        lastLeft = control.Right;
      }
    }

    /// <summary>
    /// Returns the width for the closed combo box and, through dropDownWidth, the width of its
    /// list. Both start at 150 scaled pixels; each item text wider than the current maximum sets
    /// dropDownWidth to text width + 5 and the maximum to that + 10. The return value is capped at
    /// 175, so a 200-pixel item gives a box of 175 with a 205-pixel list.
    /// </summary>
    private int GetComboBoxWidth(System.Windows.Forms.ComboBox comboBox, out int dropDownWidth)
    {
      int maxWidth = dropDownWidth = ApplicationHelper.Instance.ScaleDpiValue(150);

      int threshold = ApplicationHelper.Instance.ScaleDpiValue(175); // Do not increase the width if the text is smaller than this value 

      using (Graphics comboBoxGraphics = this.CreateGraphics())
      {
        foreach (DropDownItem item in comboBox.Items)
        {
          // The color-by box's "None" item is a DropDownItem with a null evaluation, not a null
          // item, so this only skips actual null entries.
          if (item == null)
            continue;

          // Measured with the form's font and a Graphics from the form, not the combo box.
          float itemWidth = comboBoxGraphics.MeasureString(item.ToString(), this.Font).Width;

          if (itemWidth > maxWidth)
          {
            dropDownWidth = (int)itemWidth + ApplicationHelper.Instance.ScaleDpiValue(5);
            maxWidth = dropDownWidth + ApplicationHelper.Instance.ScaleDpiValue(10);
          }
        }
      }

      if(maxWidth <= threshold)
        return maxWidth;

      return threshold;
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);

      // Showing the form rebuilds the lists because sweeps, studies or units may have changed
      // while it was hidden and the handlers above ignore events when not visible.
      if (Visible)
        RefreshChartUi();
      else
      {
        // Hiding persists the current picks into the active study, and the design-points form is
        // told the chart is no longer open.
        SaveComboBoxSelections(SrParameterSweepManager.Instance.ActiveStudy);
        DesignPointsForm.Instance.ResetReopenChartFlag();
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      base.OnFormClosing(e);

      // Closing by the user is turned into a hide, so the singleton and its subscriptions survive;
      // closes for other reasons go ahead normally.
      if (e.CloseReason != CloseReason.UserClosing)
        return;
      
      SaveComboBoxSelections(SrParameterSweepManager.Instance.ActiveStudy);
      Hide();
      e.Cancel = true;
    }

    void SrParameterSweep_CalculatorValuesUpdated(object sender, EventArgs e)
    {
      // The manager may raise this from another thread; the redraw is marshalled to the UI thread
      // and skipped if the form is hidden by then.
      InvokeHelper.ExecuteOnMainThread(delegate {
        if (Visible)
          UpdateChart();
      });
    }

    /// <summary>
    /// Builds the scatter series for the selected X and Y. For each design point it reads the
    /// parameter values for X and Y; an axis with no parameter values falls back to the calculator
    /// outputs keyed by design point id. Only ids present on both axes become points. Points are
    /// then grouped by the color-by choice and added to cartesianChart1, and minX/maxX are recorded
    /// for the X axis step.
    /// </summary>
    private void AddSeries()
    {
      DropDownItem xAxisDropDownItem;
      if ((xAxisDropDownItem = xAxisComboBox.SelectedItem as DropDownItem) == null)
        return;

      DropDownItem yAxisDropDownItem;
      if ((yAxisDropDownItem = yAxisComboBox.SelectedItem as DropDownItem) == null)
        return;

      OblaLio.Numeric.IUnits units = SrDesignParameterHelper.GetDocUnits();

			if (units == null)
				return;

      // Becomes the title of the uncolored series: the Y parameter's name, or the Y calculator's
      // name when Y is an output.
      string colorByName = string.Empty;
      IDictionary<int, double> xAxisValues = new Dictionary<int, double>();
      IDictionary<int, double> yAxisValues = new Dictionary<int, double>();
      IEvaluation xEvaluation = xAxisDropDownItem.Evaluation;
      IEvaluation yEvaluation = yAxisDropDownItem.Evaluation;

      foreach (var designPointPair in SrParameterSweepManager.Instance.DesignPoints)
      {
        int designPointId = designPointPair.Key;

        foreach (var parameterPair in designPointPair.Value)
        {
          var evaluation = parameterPair.First;
          if (evaluation == xEvaluation)
          {
            // parameterPair.Second indexes into the parameter's Values, giving the parameter's
            // value at this design point.
            xAxisValues.Add(designPointId, parameterPair.First.Values[parameterPair.Second]);
          }
          else if (evaluation == yEvaluation)
          {
            yAxisValues.Add(designPointId, parameterPair.First.Values[parameterPair.Second]);
            colorByName = SrDesignParameterHelper.GetString(parameterPair.First);
          }
        }
      }

      IDictionary<ISpecialResultsCalculation, IDictionary<int, double>> calculatorOutputs = SrParameterSweepManager.Instance.CalculatorOutputs;

      // Nothing was found among the design-point parameters, so X must be a calculator output; if
      // it is neither, no series is drawn.
      if (!xAxisValues.Any()) 
      {
        ISpecialResultsCalculation calculator = xEvaluation as ISpecialResultsCalculation;
        if (calculator == null || !calculatorOutputs.TryGetValue(calculator, out xAxisValues))
          return;
      }

      if (!yAxisValues.Any())
      {
        ISpecialResultsCalculation calculator = yEvaluation as ISpecialResultsCalculation;
        if (calculator == null || !calculatorOutputs.TryGetValue(calculator, out yAxisValues))
          return;

        colorByName = calculator.Name;
      }

      // Cleared on every redraw, since tooltips and click-to-select look points up in this map and
      // stale points must not resolve.
      this.pointToDesignPoint.Clear();

      ISrDesignParameter colorByParameter = null;
      DropDownItem colorByItem = colorByComboBox.SelectedItem as DropDownItem;
      string colorByItemString = colorByItem == null ? String.Empty : colorByItem.ToString();

      // add to chart
      var seriesToDesignPoints = new Dictionary<int, ChartValues<ObservablePoint>>();
      var noDataPoints = new ChartValues<ObservablePoint>();

      // Range covers every X value, including X values whose design point has no Y value; GetStep
      // later relies on it.
      maxX = minX = null;
      foreach (var xAxisValue in xAxisValues)
      {
        // Values are converted to the document's units before plotting, so the axes match what the
        // rest of the UI shows.
        double x = SrDesignParameterHelper.ValueConverter(xAxisValue.Value, xEvaluation, null, null, units);

        if (maxX == null || x > maxX)
          maxX = x;

        if (minX == null || x < minX)
          minX = x;

        double y;
        if (yAxisValues.TryGetValue(xAxisValue.Key, out y))
        {
          y = SrDesignParameterHelper.ValueConverter(y, yEvaluation, null, null, units);

          var currentPoint = new ObservablePoint(x, y);
          int pointIndex;

          // prevent adding the point twice (duplicated entry in design points list)
          if (!this.pointToDesignPoint.TryGetValue(currentPoint, out pointIndex))
          {
            this.pointToDesignPoint.Add(currentPoint, xAxisValue.Key);

            // The "None" color-by item has a null evaluation and sends points into noDataPoints;
            // otherwise the color-by evaluation is either a calculator output or a design
            // parameter.
            if (colorByItem != null && colorByItem.Evaluation != null)
            {
              ISpecialResultsCalculation currentColor = colorByItem.Evaluation as ISpecialResultsCalculation;

              if (currentColor != null)
              {
                IDictionary<int, double> colorOutput;
                if (SrParameterSweepManager.Instance.CalculatorOutputs.TryGetValue(currentColor, out colorOutput))
                {
                  double currentColorValue;

                  if (colorOutput.TryGetValue(xAxisValue.Key, out currentColorValue))
                  {
                    ChartValues<ObservablePoint> series;

                    // Color by calculator output: series are keyed by design point id, so each
                    // design point with an output gets its own one-point series and later its own
                    // color.
                    if (!seriesToDesignPoints.TryGetValue(xAxisValue.Key, out series))
                      seriesToDesignPoints.Add(xAxisValue.Key, new ChartValues<ObservablePoint>() { currentPoint });
                    else
                      series.Add(currentPoint);
                  }

                }
              }
              else
              {
                // Color by parameter: the parameter's value index at this design point is looked
                // up, and points sharing that index share one series, so each parameter level
                // becomes one group.
                ICollection<OblaLio.Collections.Pair<ISrDesignParameter, int>> pairs;

                if (SrParameterSweepManager.Instance.DesignPoints.TryGetValue(xAxisValue.Key, out pairs))
                {
                  int? colorIndex = null;

                  foreach (var pair in pairs)
                  {
                    if (pair.First == colorByItem.Evaluation)
                    {
                      colorByParameter = pair.First;
                      colorIndex = pair.Second;
                      break;
                    }
                  }

                  if (colorByParameter != null)
                  {
                    // Walks the parameter's key/value entries only to find the key equal to this
                    // point's index; points whose index matches no key are not plotted.
                    foreach (var value in colorByParameter.Values)
                    {
                      ChartValues<ObservablePoint> series;

                      if (colorIndex == value.Key)
                      {
                        if (!seriesToDesignPoints.TryGetValue(value.Key, out series))
                          seriesToDesignPoints.Add(value.Key, new ChartValues<ObservablePoint>() { currentPoint });
                        else
                          series.Add(currentPoint);
                      }
                    }
                  }

                }
              }

            }
            else
            {
              noDataPoints.Add(currentPoint);
            }
          }
        }

      }

      if (noDataPoints.Any())
      {
        // Uncolored points are drawn as triangles with a white outline and no explicit fill.
        var colorMinSeries = new ScatterSeries
        {
          Title = colorByName,
          Values = noDataPoints,
          PointGeometry = DefaultGeometries.Triangle,
          MaxPointShapeDiameter = 12,
          StrokeThickness = 1,
          LabelPoint = LabelPointFormatter,
          Stroke = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)
          )
        };

        cartesianChart1.Series.Add(colorMinSeries);
      }

      

      List<KeyValuePair<int, double>> sortedCalculatorOuput = null;
      double minOutputValue = 0, maxOutputValue = 0;

      if (seriesToDesignPoints.Any())
      {
          // One color per series, stored by the series' position in seriesToDesignPoints' key
          // order, which the drawing loop below walks with colorCounter.
          System.Windows.Media.Color[] colors = new System.Windows.Media.Color[seriesToDesignPoints.Count];

          List<ColorValue> indexedColors = new List<ColorValue>()
          {
              ColorValue.FromArgb(0xFF, 0xF4, 0x20, 0x00),
              ColorValue.FromArgb(0xFF, 0xF6, 0x7B, 0x00),
              ColorValue.FromArgb(0xFF, 0xF8, 0xA8, 0x00),
              ColorValue.FromArgb(0xFF, 0xFA, 0xD2, 0x00),
              ColorValue.FromArgb(0xFF, 0xFD, 0xFA, 0x00),
              ColorValue.FromArgb(0xFF, 0xAE, 0xF9, 0x00),
              ColorValue.FromArgb(0xFF, 0x32, 0xA6, 0x3D)
          };

          // First and last slots get preset colors so they are filled even when no value ranking
          // is available; the ranking below may overwrite them.
          colors[0] = System.Windows.Media.Color.FromRgb((byte)indexedColors[0].R, (byte)indexedColors[0].G, (byte)indexedColors[0].B);
          colors[seriesToDesignPoints.Count - 1] = System.Windows.Media.Color.FromRgb((byte)indexedColors[1].R, (byte)indexedColors[1].G, (byte)indexedColors[1].B);

          ISpecialResultsCalculation calculator = colorByItem.Evaluation as ISpecialResultsCalculation;

          if (calculator != null)
          {
              IDictionary<int, double> outputs;
              if (SrParameterSweepManager.Instance.CalculatorOutputs.TryGetValue(calculator, out outputs))
              {
                  // Values are sorted descending, so minOutputValue holds the largest value and
                  // maxOutputValue the smallest. With outputs 10, 20, 30: min 30, max 10, diff
                  // -20, so 30 maps to ratio 0, 20 to 0.5 and 10 to 1.
                  sortedCalculatorOuput = outputs.OrderByDescending(v => v.Value).ToList();
                  minOutputValue = sortedCalculatorOuput.First().Value;
                  maxOutputValue = sortedCalculatorOuput.Last().Value;
              }
          }
          else if (colorByParameter != null)
          {
              // For a parameter, the values ranked are the parameter's level values and their keys
              // are level indexes, matching how parameter series were keyed above.
              sortedCalculatorOuput = colorByParameter.Values.OrderByDescending(v => v.Value).ToList();
              minOutputValue = sortedCalculatorOuput.First().Value;
              maxOutputValue = sortedCalculatorOuput.Last().Value;
          }

          if (sortedCalculatorOuput != null)
          {
              // Maps a ratio from 0 to 1 onto the seven-color gradient. v = f * 6; a whole v picks
              // that color, otherwise the two neighbours are mixed by the fraction. f = 0.5 gives
              // v = 3 and color 3; f = 0.25 gives v = 1.5, segment 1, and a 0.5 mix of colors 1
              // and 2.
              Func<float, ColorValue> calculateColorFromRange = (float f) =>
              {
                  if (f < 0 || float.IsNaN(f))
                      f = 0;
                  if (f > indexedColors.Count)
                      f = indexedColors.Count - 1;

                  float v = f * (indexedColors.Count - 1);
                  int segmentId = (int)v;

                  float segmentRatio = segmentId - v;

                  if (segmentRatio == 0)
                      return indexedColors[segmentId];

                  float ratio = Math.Abs(segmentRatio);
                  return ColorValue.Mix(indexedColors[segmentId], indexedColors[segmentId + 1], ratio);
              };

              // All values equal would divide by zero; a diff of 1 puts every ratio at 0 and every
              // series in the first color.
              double diff = maxOutputValue == minOutputValue ? 1 : maxOutputValue - minOutputValue;

              foreach (var pair in sortedCalculatorOuput)
              {
                  float ratio = (float)((pair.Value - minOutputValue) / diff);
                  ColorValue color = calculateColorFromRange(ratio);

                  // Keys that have no series (an output for a design point that was not plotted)
                  // produce -1 and are skipped.
                  int seriesIndex = seriesToDesignPoints.Keys.ToList().IndexOf(pair.Key);
                  if (seriesIndex >= 0 && seriesIndex < colors.Length)
                  {
                      colors[seriesIndex] = System.Windows.Media.Color.FromRgb((byte)color.R, (byte)color.G, (byte)color.B);
                  }
              }
          }

          // Geometries cycle per series for parameter coloring so levels differ by shape as well
          // as color; calculator coloring uses only the last shape, the triangle.
          System.Windows.Media.Geometry[] series = new System.Windows.Media.Geometry[] { DefaultGeometries.Circle, DefaultGeometries.Diamond, DefaultGeometries.Square, DefaultGeometries.Triangle };

          int geometryCounter = 0;
          int colorCounter = 0;

          foreach (var pair in seriesToDesignPoints)
          {
              // colorCounter still advances for an empty series so later series keep the color
              // slot that matches their position.
              if (!pair.Value.Any())
              {
                  colorCounter++;
                  continue;
              }

              var colorByMinSeries = new ScatterSeries
              {
                  Title = colorByItemString,
                  Values = pair.Value,
                  PointGeometry = calculator != null ? series.Last() : series[geometryCounter],
                  MaxPointShapeDiameter = 12,
                  StrokeThickness = 1,
                  LabelPoint = LabelPointFormatter,
                  Fill = new System.Windows.Media.SolidColorBrush(colors[colorCounter]),
                  Stroke = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255))
              };

              cartesianChart1.Series.Add(colorByMinSeries);
              colorCounter++;

              geometryCounter++;
              if (geometryCounter > series.Length - 1)
                  geometryCounter = 0;
          }
      }
    }


    /// <summary>
    /// Redraws from scratch: clears series and both axes, rebuilds them from the current selections
    /// and repaints. Does nothing while postPoneUpdate is set, which is how batched combo edits
    /// avoid intermediate redraws.
    /// </summary>
    private void UpdateChart()
    {
      if (postPoneUpdate)
        return;

      // The chart panel is made visible on the first real draw.
      if (!chartPanel.Visible)
        chartPanel.Visible = true;

      cartesianChart1.Series.Clear();
      cartesianChart1.AxisX.Clear();
      cartesianChart1.AxisY.Clear();

      // AddSeries must run before AddAxis, because the X axis step is derived from the minX/maxX
      // that AddSeries sets.
      AddSeries();
      AddAxis(xAxisComboBox);
      AddAxis(yAxisComboBox);

      Invalidate(true);
    }

    /// <summary>
    /// Writes the three combo picks back into the study, but only when one of them differs, so
    /// hiding the form without changes adds no command.
    /// </summary>
    private void SaveComboBoxSelections(ISrParameterStudy study)
    {
      if (study == null)
        return;

      bool changed = false;

      DropDownItem xAxisComboBoxItem = xAxisComboBox.SelectedItem as DropDownItem;

      if(xAxisComboBoxItem != null && study.ChartXAxisSelectedItem != xAxisComboBoxItem.Evaluation)
      {
        changed = true;
      }

      DropDownItem yAxisComboBoxItem = yAxisComboBox.SelectedItem as DropDownItem;

      if (yAxisComboBoxItem != null && study.ChartYAxisSelectedItem != yAxisComboBoxItem.Evaluation)
      {
        changed = true;
      }

      DropDownItem colorByComboBoxItem = colorByComboBox.SelectedItem as DropDownItem;

      if (colorByComboBoxItem != null && study.ChartColorBySelectedItem != colorByComboBoxItem.Evaluation)
      {
        changed = true;
      }

      if (!changed)
        return;

      // The change goes through the session's command mechanism on the UI thread, so it is
      // recorded like other document edits under the SrChartSaveOptions name.
      InvokeHelper.ExecuteOnMainThread(delegate
      {
        OblaLio.UserInterface.Session.Current.ExecuteCommand(OblaLio.Properties.Resources.SrChartSaveOptions, delegate
        {
          if (xAxisComboBoxItem != null && xAxisComboBoxItem.Evaluation != null)
          {
            study.ChartXAxisSelectedItem = xAxisComboBoxItem.Evaluation;
          }

          if (yAxisComboBoxItem != null && yAxisComboBoxItem.Evaluation != null)
          {
            study.ChartYAxisSelectedItem = yAxisComboBoxItem.Evaluation;
          }

          // The "None" color-by item has a null evaluation and is not written, so the study keeps
          // its previous color-by value.
          if (colorByComboBoxItem != null && colorByComboBoxItem.Evaluation != null)
          {
            study.ChartColorBySelectedItem = colorByComboBoxItem.Evaluation;
          }

        });
      });

    }

    /// <summary>
    /// Picks an X separator step of about one eighth of the X range, rounded to its leading digit,
    /// and outputs an axis start aligned to that step. Range 3..47: range 44, log 1.64 truncated to
    /// 1, 44/10 rounds to 4, so step = 4*10/8 = 5 and minValue = floor(3/5)*5 = 0. Returns NaN with
    /// no range or a zero range.
    /// </summary>
    double GetStep(out double? minValue)
    {
      minValue = null;

      if (maxX == null || minX == null || (maxX != null && Double.IsNaN((double)maxX)) || (minX != null && Double.IsNaN((double)minX)))
        return Double.NaN;

      double range = maxX.Value - minX.Value;

      if (range == 0)
        return Double.NaN;

      double log = Math.Log10(range);
      // Truncation moves toward zero, so negative logs take one more step down: range 0.5 gives
      // log -0.30, power -1, 0.5/0.1 = 5, step 0.0625.
      double truncatedLog = log < 0 ? Math.Truncate(log) - 1 : Math.Truncate(log);
      double pow = Math.Pow(10, truncatedLog);
      // ToEven rounding sends exact halves to the even digit, for example 2.5 to 2.
      double step = Math.Round(range / pow, MidpointRounding.ToEven) * pow / 8;

      if (step > 0)
      {
        double leftSide = Math.Floor(minX.Value / step);
        minValue = step * leftSide;

        return step;
      }

      return Double.NaN;
    }

    /// <summary>
    /// Adds one axis for the given combo box, titled with the evaluation's name and its unit in
    /// parentheses when the unit is not empty. Skipped when nothing is selected or the evaluation
    /// is outside the active study. Only the X axis gets the computed step, start value and rotated
    /// labels.
    /// </summary>
    private void AddAxis(System.Windows.Forms.ComboBox axisComboBox)
    {
      if (axisComboBox.SelectedItem as DropDownItem == null)
        return;

      bool isXAxis = axisComboBox == xAxisComboBox;
      DropDownItem selectedItem = axisComboBox.SelectedItem as DropDownItem;
      String axisTitle = String.Empty;

      if (!SrParameterSweepManager.Instance.IsInActiveStudyContext(selectedItem.Evaluation))
        return;

      SrDesignParameter parameter = selectedItem.Evaluation as SrDesignParameter;
      ISpecialResultsCalculation calculator = selectedItem.Evaluation as ISpecialResultsCalculation;
      
      // A parameter is checked before a calculator; when neither is alive the title stays empty.
      if (NominalHelper.IsAlive(parameter))
      {
        string unitStr = SrDesignParameterHelper.GetUnitStr(parameter);
        if (!string.IsNullOrEmpty(unitStr))
          unitStr = String.Format(" ({0})", unitStr);

        axisTitle = String.Format("{0}{1}", SrDesignParameterHelper.GetString(parameter), unitStr);
      }
      else if (NominalHelper.IsAlive(calculator))
      {
        string output = SrDesignParameterHelper.GetCalculatorUnitStr(calculator);

        if (!string.IsNullOrEmpty(output))
          output = String.Format(" ({0})", output);
        
        axisTitle = String.Format("{0}{1}", calculator.Name, output);
      }

      int separatorStrokeThickness = 1;
      int separatorStrokeDash = 2;
      int labelFontSize = 15;
      float labelRotation = 45f;

      var axisSeparatorBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(64, 79, 86));

      if (isXAxis)
      {
        double? autoMinValue;
        // A NaN step from GetStep is passed on unchanged; the start value is set only when GetStep
        // produced one.
        double step = GetStep(out autoMinValue);

        var axis = new LiveCharts.Wpf.Axis
        {
          Title = axisTitle,
          Separator = new Separator
          {
            StrokeThickness = separatorStrokeThickness,
            StrokeDashArray = new System.Windows.Media.DoubleCollection(new double[] { separatorStrokeDash}), 
            Stroke = axisSeparatorBrush,
            Step = step
            
          },
          LabelFormatter = LabelFormatter,
          FontSize = labelFontSize,
          LabelsRotation = labelRotation
        };

        if (autoMinValue != null)
          axis.MinValue = (double)autoMinValue;

        cartesianChart1.AxisX.Add(axis);
      }
      else if (!isXAxis)
      {
        var axis = new LiveCharts.Wpf.Axis
        {
          Title = axisTitle,
          Separator = new Separator
          {
            StrokeThickness = separatorStrokeThickness,
            StrokeDashArray = new System.Windows.Media.DoubleCollection(new double[] { 3 }),
            Stroke = axisSeparatorBrush
          },
          LabelFormatter = LabelFormatter,
          FontSize = labelFontSize
        };

        cartesianChart1.AxisY.Add(axis);
      }
    }

    /// <summary>
    /// Builds a point's tooltip: X and Y names, units and values, followed, when the point maps to
    /// a design point, by "DP" plus its id, every other calculator output at that design point and
    /// every other parameter value, each converted to document units.
    /// </summary>
    private string LabelPointFormatter(ChartPoint point)
    {
      DropDownItem selectedItemX = xAxisComboBox.SelectedItem as DropDownItem;
      DropDownItem selectedItemY = yAxisComboBox.SelectedItem as DropDownItem;
      OblaLio.Numeric.IUnits units = SrDesignParameterHelper.GetDocUnits();

			if (units == null)
				return string.Empty;

      IEvaluation xAxisEvaluation = selectedItemX.Evaluation;
      IEvaluation yAxisEvaluation = selectedItemY.Evaluation;

      String xUnitValue = String.Empty;
      String yUnitValue = String.Empty;

      // Calculator units are looked up first and a parameter's units replace them, so an
      // evaluation is labelled by whichever of the two it is.
      ISpecialResultsCalculation calculator = xAxisEvaluation as ISpecialResultsCalculation;

      if (calculator != null)
        xUnitValue = SrDesignParameterHelper.GetCalculatorUnitStr(calculator);

      calculator = yAxisEvaluation as ISpecialResultsCalculation;

      if (calculator != null)
        yUnitValue = SrDesignParameterHelper.GetCalculatorUnitStr(calculator);


      ISrDesignParameter parameter = xAxisEvaluation as ISrDesignParameter;

      if (parameter != null)
        xUnitValue = SrDesignParameterHelper.GetUnitStr(parameter);

      parameter = yAxisEvaluation as ISrDesignParameter;

      if (parameter != null)
        yUnitValue = SrDesignParameterHelper.GetUnitStr(parameter);


      if (!string.IsNullOrEmpty(xUnitValue))
        xUnitValue = " (" + xUnitValue + ")";
      if (!string.IsNullOrEmpty(yUnitValue))
        yUnitValue = " (" + yUnitValue + ")";

      // point.X and point.Y are already converted to document units in AddSeries, so only
      // formatting is applied here.
      var generalInformation = string.Format("X: {0}{1}: {2}\r\nY: {3}{4}: {5}", selectedItemX.ToString(), xUnitValue, LabelFormatter(point.X), selectedItemY.ToString(), yUnitValue, LabelFormatter(point.Y));

      // the point is associated with a design point, set the label text accordingly
      int pointPairIndex;
      if (!pointToDesignPoint.TryGetValue(point.Instance as ObservablePoint, out pointPairIndex))
      {
        return generalInformation;
      }

      var labelStringBuilder = new StringBuilder();
      labelStringBuilder.AppendLine(string.Format("DP{0}", pointPairIndex));
      labelStringBuilder.AppendLine(generalInformation);

      foreach (var output in SrParameterSweepManager.Instance.CalculatorOutputs)
      {
        var key = output.Key;
        double outputValue;

        // The axes' own evaluations are left out because their values are already in the X and Y
        // lines.
        if (key != xAxisEvaluation && key != yAxisEvaluation)
        {
          if (output.Value.TryGetValue(pointPairIndex, out outputValue))
          {
            outputValue = SrDesignParameterHelper.ValueConverter(outputValue, key, null, null, units);
            //we need to display a nice name in the tooltip
            string outputName = key.Name;            
            string calcOutputUnitStr = SrDesignParameterHelper.GetCalculatorUnitStr(key);
            //since the output might not have a unit (it's dimensionless) we need to show a simpler string in this case
            if (!string.IsNullOrEmpty(calcOutputUnitStr))
            {
              outputName = outputName + " (" + calcOutputUnitStr + ")";
            }            
            labelStringBuilder.AppendLine(string.Format("{0}: {1}", outputName, LabelFormatter(outputValue)));
          }
        }
      }

      ICollection<OblaLio.Collections.Pair<ISrDesignParameter, int>> tempCollection;

      if (SrParameterSweepManager.Instance.DesignPoints.TryGetValue(pointPairIndex, out tempCollection))
      {
        foreach (var pair in tempCollection)
        {
          if (pair.First != xAxisEvaluation && pair.First != yAxisEvaluation)
          {
            string paramValueName = SrDesignParameterHelper.GetString(pair.First);
            string paramValueUnitStr = SrDesignParameterHelper.GetUnitStr(pair.First);

            if(!string.IsNullOrEmpty(paramValueUnitStr))
              paramValueName = paramValueName + " (" + paramValueUnitStr + ")";

            double paramValueValue = SrDesignParameterHelper.ValueConverter(pair.First.Values[pair.Second], pair.First, null, null, units);  
            labelStringBuilder.AppendLine(String.Format("{0}: {1}", paramValueName, LabelFormatter(paramValueValue)));  
          }

        }
      }


      return labelStringBuilder.ToString();
    }

    private string LabelFormatter(double doubleValue)
    {
      return SpecialResultsModule.FormatValue(doubleValue);
    }

    /// <summary>
    /// Clicking a plotted point selects its design point in the sweep manager; clicks during a
    /// running sweep and on points not found in pointToDesignPoint are ignored.
    /// </summary>
    private void CartesianChart1OnDataClick(object sender, LiveCharts.ChartPoint chartPoint)
    {
      if (SrParameterSweepManager.Instance.SweepRunning)
        return;

      var point = chartPoint.Instance as ObservablePoint;
      int designPoint;

      if (!pointToDesignPoint.TryGetValue(point, out designPoint))
          return;

      SrParameterSweepManager.Instance.SetDesignPoint(designPoint);
    }

    /// <summary>
    /// Swaps the X and Y selections. The lookups find the same shared DropDownItem objects, so each
    /// box can be given the other's selected object, and the chart is redrawn once afterwards
    /// instead of once per box.
    /// </summary>
    private void swapAxesButton_Click(object sender, EventArgs e)
    {      
      DropDownItem xAxisDropDownItem;
      if ((xAxisDropDownItem = xAxisComboBox.SelectedItem as DropDownItem) == null)
        return;

      DropDownItem yAxisDropDownItem;
      if ((yAxisDropDownItem = yAxisComboBox.SelectedItem as DropDownItem) == null)
        return;

      DropDownItem itemToSelectX = null;

      foreach (DropDownItem item in yAxisComboBox.Items)
      {
        // check for null since we start with an empty item!
        if (item != null && item.Evaluation == yAxisDropDownItem.Evaluation)
        {
          itemToSelectX = item;
          break;
        }
      }

      if (itemToSelectX == null)
        return;

      DropDownItem itemToSelectY = null;

      foreach (DropDownItem item in xAxisComboBox.Items)
      {
        // check for null since we start with an empty item!
        if (item != null && item.Evaluation == xAxisDropDownItem.Evaluation)
        {
          itemToSelectY = item;
          break;
        }
      }

      if (itemToSelectY == null)
        return;


      // The flag keeps the two SelectedIndexChanged handlers from redrawing between the two
      // assignments, when X and Y could briefly show the same evaluation.
      using (new SetFlag(postPoneUpdate, true, true))
      {
        if (itemToSelectX != null && itemToSelectY != null)
        {
          xAxisComboBox.SelectedItem = itemToSelectX;
          yAxisComboBox.SelectedItem = itemToSelectY;
        }
      }

      SetComboBoxToolTip(this.xAxisComboBox);
      SetComboBoxToolTip(this.yAxisComboBox);
      SetComboBoxToolTip(this.colorByComboBox);

      UpdateChart();
    }

    /// <summary>
    /// Selection changes redraw at once unless postPoneUpdate is set, in which case the later
    /// explicit UpdateChart does it.
    /// </summary>
    private void xAxisComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateChart();
      SetComboBoxToolTip(this.xAxisComboBox);
    }

    private void yAxisComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateChart();
      SetComboBoxToolTip(this.yAxisComboBox);
    }

    private void colorByComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateChart();
      SetComboBoxToolTip(this.colorByComboBox);
    }

    /// <summary>
    /// The tooltip repeats the selected item's full text, which may be wider than the box capped by
    /// GetComboBoxWidth.
    /// </summary>
    private void SetComboBoxToolTip(System.Windows.Forms.ComboBox comboBox)
    {
      DropDownItem item = comboBox.SelectedItem as DropDownItem;

      if (item != null)
        this.comboBoxToolTip.SetToolTip(comboBox, item.ToString());
      else
        this.comboBoxToolTip.SetToolTip(comboBox, string.Empty);
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
      this.Hide();
    }


    /// <summary>
    /// Combo box entry wrapping one evaluation, which is null for the color-by "None" entry. Its
    /// text is produced in ToString, so UpdateComboboxItemLabels can refresh renamed items just by
    /// re-adding them.
    /// </summary>
    class DropDownItem
    {
      public IEvaluation Evaluation { get; private set; }

      public DropDownItem(IEvaluation evaluation)
      {
        this.Evaluation = evaluation;
      }

      public override string ToString()
      {
        if (this.Evaluation == null)
          return "None";

        var calculator = this.Evaluation as ISpecialResultsCalculation;
        // Tried as calculator, then parameter, then caption; an evaluation that is none of these
        // alive gives whatever text CaptionHelper produced.
        if (NominalHelper.IsAlive(calculator))
          return calculator.Name;

        var parameter = this.Evaluation as ISrDesignParameter;
        if (NominalHelper.IsAlive(parameter))
          return SrDesignParameterHelper.GetString(parameter);

        string captionString = string.Empty;
        CaptionHelper.TryGetName(this.Evaluation, out captionString);

        return captionString;
      }
    }


    #region Dispose

    /// <summary>
    /// Besides releasing the chart and tooltip, detaches every handler from the sweep manager,
    /// session, settings, language and main-form events, so a disposed form does not react to them
    /// and Instance can build a new one.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      if (this.cartesianChart1 != null)
      {
        this.cartesianChart1.Dispose();
      }

      if (this.comboBoxToolTip != null)
        this.comboBoxToolTip.Dispose();

      SrParameterSweepManager.Instance.CalculatorValuesUpdated -= SrParameterSweep_CalculatorValuesUpdated;
      SrParameterSweepManager.Instance.ActiveStudyChanged -= ActiveStudyChanged;
      SrParameterSweepManager.Instance.SweepReset -= SweepReset;
      ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).Updated -= SessionUpdated;
      ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).CommandCompleted -= CommandCompleted;
      UserSettings.Default.PropertyChanged -= Default_PropertyChanged;
      ApplicationHelper.LanguageChanged -= LanguageChanged;
      MainForm.Instance.FormClosed -= MainForm_FormClosed;
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrChart));
      this.xAxisComboBox = new System.Windows.Forms.ComboBox();
      this.yAxisComboBox = new System.Windows.Forms.ComboBox();
      this.xLabel = new SpecialResultsStyledLabel();
      this.yLabel = new SpecialResultsStyledLabel();
      this.colorByComboBox = new System.Windows.Forms.ComboBox();
      this.colorByLabel = new SpecialResultsStyledLabel();
      this.swapAxesButton = new SpecialResultsStyledButton();
      this.chartPanel = new System.Windows.Forms.Panel();
      this.closeButton = new SpecialResultsStyledButton();
      this.SuspendLayout();
      // 
      // xAxisComboBox
      // 
      resources.ApplyResources(this.xAxisComboBox, "xAxisComboBox");
      this.xAxisComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.xAxisComboBox.FormattingEnabled = true;
      this.xAxisComboBox.Name = "xAxisComboBox";
      this.xAxisComboBox.SelectedIndexChanged += new System.EventHandler(this.xAxisComboBox_SelectedIndexChanged);
      // 
      // yAxisComboBox
      // 
      resources.ApplyResources(this.yAxisComboBox, "yAxisComboBox");
      this.yAxisComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.yAxisComboBox.FormattingEnabled = true;
      this.yAxisComboBox.Name = "yAxisComboBox";
      this.yAxisComboBox.SelectedIndexChanged += new System.EventHandler(this.yAxisComboBox_SelectedIndexChanged);
      // 
      // xLabel
      // 
      resources.ApplyResources(this.xLabel, "xLabel");
      this.xLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.xLabel.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
      this.xLabel.Name = "xLabel";
      // 
      // yLabel
      // 
      resources.ApplyResources(this.yLabel, "yLabel");
      this.yLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.yLabel.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
      this.yLabel.Name = "yLabel";
      // 
      // colorByComboBox
      // 
      resources.ApplyResources(this.colorByComboBox, "colorByComboBox");
      this.colorByComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.colorByComboBox.FormattingEnabled = true;
      this.colorByComboBox.Name = "colorByComboBox";
      this.colorByComboBox.SelectedIndexChanged += new System.EventHandler(this.colorByComboBox_SelectedIndexChanged);
      // 
      // colorByLabel
      // 
      resources.ApplyResources(this.colorByLabel, "colorByLabel");
      this.colorByLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.colorByLabel.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
      this.colorByLabel.Name = "colorByLabel";
      // 
      // swapAxesButton
      // 
      resources.ApplyResources(this.swapAxesButton, "swapAxesButton");
      this.swapAxesButton.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
      this.swapAxesButton.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
      this.swapAxesButton.Name = "swapAxesButton";
      this.swapAxesButton.UseVisualStyleBackColor = false;
      this.swapAxesButton.Click += new System.EventHandler(this.swapAxesButton_Click);
      // 
      // chartPanel
      // 
      resources.ApplyResources(this.chartPanel, "chartPanel");
      this.chartPanel.Name = "chartPanel";
      // 
      // closeButton
      // 
      resources.ApplyResources(this.closeButton, "closeButton");
      this.closeButton.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
      this.closeButton.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
      this.closeButton.Name = "closeButton";
      this.closeButton.UseVisualStyleBackColor = false;
      this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
      // 
      // SrChart
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.closeButton);
      this.Controls.Add(this.chartPanel);
      this.Controls.Add(this.colorByLabel);
      this.Controls.Add(this.yLabel);
      this.Controls.Add(this.xLabel);
      this.Controls.Add(this.colorByComboBox);
      this.Controls.Add(this.yAxisComboBox);
      this.Controls.Add(this.xAxisComboBox);
      this.Controls.Add(this.swapAxesButton);
      this.Name = "SrChart";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    #region Variables

    private LiveCharts.WinForms.CartesianChart cartesianChart1;
    private System.Windows.Forms.ToolTip comboBoxToolTip;
    /// <summary>
    /// Maps each plotted point to its design point id; filled by AddSeries and read by the tooltip
    /// and the click handler.
    /// </summary>
    private IDictionary<ObservablePoint, int> pointToDesignPoint;
    /// <summary>
    /// X range of the last AddSeries pass, converted to document units; null until a point has been
    /// processed.
    /// </summary>
    private double? maxX;
    private double? minX;
    /// <summary>
    /// While set, UpdateChart returns immediately; set for the duration of SetFlag scopes around
    /// batched combo box changes.
    /// </summary>
    private Flag postPoneUpdate;
    private IContainer components;
    private System.Windows.Forms.ComboBox xAxisComboBox;
    private System.Windows.Forms.ComboBox yAxisComboBox;
    private SpecialResultsStyledLabel xLabel;
    private SpecialResultsStyledLabel yLabel;
    private System.Windows.Forms.ComboBox colorByComboBox;
    private SpecialResultsStyledLabel colorByLabel;
    private SpecialResultsStyledButton swapAxesButton;
    private System.Windows.Forms.Panel chartPanel;
    private SpecialResultsStyledButton closeButton;
    #endregion
  }
}
