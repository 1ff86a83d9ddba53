/*
 * Scripting entry points that create a datum line in the current part of the active design window.
 * Each overload reduces its input to one scripting Line and passes it, unwrapped, to a
 * CreateDatumLineCommandInitializer together with the select flag and a command info. The outcome
 * of Execute is wrapped with that same info in a DatumLineResult. When no info is given, a
 * temporary one is taken from the session's script object manager just before the command is
 * built.
 */
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Api.V17.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using System.Linq;
using System.Threading.Tasks;
using Line = OblaLio.Api.V17.Geometry.Line;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    [ScriptGeneratorType(typeof(CreateDatumLineCommandInitializer))]
    public class DatumLineCreator
    {
        [ScriptGeneratorMethodId(1)]
        public static DatumLineResult Create(Line line, bool select = false, ICommandInfo info = null)
        {
            // The same info instance goes to both the command and the result, so the result refers
            // to the info the command ran with.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return new DatumLineResult(new CreateDatumLineCommandInitializer(
                        InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().CurrentPart,
                        Line.Unwrap(nameof(line), line), select, info).Execute(), info);
        }

        /// <summary>
        /// Builds the line from a point and a direction, then delegates to the line overload, which
        /// creates the temporary info if needed.
        /// </summary>
        public static DatumLineResult Create(Point point, Direction direction, bool select = false, ICommandInfo info = null) => Create(Line.Create(point, direction), select, info);

        [ScriptGeneratorMethodId(2)]
        public static DatumLineResult Create(Selection.ISelection selection, bool select = false, ICommandInfo info = null)
        {
            var context = InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>();

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            return new DatumLineResult(
                new CreateDatumLineCommandInitializer(
                        context.CurrentPart,
                        Line.Unwrap("line", CreateLineFromSelection(selection)), select,
                        info).Execute(), info);
        }

        /// <summary>
        /// Every evaluation of the selection is collected into a list, and LineFactory builds a
        /// single line from them; that line is then wrapped into the scripting Line type.
        /// </summary>
        public static Line CreateLineFromSelection(Selection.ISelection selection) => Line.Wrap(LineFactory.CreateLineFromObjects(selection.GetEvaluations().ToList()));
    }
}
