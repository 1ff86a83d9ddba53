/*
 * Creates a datum origin in the current part of the active design context from a frame, or from a
 * point plus one or two directions. The two point overloads build a Frame with Frame.Create and
 * forward it to the frame overload. That overload runs one CreateOriginCommandInitializer and
 * wraps its success flag with the command info. Unlike the line and plane creators, no overload
 * here takes a select flag.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    [ScriptGeneratorType(typeof(CreateOriginCommandInitializer))]
    public class DatumOriginCreator
    {
        
        [LocalizedParameterAttribute("frame", "ScriptFrame", null)]
        public static DatumOriginResult Create(OblaLio.Api.V23.Geometry.Frame frame, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            OblaLio.UserInterface.IDesignContext currentContext = OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>();
            // With no info passed, a temporary command info from the session's script object
            // manager is used, so the returned result holds one.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            // The frame is unwrapped under the name "frame", and success is taken directly from
            // Execute.
            bool success = new CreateOriginCommandInitializer(currentContext.CurrentPart, OblaLio.Api.V23.Geometry.Frame.Unwrap("frame", frame), info).Execute();
            return new DatumOriginResult(success, info);
        }
        
        [LocalizedParameterAttribute("origin", "ScriptOrigin", null)]
        [LocalizedParameterAttribute("direction", "ScriptDirection", null)]
        public static DatumOriginResult Create(OblaLio.Api.V23.Geometry.Point origin, OblaLio.Api.V23.Geometry.Direction direction, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The one-direction form leaves the frame's remaining axes to Frame.Create.
            return DatumOriginCreator.Create(OblaLio.Api.V23.Geometry.Frame.Create(origin, direction), info);
        }
        
        [LocalizedParameterAttribute("origin", "ScriptOrigin", null)]
        [LocalizedParameterAttribute("x_Direction", "ScriptX_Direction", null)]
        [LocalizedParameterAttribute("y_Direction", "ScriptY_Direction", null)]
        public static DatumOriginResult Create(OblaLio.Api.V23.Geometry.Point origin, OblaLio.Api.V23.Geometry.Direction x_Direction, OblaLio.Api.V23.Geometry.Direction y_Direction, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The two directions supply the frame's X and Y axes; building the frame from them is
            // left to Frame.Create.
            return DatumOriginCreator.Create(Frame.Create(origin, x_Direction, y_Direction), info);
        }
    }
}
