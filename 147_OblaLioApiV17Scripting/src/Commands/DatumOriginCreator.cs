/*
 * Scripting entry points that create a datum origin from a frame in the current part of the active
 * design window. The two convenience overloads build a Frame from an origin plus one or two
 * directions and delegate to the frame overload. That overload supplies a temporary command info
 * when none is given, runs a CreateOriginCommandInitializer and wraps its outcome with that info
 * in a DatumOriginResult.
 */
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using System.Threading.Tasks;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    [ScriptGeneratorType(typeof(CreateOriginCommandInitializer))]
    public class DatumOriginCreator
    {
        public static DatumOriginResult Create(Frame frame, ICommandInfo info = null)
        {
            var context = InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>();

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            return new DatumOriginResult(
                new CreateOriginCommandInitializer(
                        context.CurrentPart,
                        Frame.Unwrap(nameof(frame), frame), info).Execute(), info);
        }

        public static DatumOriginResult Create(Point origin, Direction direction, ICommandInfo info = null) => Create(Frame.Create(origin, direction), info);

        /// <summary>
        /// Both axes of the frame are given here, whereas the two-argument form supplies only one
        /// direction to Frame.Create.
        /// </summary>
        public static DatumOriginResult Create(Point origin, Direction x_Direction, Direction y_Direction, ICommandInfo info = null) => Create(Frame.Create(origin, x_Direction, y_Direction), info);
    }
}
