/*
 * Records a fix-small-faces command as script text. GeneratePreScript stores one selection
 * expression per point group in _points, which GenerateScript then reads, so the pre-script call
 * must come first. Area and width limits go into an options object only when needed. Depending on
 * FromSelection and whether any groups exist, the script excludes recorded problem areas, fixes a
 * recorded group, or finds and fixes all small faces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixAllSmallFacesScriptGenerator : ScriptGenerator<FixAllSmallFacesCommandInitializer>
    {
        /// <summary>
        /// Holds the selection expressions built in GeneratePreScript, one per entry of
        /// initializer.Points.
        /// </summary>
        ICollection<string> _points;

        public override void GeneratePreScript(FixAllSmallFacesCommandInitializer initializer)
        {
            _points = initializer.Points.Select
                 (p => ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList<ISelectionPoint>())).ToList();
        }

        public override string GenerateScript(FixAllSmallFacesCommandInitializer initializer)
        {
            // Returns null when there is no scripting context or recording is disabled.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder result = new StringBuilder();
            StringBuilder options = new StringBuilder();

            // A null Area is written as "None", so the script clears the limit rather than keeping
            // the default. A set Area is written only when it differs from DefaultMaxArea or when
            // recording is verbose, and it is formatted with GenerateCodeForLength2.
            if (initializer.Area == null || !Accuracy.EqualAreas(initializer.Area.Value, FixSmallFacesCommand.DefaultMaxArea) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                options.AppendLine(string.Format("options.Area = {0}", initializer.Area == null ? "None" : ScriptingHelper.GenerateCodeForLength2(initializer.Area.Value)));

            // Width follows the same rule against DefaultMaxWidth, but is formatted with
            // GenerateCodeForLength.
            if (initializer.Width == null || !Accuracy.EqualLengths(initializer.Width.Value, FixSmallFacesCommand.DefaultMaxWidth) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                options.AppendLine(string.Format("options.Width = {0}", initializer.Width == null ? "None" : ScriptingHelper.GenerateCodeForLength(initializer.Width.Value)));

            bool hasOptions = false;

            // If both limits are defaults and recording is not verbose, the buffer is empty and
            // every later call is written without options.
            if (options.ToString() != string.Empty)
            {
                result.AppendLine("options = FixSmallFacesOptions()");
                result.Append(options.ToString());
                hasOptions = true;
            }

            // For a command not made from a selection, the groups become excluded problem areas
            // between FindProblemAreas and Fix.
            if (!initializer.FromSelection && _points != null && _points.Count > 0)
            {
                result.AppendLine(string.Format("command = FixSmallFaces({0})", hasOptions ? "options" : string.Empty));
                result.AppendLine("problemAreas = command.FindProblemAreas()");

                foreach (string point in _points)
                    result.AppendLine(string.Format("command.ExcludeProblemArea({0})", point));

                result.AppendLine(string.Format("result = command.Fix()", new object[] { }));
            }
            else if (initializer.FromSelection && _points != null && _points.Count > 0)
            {
                // For a command made from a selection, the groups form a list passed to FixGroup.
                // With no groups at all, FindAndFix is used instead.
                result.AppendLine("group = List[ISelection]()");

                foreach (string point in _points)
                    result.AppendLine(string.Format("group.Add({0})", point));

                result.AppendLine(hasOptions ? string.Format("result = FixSmallFaces.FixGroup(group, options)", new object[] { }) : string.Format("result = FixSmallFaces.FixGroup(group)", new object[] { }));
            }
            else
                result.AppendLine(string.Format("result = FixSmallFaces.FindAndFix({0})", hasOptions ? "options" : string.Empty));

            return result.ToString();
        }
    }
}
