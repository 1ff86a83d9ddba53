/*
 * Records a Fix All Small Faces run as script text. GeneratePreScript turns each entry of the
 * initializer's Points into one selection expression and keeps the results in _points.
 * GenerateScript returns null unless a scripting context exists with recording enabled. Otherwise
 * it writes an options block when one is needed, followed by one of three call shapes. Because
 * GenerateScript reads _points, GeneratePreScript must run first for the same command.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixAllSmallFacesScriptGenerator : ScriptGenerator<FixAllSmallFacesCommandInitializer>
    {
        /// <summary>
        /// Holds one selection expression per entry of Points. It is null until GeneratePreScript
        /// runs, and GenerateScript treats null the same as an empty list.
        /// </summary>
        private ICollection<string> _points;

        public override void GeneratePreScript(FixAllSmallFacesCommandInitializer initializer)
        {
            _points = initializer.Points.Select(p =>
                    ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList(), null, true, false)
                ).ToList();
        }

        public override string GenerateScript(FixAllSmallFacesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder scriptString = new StringBuilder();
            StringBuilder optionString = new StringBuilder();
            bool optionUsed;

            // An option line is written when the value is null (written as None), when it differs
            // from the command default, or when verbose recording is on. For example, with Area at
            // the default, Width differing and verbose off, only the Width line is written.
            if (initializer.Area == null || !Accuracy.EqualAreas(initializer.Area.Value, FixSmallFacesCommand.DefaultMaxArea) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionString.AppendLine(string.Format("options.Area = {0}", (initializer.Area == null) ? "None" : ScriptingHelper.GenerateCodeForLength2(initializer.Area.Value)));
            if (initializer.Width == null || !Accuracy.EqualLengths(initializer.Width.Value, FixSmallFacesCommand.DefaultMaxWidth) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionString.AppendLine(string.Format("options.Width = {0}", (initializer.Width == null) ? "None" : ScriptingHelper.GenerateCodeForLength(initializer.Width.Value)));

            optionUsed = false;
            // The options object is created and passed on only when at least one option line was
            // produced.
            if (!string.IsNullOrEmpty(optionString.ToString()))
            {
                scriptString.AppendLine("options = FixSmallFacesOptions()");
                scriptString.Append(optionString);
                optionUsed = true;
            }

            // The branch order picks the call. Areas not taken from the selection become
            // exclusions on the found problem set, and areas taken from the selection are passed
            // as a group to FixGroup. When _points is null or empty, FindAndFix runs whatever
            // FromSelection says.
            if (!initializer.FromSelection && _points != null && _points.Count > 0)
            {
                scriptString.AppendLine(string.Format(@"command = FixSmallFaces({0})", !optionUsed ? string.Empty : @"options"));
                scriptString.AppendLine(@"problemAreas = command.FindProblemAreas()");
                foreach (string point in _points)
                    scriptString.AppendLine(string.Format(@"command.ExcludeProblemArea({0})", point));
                scriptString.AppendLine(string.Format(@"result = command.Fix()"));
                return scriptString.ToString();
            }

            if (initializer.FromSelection && _points != null && _points.Count > 0)
            {
                scriptString.AppendLine(@"group = List[ISelection]()");
                foreach (string point in _points)
                    scriptString.AppendLine(string.Format(@"group.Add({0})", point));

                scriptString.AppendLine(optionUsed ? string.Format(@"result = FixSmallFaces.FixGroup(group, options)") : string.Format(@"result = FixSmallFaces.FixGroup(group)"));
                return scriptString.ToString();
            }

            scriptString.AppendLine(string.Format(@"result = FixSmallFaces.FindAndFix({0})", !optionUsed ? string.Empty : @"options"));
            return scriptString.ToString();
        }
    }
}
