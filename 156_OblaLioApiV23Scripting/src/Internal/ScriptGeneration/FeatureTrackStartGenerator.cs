/*
 * Builds the replay script that loads a starting file through ReplayInputHelper.LoadInitialFile.
 * It picks one of three call shapes from what the initializer's MelmedexIdToObjectId holds. When
 * that object also carries workbench settings, the shared
 * OpenScriptGenerator.RecordWorkBenchSettings text comes first so the call can pass importOptions;
 * otherwise the call passes only GetMaps or nothing extra.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.UserInterface;

    /// <summary>
    /// Script generator for FeatureTrackStartCommand.
    /// </summary>
    public class FeatureTrackStartGenerator : ScriptGenerator<FeatureTrackStartCommandInitializer>
    {
        /// <summary>
        /// Generate the script for the supplied initializer.
        /// </summary>
        /// <param name="initializer">The command intializer.</param>
        /// <returns>The script.</returns>
        public override string GenerateScript(FeatureTrackStartCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // The path is wrapped as a Python-style raw string literal, r"...", so backslashes in
            // Windows paths stay literal.
            var fileValue = "r\"" + initializer.FileName + "\"";

            // The as cast gives null when the map object does not implement IHasWorkbenchSettings,
            // which sends control past the settings branch.
            IHasWorkbenchSettings settings = initializer.MelmedexIdToObjectId as IHasWorkbenchSettings;

            if (initializer.MelmedexIdToObjectId != null)
            {
                // The map is registered with the session's ScriptCommandDataManager before any
                // text is built, so the GetMaps("id") call written below can refer to it by
                // FilePersistenceId.
                Session.ScriptCommandDataManager.AddToMap(initializer.MelmedexIdToObjectId, false);
            }

            if (settings?.Settings != null)
            {
                // The settings lines define importOptions, so they must come before the
                // LoadInitialFile call that names it.
                sb.AppendLine(OpenScriptGenerator.RecordWorkBenchSettings(settings?.Settings));
                sb.AppendFormat("ReplayInputHelper.LoadInitialFile({0}, importOptions, GetMaps(\"{1}\"))", fileValue, initializer.MelmedexIdToObjectId.FilePersistenceId);
                return sb.ToString();
            }
            if (initializer.MelmedexIdToObjectId != null)
            {
                sb.AppendFormat("ReplayInputHelper.LoadInitialFile({0}, GetMaps(\"{1}\"))", fileValue, initializer.MelmedexIdToObjectId.FilePersistenceId);
            }
            else
            {
                sb.AppendFormat("ReplayInputHelper.LoadInitialFile({0})", fileValue);
            }
            return sb.ToString();
        }
    }
}
