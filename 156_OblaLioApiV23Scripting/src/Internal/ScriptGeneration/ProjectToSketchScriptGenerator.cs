/*
 * Builds the whole project-to-sketch script in GenerateScript alone, with no pre-script step. It
 * assigns the selection and the current sketch plane, optionally assigns curves to remove, and
 * then writes an options object and its properties. Each property is written only when verbose
 * recording is on or its value differs from the default. The final ProjectToSketch.Create call
 * passes options only when the options object was written.
 */
using System;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Geometry;
using OblaLio.Api.V23.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  using EdgeCategoryToProject = OblaLio.Api.V23.Scripting.Commands.CommandOptions.EdgeCategoryToProject;
  public class ProjectToSketchScriptGenerator : ScriptGenerator<ProjectToSketchCommandInitializer>
  {
    public override String GenerateScript(ProjectToSketchCommandInitializer initializer)
    {
      StringBuilder scriptBuilder = new StringBuilder();

      OblaLio.Commands.ProjectToSketchOptions toSketchOptions = initializer.Options as OblaLio.Commands.ProjectToSketchOptions;
      // Returns null instead of a script when Options is not the core ProjectToSketchOptions type,
      // and also when Options is null, since the as cast then gives null.
      if(toSketchOptions == null) return null;

      scriptBuilder.AppendLine(String.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Selection)));
      // The plane comes from ViewHelper's current sketch plane at the moment the script is
      // generated, not from the initializer.
      scriptBuilder.AppendLine(String.Format("plane = {0}",
                               ScriptingHelper.GenerateCodeForParameter(
                               OblaLio.Api.V23.Geometry.Plane.Unwrap("plane",ViewHelper.GetSketchPlane()))));

      bool hasCurvesToRemove = false;
      // A null list and an empty list both count as no curves to remove.
      if (initializer.CurvesToRemove != null && initializer.CurvesToRemove.Count > 0)
      {
        hasCurvesToRemove = true;
        scriptBuilder.AppendLine(String.Format("curvesToRemove = {0}", ScriptingHelper.GenerateSelection(initializer.CurvesToRemove)));
      }

      Boolean usedOption = false;
      // Converted to the scripting enum so it can be compared with its default,
      // AllEdgesExceptExcluded, and written as script code.
      EdgeCategoryToProject projectThisEdgeCategory = EdgeCategoryToProjectHelper.GetExternalEdgeCategoryToProjectType(toSketchOptions.EdgeCategory);
      // This condition is the union of the four property conditions below, so the options object
      // is always created before any property line uses it, and usedOption is true exactly when at
      // least one property is written.
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
         toSketchOptions.OutlineOnly || toSketchOptions.SkipEdgesThatProjectAsPoints ||
        projectThisEdgeCategory != EdgeCategoryToProject.AllEdgesExceptExcluded || hasCurvesToRemove)
      {
        scriptBuilder.AppendLine("options = ProjectToSketchOptions()");
        usedOption = true;
      }

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || toSketchOptions.OutlineOnly)
      {
        scriptBuilder.AppendLine(String.Format("options.OutlineOnly = {0}",ScriptingHelper.GenerateCodeForParameter((Boolean)toSketchOptions.OutlineOnly)));
      }
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || toSketchOptions.SkipEdgesThatProjectAsPoints)
      {
        scriptBuilder.AppendLine(String.Format("options.SkipEdgesThatProjectAsPoints = {0}", ScriptingHelper.GenerateCodeForParameter((Boolean)toSketchOptions.SkipEdgesThatProjectAsPoints)));
      }
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || projectThisEdgeCategory != EdgeCategoryToProject.AllEdgesExceptExcluded)
      {
        scriptBuilder.AppendLine(String.Format("options.EdgeCategoryToProject = {0}", ScriptingHelper.GenerateCodeForParameter((EdgeCategoryToProject)projectThisEdgeCategory)));
      }
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || hasCurvesToRemove)
      {
        // With verbose recording on and no curves to remove, the property is written as None.
        scriptBuilder.AppendLine(String.Format("options.CurvesToRemove = {0}", (hasCurvesToRemove) ? "curvesToRemove" : "None"));
      }

      // Example: not verbose, all options at their defaults and no curves to remove gives "result
      // = ProjectToSketch.Create(selection, plane)" with no options lines.
      scriptBuilder.AppendLine(String.Format("result = ProjectToSketch.Create(selection, plane{0})", (usedOption) ? ", options" : String.Empty));
      return scriptBuilder.ToString();
    }
  }
}
