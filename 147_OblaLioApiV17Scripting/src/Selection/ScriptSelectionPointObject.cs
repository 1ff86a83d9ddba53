/*
 * Holds a scripted selection either as a fixed selection string or as smart-variable points, and
 * turns it into script text on demand. GenerateSelection dispatches on Type. Null switches to
 * EvaluationFunction and runs again. Active and Link overwrite the stored string and drop the
 * points. EvaluationFunction either returns the stored string or rebuilds it from the points.
 * UpdateSmartVariables rewrites names inside the stored string. Order matters: a non-preview
 * Active or Link call discards the points, so every later call returns only the string.
 */
namespace OblaLio.Api.V17.Scripting.Selection {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Modeler = OblaLio.Api.V17.Modeler;
  using OblaLio.Api;
  using OblaLio.Api.V17;
  using OblaLio.Api.V17.Scripting;
  using OblaLio.Api.V17.Scripting.Internal;
  using OblaLio.Api.V17.Scripting.Internal.Selection;


  /// <summary>Selection object that handles mesh selections.</summary>
  public class ScriptSelectionPointObject : OblaLio.Api.Scripting.IScriptSelectionObject, OblaLio.Api.Scripting.IReplaySelectionObject {
    /// <summary>Creates a mesh selection object.</summary>
    /// <param name="selection">The mesh selection point string.</param>
    public ScriptSelectionPointObject(string selection) {
      this.Selection = selection;
      // A string-based object starts with Variables null, so generation returns the string as
      // given, adding a closing parenthesis if one is missing.
      this.Type = OblaLio.Api.Scripting.ScriptSelectionType.EvaluationFunction;
    }
    /// <summary>
    /// Each pair links a smart variable to its nullable coordinate values; set to null once a
    /// non-preview Active or Link generation runs.
    /// </summary>
    private System.Collections.Generic.ICollection<System.Tuple<OblaLio.IOccurrenceSmartVariable, double?[]>> _variablePoints;
    private string _end;
    /// <summary>Creates a mesh point selection object.</summary>
    /// <param name="variablePoints">A collection of points with smart variables.</param>
    public ScriptSelectionPointObject(System.Collections.Generic.ICollection<System.Tuple<OblaLio.IOccurrenceSmartVariable, double?[]>> variablePoints, string end= null) {
      // Starts empty rather than null, so UpdateSmartVariables does not skip this object before
      // the first generation.
      this.Selection = string.Empty;
      // A non-null Variables list is what sends EvaluationFunction down the rebuild-from-points
      // path.
      this.Variables = variablePoints.Select(p=>p.Item1).ToList();
      this._variablePoints = variablePoints;
      this._end = end;
    }
    /// <summary>Type of selection: item or windows.</summary>
    public OblaLio.Api.Scripting.ScriptSelectionType Type {get; set;}
    /// <summary>The selection object as a string.</summary>
    public string Selection {get; private set;}
    /// <summary>The smart variables which change the selection values.</summary>
    public System.Collections.Generic.ICollection<OblaLio.IOccurrenceSmartVariable> Variables {get; private set;}
    /// <summary>Return the selection as a script function.</summary>
    /// <param name="preview">Whether this function is called from UI.</param>
    /// <returns>The selection as a function.</returns>
    public string GenerateSelection(bool preview = false) {
      switch (this.Type) {
        case OblaLio.Api.Scripting.ScriptSelectionType.Null :
          this.Type = OblaLio.Api.Scripting.ScriptSelectionType.EvaluationFunction;
          // This recurses only once, because Type is now EvaluationFunction.
          return this.GenerateSelection(preview);
        case OblaLio.Api.Scripting.ScriptSelectionType.Empty :
          return "Selection.Empty()";
        case OblaLio.Api.Scripting.ScriptSelectionType.Active :
          // Preview returns the text without touching state, so a UI preview keeps the points.
          if (preview) {
            return "Selection.GetActive()";
          }
          this.Selection = "Selection.GetActive()";
          this._variablePoints = null;
          this.Variables = null;
          return this.Selection;
        case OblaLio.Api.Scripting.ScriptSelectionType.Link :
          if (preview) {
            return string.Empty;
          }
          // Type becomes EvaluationFunction, so later calls reuse this recorded string instead of
          // asking the record manager again.
          this.Selection = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionObject();
          this.Type = OblaLio.Api.Scripting.ScriptSelectionType.EvaluationFunction;
          this._variablePoints = null;
          this.Variables = null;
          return this.Selection;
        case OblaLio.Api.Scripting.ScriptSelectionType.EvaluationFunction :
          // With no variables only the string is used: "Selection.Create(x" becomes
          // "Selection.Create(x)". Trim affects only the check, not the returned text.
          if (this.Variables == null) {
            if (this.Selection.Trim().EndsWith(")")) {
              return this.Selection;
            }
            else {
              return this.Selection + ")";
            }
          }
          // Each smart variable is mapped to the script variable the object manager fetches or
          // creates, and keeps its coordinates. The result is stored in Selection, but every call
          // rebuilds it from the points.
          var variablePoints = new List<System.Tuple<OblaLio.IScriptSmartVariable, double?[]>>();
          foreach (var pair in this._variablePoints) {
            var scriptVariable = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(pair.Item1);
            variablePoints.Add(new System.Tuple<OblaLio.IScriptSmartVariable, double?[]>(scriptVariable, pair.Item2));
          }
          return this.Selection = ScriptingHelper.GenerateSelectionPoint(variablePoints);
        default :
          // Any Type value not handled above is rejected.
          throw new System.ArgumentOutOfRangeException();
      }
    }
    /// <summary>
    /// Renames are applied one after another, each to the output of the previous one, in dictionary
    /// enumeration order.
    /// </summary>
    public void UpdateSmartVariables(Dictionary<System.String, System.String> nameChanges) {
      if (this.Selection == null) {
        return;
      }
      foreach (System.Collections.Generic.KeyValuePair<System.String, System.String> nameChange in nameChanges) {
        this.Selection = ScriptSelectionObject.RenameScriptObject(nameChange.Key, nameChange.Value, this.Selection);
      }
    }
    public System.Collections.Generic.ICollection<OblaLio.IEvaluation> Value { get; set;}
    public void UpdateValue() {
    }
  }
}
