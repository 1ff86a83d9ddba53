/*
 * Generates STL script text in two shapes: an import script around STLFile.Import and an export
 * script around STLFile.Export, the latter also serving the mesh export command. Each reads the
 * current option objects, decides whether an options variable is needed at all, and writes one
 * assignment per option whose value differs from the literal it is compared with, or every one of
 * them when VerboseRecord is set. An optional selection is rendered first as a selection variable,
 * and the final call names only the variables that were written.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using OblaLio.Commands.AdditiveManufacturing;

    /// <summary>
    /// Script generator for MeshExportCommand.
    /// </summary>
    public class StlImprotExportScriptGenerator : ScriptGenerator<MeshExportCommandInitializer>
    {
        /// <summary>
        /// Builds an import script for fileName; a non-empty persisMapId adds a GetMaps("id")
        /// argument. useOptions is set from the same option values that the lines below test.
        /// Example: MergeFaces true, ImportType Body, no units and VerboseRecord off give options =
        /// STLImportOptions(), then options.MergeFaces = followed by the generated value, then
        /// STLFile.Import(r"name", options).
        /// </summary>
        public static string GenerateScript(string fileName, string persisMapId, ICollection<SelectionPoint> selection = null)
        {
            STLImportOptions options = STLImportOptions.GetCurrent();
            bool useOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                     options.MergeFaces
                   || options.ImportType != StlInputOptions.Body
                   || options.ImportStlUnits.HasValue;

            StringBuilder text = new StringBuilder();
            // selection
            if (selection != null)
            {
                // The selection points are cast to ISelectionPoint so
                // ScriptingHelper.GenerateSelection can render them. A null collection writes no
                // selection line, and the import call never refers to selection.
                text.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(selection.Cast<ISelectionPoint>().ToList())));
            }

            if (useOptions)
            {
                text.AppendLine("options = STLImportOptions()");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                       options.ImportType != StlInputOptions.Body)
            {
                text.AppendLine(String.Format("options.ImportType = {0}",
                                          ScriptingHelper.GenerateCodeForParameter(options.ImportType)));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                       options.ImportStlUnits != null)
            {
                // A null ImportStlUnits reaches this line only under VerboseRecord and is then
                // written as Python None instead of passing null to GenerateCodeForParameter.
                text.AppendLine(String.Format("options.ImportStlUnits = {0}",
                                          (options.ImportStlUnits != null ?
                                        ScriptingHelper.GenerateCodeForParameter(options.ImportStlUnits)
                                        : "None")));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                       options.MergeFaces)
            {
                text.AppendLine(String.Format("options.MergeFaces = {0}",
                                          ScriptingHelper.GenerateCodeForParameter(options.MergeFaces)));
            }

            // A null or empty persisMapId leaves out the GetMaps argument.
            if (String.IsNullOrEmpty(persisMapId))
            {
                text.AppendLine(String.Format("STLFile.Import(r\"{0}\"{1})", fileName,
                                              useOptions ? ", options" : string.Empty));
            }
            else
            {
                text.AppendLine(String.Format("STLFile.Import(r\"{0}\"{1}, GetMaps(\"{2}\"))", fileName,
                                              useOptions ? ", options" : string.Empty, persisMapId));
            }

            return text.ToString();
        }

        /// <summary>
        /// Builds an export script: a null fileName means no path argument, and a non-null
        /// selection both writes the selection line and adds selection to the call. Example: with
        /// all options at their compared values and VerboseRecord off, no options lines are
        /// written, and with fileName "a.stl" and no selection the call is
        /// STLFile.Export(r"a.stl").
        /// </summary>
        public static string GenerateScript(string fileName, ICollection<SelectionPoint> selection = null)
        {
            StringBuilder text = new StringBuilder();
            if (selection != null)
            {
                text.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(selection.Cast<ISelectionPoint>().ToList())));
            }

            // Options are read after the selection line is written, but their lines still come
            // before the final Export call that may pass them.
            var options = STLExportOptions.GetCurrent();

            // Every term here matches the condition of one option line below, so options is
            // created exactly when at least one such line is written, and it is passed only then.
            bool useOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                            options.ExportFormat != ExportFormatType.Binary ||
                            options.OutputOption != StlOutputOption.PerOccurrence
                            || options.UseSystemGraphics
                            || options.ResolutionType != StlResolutionType.Medium
                            || !Accuracy.EqualAngles(options.ResolutionAngle, 20)
                            || !Accuracy.EqualLengths(options.ResolutionDeviation, .00075)
                            || options.ResolutionAspectRatio != -3
                            || !Accuracy.EqualLengths(options.ResolutionMaxEdgeLength, 0)
                            || options.ExportStlUnits != null;

            if (useOptions)
            {
                text.AppendLine("options = STLExportOptions()");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                options.ExportFormat != ExportFormatType.Binary)
            {
                text.AppendLine(String.Format("options.ExportFormat = {0}",
                                          ScriptingHelper.GenerateCodeForParameter(options.ExportFormat)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                options.OutputOption != StlOutputOption.PerOccurrence)
            {
                text.AppendLine(String.Format("options.OutputOption = {0}",
                                          ScriptingHelper.GenerateCodeForParameter(options.OutputOption)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                options.UseSystemGraphics)
            {
                text.AppendLine(String.Format("options.UseSystemGraphics = {0}",
                                          ScriptingHelper.GenerateCodeForParameter(options.UseSystemGraphics)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                options.ResolutionType != StlResolutionType.Medium)
            {
                text.AppendLine(String.Format("options.ResolutionType = {0}",
                                          ScriptingHelper.GenerateCodeForParameter(options.ResolutionType)));
            }

            // Angles and lengths are compared through Accuracy.EqualAngles and EqualLengths rather
            // than exact equality, and written with GenerateCodeForAngle and GenerateCodeForLength
            // instead of GenerateCodeForParameter.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                !Accuracy.EqualAngles(options.ResolutionAngle, 20))
            {
                text.AppendLine(String.Format("options.ResolutionAngle = {0}",
                                          ScriptingHelper.GenerateCodeForAngle(options.ResolutionAngle)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                !Accuracy.EqualLengths(options.ResolutionDeviation, .00075))
            {
                text.AppendLine(String.Format("options.ResolutionDeviation = {0}",
                                          ScriptingHelper.GenerateCodeForLength(options.ResolutionDeviation)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                !Accuracy.EqualLengths(options.ResolutionMaxEdgeLength, 0))
            {
                text.AppendLine(String.Format("options.ResolutionMaxEdgeLength = {0}",
                                          ScriptingHelper.GenerateCodeForLength(options.ResolutionMaxEdgeLength)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                options.ResolutionAspectRatio != -3)
            {
                text.AppendLine(String.Format("options.ResolutionAspectRatio = {0}",
                                          ScriptingHelper.GenerateCodeForParameter(options.ResolutionAspectRatio)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                                options.ExportStlUnits != null)
            {
                // As on import, a null unit value appears only under VerboseRecord and is written
                // as None.
                text.AppendLine(String.Format("options.ExportStlUnits = {0}",
                                  (options.ExportStlUnits != null ?
                                        ScriptingHelper.GenerateCodeForParameter(options.ExportStlUnits)
                                        : "None")));
            }

            // Four call shapes follow from fileName and selection. An empty but non-null fileName
            // still writes r"", since only null is tested.
            if (selection == null)
            {
                if (fileName == null)
                {
                    // With neither path nor selection and useOptions false, the call is
                    // STLFile.Export() with empty parentheses.
                    text.AppendLine(string.Format("STLFile.Export({0})", useOptions ? "options" : string.Empty));
                }
                else
                {
                    text.AppendLine(string.Format("STLFile.Export(r\"{0}\"{1})", fileName, useOptions ? ", options" : string.Empty));
                }
            }
            else
            {
                if (fileName == null)
                {
                    text.AppendLine(string.Format("STLFile.Export(selection{0})", useOptions ? ", options" : string.Empty));
                }
                else
                {
                    text.AppendLine(string.Format("STLFile.Export(r\"{0}\", selection{1})", fileName,
                                                  useOptions ? ", options" : string.Empty));
                }
            }

            return text.ToString();
        }
        /// <summary>
        /// Generate the script for the supplied initializer.
        /// </summary>
        /// <param name="initializer">The command intializer.</param>
        /// <returns>The script.</returns>
        public override string GenerateScript(MeshExportCommandInitializer initializer)
        {
            // The initializer's Meshes collection is passed as the selection, so a null Meshes
            // gives an Export call without a selection line or argument.
            return GenerateScript(initializer.FileName, initializer.Meshes);
        }
    }
}
