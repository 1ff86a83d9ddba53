/*
 * Records a loft as a script. GeneratePreScript stores selection and secondarySelection assignment
 * lines in selectionString. GenerateScript prepends them, fills a LoftOptions object line by line
 * and ends with Loft.Create or Loft.CreateCenterLine. Only a preview with a context change is
 * recorded. With verbose recording every option is written. Otherwise each option is written only
 * in the case its condition singles out. Boolean values are formatted by .NET as True or False.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class LoftScriptGenerator : ScriptGenerator<NewLoftCommandInitializer>
  {
    /// <summary>
    /// Holds the selection lines from the last GeneratePreScript call, or null if it has not run.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily")]
    private string selectionString = null;

    /// <summary>
    /// An empty or null primary or secondary list writes no line, so that variable is not assigned
    /// in the script.
    /// </summary>
    public override void GeneratePreScript(NewLoftCommandInitializer initializer)
    {
      var scriptBuilder = new StringBuilder();

      if (initializer.PrimarySelPoints != null && initializer.PrimarySelPoints.Count > 0)
        scriptBuilder.AppendLine(string.Format("selection = {0}",
          ScriptingHelper.GenerateSelection(initializer.PrimarySelPoints.Cast<ISelectionPoint>().ToList())));

      if (initializer.SecondarySelPoints != null && initializer.SecondarySelPoints.Count > 0)
        scriptBuilder.AppendLine(string.Format("secondarySelection = {0}",
          ScriptingHelper.GenerateSelection(initializer.SecondarySelPoints.Cast<ISelectionPoint>().ToList())));

      this.selectionString = scriptBuilder.ToString();
    }

    public override string GenerateScript(NewLoftCommandInitializer initializer)
    {
      // Returns null, recording nothing, for any operation other than Preview or any change type
      // other than Context.
      if (initializer.OperationType != NewLoftCommand.OperationType.Preview ||
        initializer.ChangeType != LoftHelper.ChangeType.Context)
        return null; //not allowed at this time

      var scriptBuilder = new StringBuilder(this.selectionString ?? string.Empty);
      scriptBuilder.AppendLine("options = LoftOptions()");

      // ExtrudeType.Default is replaced by the options handler's merge type, so the script names a
      // concrete type.
      var extrudeType = initializer.Type ==
                        ExtrudeType.Default
          ? initializer.Aggregator.OptionsHandler.MergeType
          : initializer.Type;

      // GeometryCommandOptions
      scriptBuilder.AppendLine("options.GeometryCommandOptions = GeometryCommandOptions()");

      // The four GeometryCommandOptions flags are written only when they are false, unless
      // recording is verbose.
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CommandOptions.KeepMirror == false)
        scriptBuilder.AppendLine(string.Format("options.GeometryCommandOptions.KeepMirror = {0}", initializer.CommandOptions.KeepMirror));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CommandOptions.KeepLayoutSurfaces == false)
        scriptBuilder.AppendLine(string.Format("options.GeometryCommandOptions.KeepLayoutSurfaces = {0}", initializer.CommandOptions.KeepLayoutSurfaces));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CommandOptions.KeepCompositeFaceRelationships == false)
        scriptBuilder.AppendLine(string.Format("options.GeometryCommandOptions.KeepCompositeFaceRelationships = {0}", initializer.CommandOptions.KeepCompositeFaceRelationships));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CommandOptions.Select == false)
        scriptBuilder.AppendLine(string.Format("options.GeometryCommandOptions.Select = {0}", initializer.CommandOptions.Select));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsPeriodic)
        scriptBuilder.AppendLine(string.Format("options.PeriodicBlend = {0}", initializer.Aggregator.OptionsHandler.IsPeriodic));

      // The rotational value written is true if either the options handler or the initializer
      // reports rotational.
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsRotational || initializer.IsRotational)
        scriptBuilder.AppendLine(string.Format("options.RotationalBlend = {0}",
          initializer.Aggregator.OptionsHandler.IsRotational || initializer.IsRotational));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsSheetMetalBlend)
        scriptBuilder.AppendLine(string.Format("options.SheetMetalBlend = {0}", initializer.Aggregator.OptionsHandler.IsSheetMetalBlend));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsClockIt)
        scriptBuilder.AppendLine(string.Format("options.ClockIt = {0}", initializer.Aggregator.OptionsHandler.IsClockIt));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsStraight)
        scriptBuilder.AppendLine(string.Format("options.IsRuled = {0}", initializer.Aggregator.OptionsHandler.IsStraight));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Aggregator.OptionsHandler.IsLocalGuide)
        scriptBuilder.AppendLine(string.Format("options.IsLocalGuide = {0}", initializer.Aggregator.OptionsHandler.IsLocalGuide));

      // ExtrudeType is written for every type except ForceCut when recording is not verbose.
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || extrudeType != ExtrudeType.ForceCut)
        scriptBuilder.AppendLine(string.Format("options.ExtrudeType = ExtrudeType.{0}", extrudeType));

      // When CommandInfo is present, its Name is appended as a trailing argument, for example ",
      // Loft1".
      var cmdInfo = ((EvalTrackerCommandInitializer) initializer).CommandInfo;
      var newObjectNameParams = cmdInfo == null ? string.Empty : (", " + cmdInfo.Name);

      if (!initializer.IsCenterLine)
      {
        // The second argument is the literal None when the aggregator has no secondary items, and
        // the secondarySelection variable otherwise.
        scriptBuilder.AppendLine(string.Format("result = Loft.Create(selection, {0}, options{1})",
          (initializer.Aggregator.Secondary == null || initializer.Aggregator.Secondary.Count == 0)
            ? "None"
            : "secondarySelection", newObjectNameParams));
      }
      else
      {
        // NormalToCenterLine is set only for the centerline form, and only when false unless
        // recording is verbose.
        if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.Aggregator.OptionsHandler.NormalToCenterline)
          scriptBuilder.AppendLine(string.Format("options.NormalToCenterLine = {0}", initializer.Aggregator.OptionsHandler.NormalToCenterline));

        scriptBuilder.AppendLine(string.Format("result = Loft.CreateCenterLine(selection, {0}, options{1})",
          (initializer.Aggregator.Secondary == null || initializer.Aggregator.Secondary.Count == 0)
            ? "None"
            : "secondarySelection", newObjectNameParams));
      }


      return scriptBuilder.ToString();
    }
  }
}
