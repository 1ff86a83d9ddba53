/*
 * Builds recorded-script text for Combine operations; each method returns a multi-line string that
 * starts with a "# Combine" header, assigns selections to script variables and ends with a "result
 * = Combine..." call. Merge and the two intersect variants return null unless the current session
 * has a scripting context with recording enabled, while RemoveRegions has no such check. The solid
 * and curve intersect methods each build an options block of script lines and hand it to the
 * shared private intersect builder, which places it between the selection lines and the final
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class CombineScriptGenerator
    {
        /// <summary>
        /// When tools is empty the tools line is left out and Merge is called with targets alone;
        /// tools must be non-null because Any() is called on it.
        /// </summary>
        public static string GenerateForMerge(
            ICollection<INominalBody> targets,
            ICollection<IEvaluation> tools)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            string command = "# Combine\n";

            command += string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(targets));

            if (tools.Any())
            {
                command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(tools));

                command += string.Format("result = Combine.Merge(targets, tools)\n");
            }
            else
            {
                command += string.Format("result = Combine.Merge(targets)\n");
            }

            return command;
        }

        public static string GenerateForMakeSolidsIntersect(
            ICollection<INominalBody> targets,
            ICollection<IEvaluation> tools,
            bool keepCutter,
            bool makeAllRegions,
            bool extendIntersections)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            // Options starts as null, and appending a string to null in C# yields that string, so
            // the first line becomes the whole text. Only non-default flags are written:
            // MakeAllRegions appears only when true and KeepCutter only when false, so
            // makeAllRegions false with keepCutter true gives just the constructor line.
            string options = null;
            options += "options = MakeSolidsOptions()\n";
            if (makeAllRegions)
                options += string.Format("options.MakeAllRegions = {0}\n", ScriptingHelper.GenerateCodeForParameter(true));
            if (keepCutter == false)
                options += string.Format("options.KeepCutter = {0}\n", ScriptingHelper.GenerateCodeForParameter(false));

            return GenerateForIntersect(targets, tools, options);
        }

        public static string GenerateForMakeCurvesIntersect(
            ICollection<INominalBody> targets,
            ICollection<IEvaluation> tools,
            bool imprintEdges,
            bool extendIntersections)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            string options = null;
            // Only a true imprintEdges adds a line; otherwise the options object keeps its
            // defaults.
            options += "options = MakeCurvesOptions()\n";
            if (imprintEdges)
                options += string.Format("options.ImprintAsEdges = {0}\n", ScriptingHelper.GenerateCodeForParameter(true));

            return GenerateForIntersect(targets, tools, options);
        }

        /// <summary>
        /// Both selection lines are always written, even for empty tools, and the options text is
        /// inserted verbatim, so it must end with a newline and define the variable options that
        /// the final call uses.
        /// </summary>
        private static string GenerateForIntersect(
            ICollection<INominalBody> targets,
            ICollection<IEvaluation> tools,
            string options)
        {
            string command = "# Combine\n";

            command += string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(targets));
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(tools));

            command += options;

            command += string.Format("result = Combine.Intersect(targets, tools, options)\n");

            return command;
        }

        /// <summary>
        /// The selection is formatted inline as the call's argument instead of being assigned to a
        /// variable first.
        /// </summary>
        public static string GenerateForRemoveRegions(
            ICollection<IEvaluation> evalsToRemove)
        {
            string command = "# Combine\n";

            command += string.Format("result = Combine.RemoveRegions({0})\n", ScriptingHelper.GenerateSelection(evalsToRemove));

            return command;
        }
    }
}
