/*
 * Turns an open-document command into script text and hosts RecordWorkBenchSettings, the helper
 * that the open, insert and feature-track-start generators use to write import options.
 * GenerateScript mirrors the insert generator: it picks a literal or a files list for the paths,
 * then writes DocumentOpen.Execute. The options come from the command data's workbench settings, a
 * new ImportOptions.Create(), or a named script object, and GetMaps("id") is added when command
 * data exists. RecordWorkBenchSettings compares each setting with a default-constructed
 * WorkbenchSettings and writes an assignment only for values that differ, unless the
 * ScriptRecordManager's VerboseRecord flag forces every checked line.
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
    using OblaLio.UserInterface;

    /// <summary>
    /// Script generator for ScriptOpenCommand.
    /// </summary>
    public class OpenScriptGenerator : ScriptGenerator<ScriptOpenCommandInitializer>
    {
        /// <summary>
        /// Returns Python-style lines that create importOptions = WorkbenchSettings() and then
        /// assign selected properties. The first line is always present, so callers can pass
        /// importOptions even when nothing differs from the defaults. Example: with VerboseRecord
        /// off and only Parameters changed, the result is the constructor line plus
        /// importOptions.Parameters = followed by the code that GenerateCodeForParameter gives for
        /// that value.
        /// </summary>
        internal static string RecordWorkBenchSettings(OblaLio.WorkbenchSettings s)
        {
            StringBuilder receiver = new StringBuilder();

            // Every value written below comes from this object returned by
            // WorkbenchSettingsHelper.GetInternal, not from s directly.
            var importOptionsSettings = WorkbenchSettingsHelper.GetInternal(s);
            receiver.AppendLine("importOptions = WorkbenchSettings()");
            // A fresh default instance is built on every call, so the comparison baseline follows
            // whatever the WorkbenchSettings constructor sets.
            var def = new Commands.CommandOptions.WorkbenchSettings();
            // SolidBodies is nested under this check. It is written only when
            // AlwaysUseSpatialReader differs from the default (or VerboseRecord is set) and
            // SolidBodies itself also differs (or VerboseRecord is set). No line here assigns
            // AlwaysUseSpatialReader.
            if (def.AlwaysUseSpatialReader != importOptionsSettings.AlwaysUseSpatialReader ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                if (def.SolidBodies != importOptionsSettings.SolidBodies ||
                    Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                {
                    receiver.AppendLine("importOptions.SolidBodies = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.SolidBodies));
                }
            }

            // The remaining checks are independent and run in a fixed order, so the produced
            // script lists changed properties in this sequence, from SurfaceBodies to
            // MixedImportResolution.
            if (def.SurfaceBodies != importOptionsSettings.SurfaceBodies ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.SurfaceBodies = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.SurfaceBodies));
            }
            if (def.LineBodies != importOptionsSettings.LineBodies ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.LineBodies = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.LineBodies));
            }
            if (def.Parameters != importOptionsSettings.Parameters ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.Parameters = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.Parameters));
            }
            // Each key property is tested separately from its flag, so a changed key is written
            // even when the matching flag, such as Parameters, keeps its default.
            if (def.ParameterKey != importOptionsSettings.ParameterKey ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.ParameterKey = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.ParameterKey));
            }
            if (def.NamedSelections != importOptionsSettings.NamedSelections ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.NamedSelections = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.NamedSelections));
            }
            if (def.NamedSelectionsKey != importOptionsSettings.NamedSelectionsKey ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.NamedSelectionsKey = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.NamedSelectionsKey));
            }
            if (def.Attributes != importOptionsSettings.Attributes ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.Attributes = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.Attributes));
            }
            if (def.AttributeKey != importOptionsSettings.AttributeKey ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.AttributeKey = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.AttributeKey));
            }
            if (def.MaterialProperties != importOptionsSettings.MaterialProperties ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.MaterialProperties = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.MaterialProperties));
            }
            if (def.AnalysisType != importOptionsSettings.AnalysisType ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.AnalysisType = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.AnalysisType));
            }
            if (def.UseAssociativity != importOptionsSettings.UseAssociativity ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.UseAssociativity = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.UseAssociativity));
            }
            if (def.CoordinateSystems != importOptionsSettings.CoordinateSystems ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.CoordinateSystems = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.CoordinateSystems));
            }
            if (def.CoordinateSystemKey != importOptionsSettings.CoordinateSystemKey ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.CoordinateSystemKey = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.CoordinateSystemKey));
            }
            if (def.WorkPoints != importOptionsSettings.WorkPoints ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.WorkPoints = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.WorkPoints));
            }
            if (def.ImportUsingInstances != importOptionsSettings.ImportUsingInstances ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.ImportUsingInstances = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.ImportUsingInstances));
            }
            if (def.SmartCadUpdate != importOptionsSettings.SmartCadUpdate ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.SmartCadUpdate = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.SmartCadUpdate));
            }
            if (def.MixedImportResolution != importOptionsSettings.MixedImportResolution ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                receiver.AppendLine("importOptions.MixedImportResolution = " + Internal.ScriptingHelper.GenerateCodeForParameter(importOptionsSettings.MixedImportResolution));
            }

            // The text ends with a newline after the last assignment, so callers that AppendLine
            // it add a further line break before their Execute call.
            return receiver.ToString();
        }

        /// <summary>
        /// Generate the script for the supplied initializer.
        /// </summary>
        /// <param name="initializer">The command intializer.</param>
        /// <returns>The script.</returns>
        public override string GenerateScript(ScriptOpenCommandInitializer initializer)
        {
            // persistMap supplies the FilePersistenceId for GetMaps. The same call's result,
            // tested with as, gives settings, which is null when the data does not implement
            // IHasWorkbenchSettings.
            ICommandBinaryData persistMap = initializer.GetCommandBinaryData();

            IHasWorkbenchSettings settings = initializer.GetCommandBinaryData() as IHasWorkbenchSettings;

            StringBuilder sb = new StringBuilder();

            var fileSettings = OblaLio.Commands.ScriptObject.ObjectFactory.Instance.CreateFileSettings(OblaLio.UserSettings.Default.FileSettings);
            // The script object is obtained before the empty-list check; when it is non-null, its
            // Name becomes the options argument of DocumentOpen.Execute.
            var scriptobject = Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptObject(fileSettings);

            // An empty FileNames list produces null rather than a script.
            if (initializer.FileNames.Count == 0)
                return null;

            string filenamevalue;
            // One path is emitted inline, for example DocumentOpen.Execute(r"m.x", importOptions);
            // two or more are gathered into a files list first.
            if (initializer.FileNames.Count == 1)
            {
                filenamevalue = String.Format("r\"{0}\"", initializer.FileNames.FirstOrDefault());
            }
            else
            {
                filenamevalue = "files";
                sb.AppendLine("files = List[String]()");
                foreach (string file in initializer.FileNames)
                    sb.AppendLine(String.Format("files.Add(r\"{0}\")", file));
            }


            // This branch returns early, so a script object name is never used when workbench
            // settings are present. The settings lines define importOptions before the Execute
            // line reads it.
            if (settings?.Settings != null)
            {
                sb.AppendLine(RecordWorkBenchSettings(settings?.Settings));
                sb.AppendFormat("DocumentOpen.Execute({0}, importOptions, GetMaps(\"{1}\"))", filenamevalue, persistMap.FilePersistenceId);
                return sb.ToString();
            }
            if (scriptobject == null)
            {
                // Without a script object the script creates default options itself, so the
                // Execute line always has an options argument in this branch.
                sb.AppendLine("importOptions = ImportOptions.Create()");
                if (persistMap != null)
                    sb.AppendFormat("DocumentOpen.Execute({0}, importOptions, GetMaps(\"{1}\"))", filenamevalue, persistMap.FilePersistenceId);
                else
                    sb.AppendFormat("DocumentOpen.Execute({0}, importOptions)", filenamevalue);
            }
            else
            {
                if (persistMap != null)
                    sb.AppendFormat("DocumentOpen.Execute({0}, {1}, GetMaps(\"{2}\"))", filenamevalue, scriptobject.Name, persistMap.FilePersistenceId);
                else
                    sb.AppendFormat("DocumentOpen.Execute({0}, {1})", filenamevalue, scriptobject.Name);
            }
            return sb.ToString();
        }
    }
}
