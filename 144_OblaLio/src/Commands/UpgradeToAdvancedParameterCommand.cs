/*
 * Replaces a tool proxy's parameter with an advanced parameter whose value comes from a measure
 * script. Apply checks that the focused handle is a track-transform handle that can take a
 * parameter and generates the parameter script for it. It then asks TryGetMeasureScript for a
 * script that measures the same value. That script is reused from the proxy, built from a
 * dimension, written as a draft-angle call, or recorded from a measure command and accepted only
 * when its value matches the current one. If none is found, Apply either throws or installs a
 * placeholder returning 0.0 and opens the parameter editor beside the measure tool, then deletes
 * the old proxy.
 */
namespace OblaLio.Commands
{
  using System.Collections.Generic;
  using System.Linq;
  using OblaLio;
  using OblaLio.Numeric;
  using OblaLio.Sketch;
  using OblaLio.UserInterface;

  /// <summary>
  /// Defines the <see cref="UpgradeToAdvancedParameterCommand" />
  /// </summary>
  public class UpgradeToAdvancedParameterCommand : WindowCommand, ICommand, ICommandBase
  {
    /// <summary>
    /// The proxy being replaced; its Parent, Context and DerivedValue feed both methods, and Apply
    /// deletes it once the replacement exists.
    /// </summary>
    private IToolProxy toolProxy;
    /// <summary>
    /// When true, Apply throws instead of falling back to the placeholder script.
    /// </summary>
    private readonly bool failIfWeak;

    /// <summary>
    /// Initializes a new instance of the <see cref="UpgradeToAdvancedParameterCommand"/> class.
    /// </summary>
    /// <param name="window">The window<see cref="IInteractionWindow"/></param>
    /// <param name="toolProxy">The toolProxy<see cref="IToolProxy"/></param>
    /// <param name="failIfWeak">The failIfWeak<see cref="bool"/></param>
    public UpgradeToAdvancedParameterCommand(IInteractionWindow window, IToolProxy toolProxy, bool failIfWeak = false)
      : base(window)
    {
      this.toolProxy = toolProxy;
      this.failIfWeak = failIfWeak;
    }

    #region ICommandBase Members

    /// <summary>
    /// Gets the Name
    /// </summary>
    public string Name
    {
      get { return "Upgrade to Advanced Parameter"; }
    }

    /// <summary>
    /// The TryGetMeasureScript
    /// </summary>
    /// <param name="window">The window<see cref="IInteractionWindow"/></param>
    /// <param name="toolProxy">The toolProxy<see cref="IToolProxy"/></param>
    /// <param name="measureScript">The measureScript<see cref="string"/></param>
    /// <returns>The <see cref="bool"/></returns>
    public static bool TryGetMeasureScript(IInteractionWindow window, IToolProxy toolProxy, out string measureScript)
    {
      // Paths that return false without building a script leave this null.
      measureScript = null;
      // Primary geometry to measure; determinants1 below holds the secondary geometry, and both go
      // to the measure initializer.
      ICollection<IEvaluation> determinants;
      ICollection<IEvaluation> determinants1;

      // The lock covers the whole lookup, including script generation and the trial evaluation of
      // the generated script.
      using (ParameterScriptLock lck = new ParameterScriptLock(toolProxy.Context.Document))
      {
        determinants = new List<IEvaluation>();
        determinants1 = new List<IEvaluation>();

        // A derived value that is not double-typed becomes null here and is handled like having no
        // derived value at all.
        IDerivedValue<double> derivedValue = toolProxy.DerivedValue as IDerivedValue<double>;
        ScriptToolProxyDerivedValue toolProxyValue = derivedValue as ScriptToolProxyDerivedValue;

        // A proxy that is already script-backed reuses its script if it is still valid for the
        // definition's document; otherwise the lookup fails without trying any other source.
        if (toolProxyValue != null)
        {
          if (toolProxyValue.IsValid(toolProxy.Definition.Document))
          {
            measureScript = toolProxyValue.MeasureScript;
            return true;
          }

          return false;
        }

        DimensionDerivedValue dimensionDerivedValue = derivedValue as DimensionDerivedValue;
        DummyDerivedValue<double> dummyDerivedValue = derivedValue as DummyDerivedValue<double>;

        // With no derived value, a dummy is built from the active tool's dimension reading, and
        // the value-info kind decides which entities are measured.
        if (derivedValue == null)
        {
          IHasToolProxy dimensionTool = window.ActiveTool as IHasToolProxy;
          if (dimensionTool != null)
          {
            double value;
            ValueInfo valueInfo;
            if (dimensionTool.TryGetDimensionValue(out value, out valueInfo))
            {
              ValueInfo<double> valueInfoDouble = valueInfo as ValueInfo<double>;
              if (valueInfoDouble != null)
              {
                // A radius is measured from the primary selection alone.
                if (valueInfo is RadiusValueInfo)
                {
                  determinants = toolProxy.Parent.PrimarySelection;
                  derivedValue = dummyDerivedValue = new DummyDerivedValue<double>("test", value, valueInfoDouble, DerivedValueType.Radius);
                }
                else if (valueInfo is LengthValueInfo)
                {
                  // A length needs the end evaluation as its second entity; without one no length
                  // measure can be formed.
                  if (toolProxy.EndEvaluation == null)
                  {
                    return false;
                  }

                  determinants = toolProxy.Parent.PrimarySelection;
                  determinants1.Add(toolProxy.EndEvaluation);
                  derivedValue = dummyDerivedValue = new DummyDerivedValue<double>("test", value, valueInfoDouble, DerivedValueType.Length);
                }
                else if (valueInfo is AngleValueInfo)
                {
                  // The first angle case needs exactly one selected face whose edges include the
                  // anchor edge; only that edge is recorded as a determinant.
                  if (toolProxy.Parent.PrimarySelection.Count == 1)
                  {
                    var face = toolProxy.Parent.PrimarySelection.First() as INominalFace;
                    if (face != null)
                    {
                      var edge = toolProxy.Anchor as INominalEdge;
                      if (edge != null && face.Edges.Contains(edge))
                      {
                        // no record dimension required
                        determinants.Add(edge);
                        derivedValue = dummyDerivedValue = new DummyDerivedValue<double>("test", value, valueInfoDouble, DerivedValueType.Angle);
                      }
                    }
                  }

                  // Handle-based angle cases are tried only when the face and edge case produced
                  // no value.
                  if (derivedValue == null)
                  {
                    // For a draft handle the script is written as text: both selections become
                    // script variables and the draft side maps to an enum literal, with any side
                    // not listed falling to DraftSide.This. This path returns true without the
                    // value comparison used at the end.
                    var draftHandle = window.ActiveTool.FocusedHandle as PullDraftHandle;
                    if (draftHandle != null)
                    {
                      determinants = window.RootContext.Selection;
                      determinants1 = window.RootContext.SecondarySelection;

                      measureScript = "selection = " + Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(determinants.ToList(), null, false).GenerateSelection(false);
                      measureScript += "\r\nsecondarySelection = " + Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(determinants1.ToList(), null, false).GenerateSelection(false);
                      measureScript += "\r\nangle = DraftFaces.GetDraftAngle(selection, secondarySelection, ";
                      switch (draftHandle.DraftSide)
                      {
                        case DraftSide.Both:
                          measureScript += "DraftSide.Both)\r\n";
                          break;

                        case DraftSide.NoSplit:
                          measureScript += "DraftSide.NoSplit)\r\n";
                          break;

                        case DraftSide.Other:
                          measureScript += "DraftSide.Other)\r\n";
                          break;

                        default:
                          measureScript += "DraftSide.This)\r\n";
                          break;
                      }

                      return true;
                    }

                    // Pull-rotate handles yield no measure script.
                    if (window.ActiveTool.FocusedHandle is PullRotateHandle)
                    {
                      return false;
                    }

                    if (window.ActiveTool.FocusedHandle is RotateHandle)
                    {
                      // A rotate handle needs an anchor or an end evaluation; a value is built
                      // only when one primary face and an anchor face exist, measured as a shape
                      // rotation between the two.
                      if (toolProxy.Anchor == null && toolProxy.EndEvaluation == null)
                      {
                        return false;
                      }

                      if (toolProxy.Parent.PrimarySelection.Count == 1)
                      {
                        var plane = toolProxy.Parent.PrimarySelection.First() as INominalFace;
                        if (plane != null)
                        {
                          var startPlane = toolProxy.Anchor as INominalFace;
                          if (startPlane != null)
                          {
                            determinants.Add(plane);
                            determinants.Add(startPlane);
                            derivedValue = dummyDerivedValue = new DummyDerivedValue<double>("test", value, valueInfoDouble, DerivedValueType.ShapeRotation);
                          }
                        }
                      }
                    }
                  }
                }
                else
                {
                  // Value-info kinds other than radius, length and angle are rejected.
                  return false;
                }
              }
            }
          }

          // Every path above that did not create a dummy fails here, for example no tool exposing
          // a proxy, no dimension reading, or geometry that matched no case.
          if (derivedValue == null)
          {
            return false;
          }
        }
        else if (dimensionDerivedValue != null)
        {
          // A dimension-backed value becomes a script that selects the dimension and reads the
          // first item's value; the generator signals failure by putting "Record Failed" in the
          // text.
          IDimension dimension = dimensionDerivedValue.GetDimension(toolProxy.Context);
          measureScript = "selection = " + Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(new List<IEvaluation> { dimension }, null, false).GenerateSelection(false)
            + "\r\nlength = selection.Items[0].Value";
          return !measureScript.Contains("Record Failed");
        }
        else if (dummyDerivedValue != null)
        {
          // An existing dummy value is measured against the parent's current primary and secondary
          // selections.
          determinants = toolProxy.Parent.PrimarySelection;
          determinants1 = toolProxy.Parent.SecondarySelection;
        }
        else
        {
          // Any other derived value must implement IHasDeterminants, since this cast throws
          // otherwise.
          determinants = ((IHasDeterminants)derivedValue).Determinants(toolProxy.Context);
        }

        if (derivedValue != null)
        {
          // The current value is read before generating the script so the recorded measurement can
          // be compared with it.
          double? derivedValueValue = derivedValue.GetValue(toolProxy.Context);
          // The derived value type comes only from a dummy; other derived values pass the default.
          MeasureCommandInitializer measureInit = new MeasureCommandInitializer(determinants, determinants1, new List<SelectionPoint>(), new List<SelectionPoint>(), null, derivedValue, derivedValue.GetValueInfo(toolProxy.Context), dummyDerivedValue != null ? dummyDerivedValue.type : default(DerivedValueType), true, false, false, derivedValueValue);
          {
            measureInit.Name = "test";
            // The pre-script and main script are generated in that order on the same initializer,
            // whose Script then holds the result.
            Session.Current.ScriptingContext.ScriptRecordManager.GeneratePreScript(measureInit);
            Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(measureInit);
            measureScript = measureInit.Script;
            // The script is accepted only when recording succeeded, it evaluates to a value with
            // units, a current value exists, and the two agree in those units; for example a
            // current value of 10 with a script measuring 10 succeeds, while a null current value
            // always fails.
            return !measureScript.Contains("Record Failed")
              && ParameterScriptHelper.TryGetValueFromMeasureScript(toolProxy.Context.Document, measureScript, out var measuredValue, out var units)
              && derivedValueValue.HasValue
              && ParameterScriptHelper.CompareParameterValue(measuredValue, derivedValueValue.Value, units);
          }
        }

        return false;
      }
    }

    /// <summary>
    /// The Apply
    /// </summary>
    public void Apply()
    {
      // Set when the placeholder script is used, which later opens the editor for the user.
      bool isWeak = false;

      // Reselects the stored entities of the parent named selection before the focused handle is
      // inspected; the cast throws if the parent is not a named selection.
      NamedGroupHelper.SelectStoredEntities(this.Window, this.Window.RootContext.ActiveContext, (INamedSelection)this.toolProxy.Parent, false);

      // Only track-transform handles can carry the parameter; any other handle aborts before
      // anything changes.
      ITrackTransformHandle trackHandle = Window.ActiveTool.FocusedHandle as ITrackTransformHandle;
      if (trackHandle == null)
      {
        throw CommandException.Create(Properties.Resources.Error);
      }

      // Handles that can opt out are rejected when they report InvalidForParameter.
      IPossiblyNonParameterizableHandle posTrackHandle = trackHandle as IPossiblyNonParameterizableHandle;
      if (posTrackHandle != null && posTrackHandle.InvalidForParameter)
      {
        throw CommandException.Create(Properties.Resources.Error);
      }

      // A null name means no parameter script could be generated for this handle.
      string paramName = ParameterScriptHelper.GenerateScriptForCurrentHandle(toolProxy.Context.Document, trackHandle);
      if (paramName == null)
      {
        throw CommandException.Create(Properties.Resources.Error);
      }

      string measureScript;
      if (!TryGetMeasureScript(Window, toolProxy, out measureScript))
      {
        if (failIfWeak)
        {
          throw CommandException.Create(Properties.Resources.Error);
        }

        // default behavior
        isWeak = true;
        // The placeholder evaluates to 0.0, so the parse step below succeeds and the parameter can
        // still be created.
        measureScript = "# Automatic upgrade failed\r\nresult = 0.0";
        // Tells the user a measure step must be supplied by hand.
        Session.Current.StatusQueue.ReportStatus(
          $"Unable to upgrade parameter automatically, please specify a measure step");
      }

      double result;
      string units;
      // The evaluated result becomes the initial value stored in the new definition, for recovered
      // scripts and the placeholder alike.
      if (!ParameterScriptHelper.TryGetValueFromMeasureScript(toolProxy.Context.Document, measureScript, out result, out units))
      {
        throw CommandException.Create("Could not parse measure script");
      }

      // The new definition hangs off the same parent definition as the proxy it replaces.
      ScriptToolProxyDef staticProxy = new ScriptToolProxyDef(toolProxy.Parent.Definition, paramName, measureScript, result);
      IEvalContext context = toolProxy.Context;
      var newToolProxy = (IScriptToolProxy)staticProxy.CreateEvaluation(context);

      // The old proxy is deleted only after the new evaluation exists, so any earlier throw leaves
      // it in place.
      this.toolProxy.Delete();

      // A weak upgrade opens the editor for the new proxy, then replaces the active tool with the
      // measure tool so the user can build the missing measure.
      if (isWeak)
      {
        var editTool = new EditAdvancedParameterTool(Window, newToolProxy);
        SetToolCommand.Execute(Window, editTool, null, SetToolOperation.OpenNew);
        // The flag is set to false around the tool replacement so the change of tool does not
        // close the editor's scripts.
        using (new SetFlag(EditAdvancedParameterTool.CloseScriptsOnToolChange, false))
        {
          SetToolCommand.Execute(Window, new MeasureTool(Window), null, SetToolOperation.Replace);
        }
      }
    }

    /// <summary>
    /// The Complete
    /// </summary>
    public void Complete()
    {
      // nothing to do
    }

    /// <summary>
    /// The Finally
    /// </summary>
    /// <param name="succeeded">The succeeded<see cref="bool"/></param>
    public void Finally(bool succeeded)
    {
      // nothing to do
    }

    /// <summary>
    /// The Prepare
    /// </summary>
    public void Prepare()
    {
      // nothing to do
    }

    #endregion ICommandBase Members
  }
}
