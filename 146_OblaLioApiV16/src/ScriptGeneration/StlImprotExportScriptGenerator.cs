/*
 * Writes STL import and export script text from the current import or export options. An options
 * object and its property lines appear only when some option differs from its default or the
 * session records verbosely. Each static method first decides, with one combined test, whether any
 * option line will appear, and adds the options argument to the call only then. The instance
 * override records a mesh export by passing the initializer's file name and meshes to the export
 * method.
 */
using System.Text;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using Session = OblaLio.UserInterface.Session;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
using internalAPI = OblaLio.Api.V16.Scripting.Internal;
using Accuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using ImportType = OblaLio.Api.V16.Scripting.Commands.CommandOptions.StlInputOptions;
    using STLExportFormat = OblaLio.Api.V16.Scripting.Commands.CommandOptions.ExportFormatType;
    using StlOutputOption = OblaLio.Api.V16.Scripting.Commands.CommandOptions.StlOutputOption;
    using StlResolutionType = OblaLio.Api.V16.Scripting.Commands.CommandOptions.StlResolutionType;

    /// <summary>
    /// Class that takes a STLImportOptions object and generates a Script string
    /// based off of its properties, and any declared selection
    /// </summary>
    public class StlImprotExportScriptGenerator : ScriptGenerator<OblaLio.Commands.AdditiveManufacturing.MeshExportCommandInitializer>
    {
        /// <summary>
        /// Generates an import script line from the options object
        /// </summary>
        public static string GenerateScript(string fileName, string persisMapId, ICollection<SelectionPoint> selection = null)
        {
            var options = STLImportOptions.GetCurrent();
            // Import defaults are ImportType Body, MergeFaces false and no units; any departure,
            // or verbose recording, turns anyoptions on.
            bool anyoptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.MergeFaces || options.ImportType != ImportType.Body || options.ImportStlUnits.HasValue;
            StringBuilder sb = new StringBuilder();
            // The selection points are cast to ISelectionPoint so the helper can turn them into a
            // selection variable. A null selection writes no such line, and the import call itself
            // does not use the variable.
            if (selection != null)
                sb.AppendLine(string.Format("selection = {0}", internalAPI.ScriptingHelper.GenerateSelection(selection.Cast<ISelectionPoint>().ToList())));
            if(anyoptions)
                sb.AppendLine("options = STLImportOptions()");
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.ImportType != ImportType.Body)
                sb.AppendLine(string.Format("options.ImportType = {0}", internalAPI.ScriptingHelper.GenerateCodeForParameter(options.ImportType)));
            // In verbose mode, units with no value are written as None so every option is still
            // listed.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.ImportStlUnits.HasValue)
                sb.AppendLine(string.Format("options.ImportStlUnits = {0}", options.ImportStlUnits.HasValue ?
                    internalAPI.ScriptingHelper.GenerateCodeForParameter(options.ImportStlUnits) : "None"));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.MergeFaces)
                sb.AppendLine(string.Format("options.MergeFaces = {0}", internalAPI.ScriptingHelper.GenerateCodeForParameter(options.MergeFaces)));
            // The file name goes into a raw string literal, so its backslashes stay as they are. A
            // non-empty persistence map id adds a GetMaps argument after the options.
            if (string.IsNullOrEmpty(persisMapId))
            {
                sb.AppendLine(string.Format("STLFile.Import(r\"{0}\"{1})", fileName, anyoptions ? ", options" : string.Empty));
            }
            else
            {
                sb.AppendLine(string.Format("STLFile.Import(r\"{0}\"{1}, GetMaps(\"{2}\"))", fileName, anyoptions ? ", options" : string.Empty, persisMapId));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Generates an export script line from the options object
        /// </summary>
        public static string GenerateScript(string fileName, ICollection<SelectionPoint> selection = null)
        {
            StringBuilder sb = new StringBuilder();
            if (selection != null)
                sb.AppendLine(string.Format("selection = {0}",
                    internalAPI.ScriptingHelper.GenerateSelection(selection.Cast<ISelectionPoint>().ToList())));
            var options = STLExportOptions.GetCurrent();
            // Export defaults are Binary format, the whole assembly, no system graphics, Medium
            // resolution, an angle of 20, a deviation of 0.00075, an aspect ratio of -3 and a
            // maximum edge length of 0. Angles and lengths are compared within the Accuracy
            // tolerance rather than exactly.
            bool anyoptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                        options.ExportFormat != STLExportFormat.Binary ||
                        options.OutputOption != StlOutputOption.ExportWholeAssembly ||
                        options.UseSystemGraphics ||
                        options.ResolutionType != StlResolutionType.Medium ||
                        !Accuracy.EqualAngles(options.ResolutionAngle, 20) ||
                        !Accuracy.EqualLengths(options.ResolutionDeviation, 0.00075) ||
                        options.ResolutionAspectRatio != -3 ||
                        !Accuracy.EqualLengths(options.ResolutionMaxEdgeLength, 0);
            if (anyoptions)
                sb.AppendLine("options = STLExportOptions()");
            // Each property line uses the same test as its term in anyoptions, so the options
            // object is created whenever any of these lines is written.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.ExportFormat != STLExportFormat.Binary)
                sb.AppendLine(string.Format("options.ExportFormat = {0}", internalAPI.ScriptingHelper.GenerateCodeForParameter(options.ExportFormat)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.OutputOption != StlOutputOption.ExportWholeAssembly)
                sb.AppendLine(string.Format("options.OutputOption = {0}", internalAPI.ScriptingHelper.GenerateCodeForParameter(options.OutputOption)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.UseSystemGraphics)
                sb.AppendLine(string.Format("options.UseSystemGraphics = {0}", internalAPI.ScriptingHelper.GenerateCodeForParameter(options.UseSystemGraphics)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.ResolutionType != StlResolutionType.Medium)
                sb.AppendLine(string.Format("options.ResolutionType = {0}", internalAPI.ScriptingHelper.GenerateCodeForParameter(options.ResolutionType)));
            // Angles and lengths go through the angle and length helpers instead of the general
            // parameter one.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualAngles(options.ResolutionAngle, 20))
                sb.AppendLine(string.Format("options.ResolutionAngle = {0}", internalAPI.ScriptingHelper.GenerateCodeForAngle(options.ResolutionAngle)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(options.ResolutionDeviation, 0.00075))
                sb.AppendLine(string.Format("options.ResolutionDeviation = {0}", internalAPI.ScriptingHelper.GenerateCodeForLength(options.ResolutionDeviation)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualLengths(options.ResolutionMaxEdgeLength, 0))
                sb.AppendLine(string.Format("options.ResolutionMaxEdgeLength = {0}", internalAPI.ScriptingHelper.GenerateCodeForLength(options.ResolutionMaxEdgeLength)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.ResolutionAspectRatio != -3)
                sb.AppendLine(string.Format("options.ResolutionAspectRatio = {0}", internalAPI.ScriptingHelper.GenerateCodeForParameter(options.ResolutionAspectRatio)));

            // Four call shapes follow from whether a file name and a selection were given. For
            // example, with neither and all defaults the line is STLFile.Export(), and with both
            // plus options it is STLFile.Export(r"path", selection, options).
            if (selection == null)
            {
                if (fileName == null)
                    sb.AppendLine(string.Format("STLFile.Export({0})", anyoptions ? "options" : string.Empty));
                else
                    sb.AppendLine(string.Format("STLFile.Export(r\"{0}\"{1})", fileName, anyoptions ? ", options" : string.Empty));
            }
            else
            {
                if (fileName == null)
                    sb.AppendLine(string.Format("STLFile.Export(selection{0})", anyoptions ? ", options" : string.Empty));
                else
                    sb.AppendLine(string.Format("STLFile.Export(r\"{0}\", selection{1})", fileName, anyoptions ? ", options" : string.Empty));
            }
            
            return sb.ToString();
        }

        /// <summary>
        /// The initializer's meshes become the selection, so a mesh export always goes through the
        /// export overload and writes a selection line unless Meshes is null.
        /// </summary>
        public override string GenerateScript(OblaLio.Commands.AdditiveManufacturing.MeshExportCommandInitializer initializer)
        {
            return GenerateScript(initializer.FileName, initializer.Meshes);
        }
    }
}
