/*
 * Creates a datum origin frame in the active part. The point-and-direction overloads first build a
 * Frame, then forward to the frame overload, which unwraps it for the command. ExecuteCommand runs
 * the command and reports success only when CreatedOrigin is set.
 */
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class DatumOriginCreator
    {
        private static DatumOriginResult ExecuteCommand(CreateOriginCommandInitializer command)
        {
            command.Execute();
            // A null CreatedOrigin after Execute becomes a failed result instead of an exception.
            if (command.CreatedOrigin != null)
            {
                return new DatumOriginResult(true, command.CreatedOrigin);
            }

            return new DatumOriginResult(false, null);
        }

        public static DatumOriginResult Create(Frame frame)
        {
            return ExecuteCommand(new CreateOriginCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart, Frame.Unwrap("frame", frame)));
        }

        public static DatumOriginResult Create(Point origin, Direction direction)
        {
            Frame frame = Frame.Create(origin, direction);
            return Create(frame);
        }

        public static DatumOriginResult Create(Point origin, Direction xDir, Direction yDir)
        {
            Frame frame = Frame.Create(origin, xDir, yDir);
            return Create(frame);
        }
    }
}
