/*
 * Turns a finished identify-and-fix command for Icepak objects into script text for recording.
 * GeneratePreScript must run before GenerateScript: it converts each excluded area into a
 * selection expression and stores the list in _excluded, which GenerateScript reads.
 * GenerateScript writes an options object only when a value differs from the one it skips or
 * verbose recording is on. It then picks one of two call shapes: a single FindAndFix call, or a
 * command object that finds problem areas, excludes each stored area and then fixes.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.UserInterface;

    public class FixAllIdentifyIcepakObjectsGenerator : ScriptGenerator<FixAllIdentifyIcepakObjectsCommandInitializer>
    {
        /// <summary>
        /// Holds one selection expression per excluded area and is set by GeneratePreScript;
        /// GenerateScript treats null the same as an empty list.
        /// </summary>
        private ICollection<string> _excluded;

        public override void GeneratePreScript(FixAllIdentifyIcepakObjectsCommandInitializer initializer)
        {
            // Each area's points become one expression string, so two excluded areas give two
            // entries and later two ExcludeProblemArea lines; ExcludedAreas must not be null,
            // because Select throws on a null source.
            _excluded = initializer.ExcludedAreas.Select(p => ScriptingHelper.GenerateSelection(p.Cast<OblaLio.ISelectionPoint>().ToList())).ToList();
        }

        public override string GenerateScript(FixAllIdentifyIcepakObjectsCommandInitializer initializer)
        {
            // Returns null when recording is off; the test also covers a null ScriptingContext,
            // which the later lines dereference without checking.
            if (!(Session.Current.ScriptingContext != null &&
                  Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled))
            {
                return null;
            }

            var sb = new StringBuilder();

            ICommandInfo trackerInfo = initializer.CommandInfo;
            string trackerName = trackerInfo != null ? trackerInfo.Name : string.Empty;
            // With a tracker named t, trackerName is t and trackerParam is ", t"; without one both
            // are empty, so FindAndFix(options) and FindAndFix() get no stray comma.
            string trackerParam = trackerInfo != null ? ", " + trackerName : string.Empty;

            bool options = false;

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.HideIcepakBodies ||
                initializer.ObjectType != IcepakObjectType.AllObjects)
            {
                sb.AppendLine("options = FixIdentifyIcepakOptions()");

                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                    initializer.HideIcepakBodies)
                {
                    // A C# bool formats as True or False, so this writes options.HideIcepakBodies
                    // = True.
                    sb.AppendLine(string.Format("options.HideIcepakBodies = {0}", initializer.HideIcepakBodies));
                }

                if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                    initializer.ObjectType != IcepakObjectType.AllObjects)
                {
                    sb.AppendLine(string.Format(
                        "options.ObjectType = IcepakObjectsType.{0}",
                        FixIcepakObjectTypeHelper.GetExternal(initializer.ObjectType)));
                }

                options = true;
            }

            // If there are excluded areas, split the "AndFix" call
            if (_excluded != null && _excluded.Count > 0)
            {
                sb.AppendLine(string.Format("command = FixIdentifyIcepakObjects({0})", options ? "options" : string.Empty));
                sb.AppendLine("problemAreas = command.FindProblemAreas()");
                foreach (var area in _excluded)
                {
                    sb.AppendLine(string.Format("command.ExcludeProblemArea({0})", area));
                }

                // Fix takes the tracker name without a comma because it is the only argument; with
                // no tracker this gives Fix().
                sb.AppendLine(string.Format("result = command.Fix({0})", trackerName));
            }
            else
            {
                if (options)
                {
                    sb.AppendLine(string.Format("result = FixIdentifyIcepakObjects.FindAndFix(options{0})", trackerParam));
                }
                else
                {
                    sb.AppendLine(string.Format("result = FixIdentifyIcepakObjects.FindAndFix({0})", trackerName));
                }
            }

            return sb.ToString();
        }
    }
}
