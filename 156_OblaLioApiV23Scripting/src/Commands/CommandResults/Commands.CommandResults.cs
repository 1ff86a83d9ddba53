/*
 * Declares result types for blocking commands. Each one only forwards its success flag and command
 * info to CommandResult and adds nothing of its own. Their constructors are internal, so scripts
 * receive these objects but cannot create them.
 */
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class AddGeometryToBlockingResult : CommandResult
    {
        internal AddGeometryToBlockingResult(bool success, ICommandInfo info)
            : base(success, info)
        {
        }
    }

    public class AlignBlockVerticesResult : CommandResult
    {
        internal AlignBlockVerticesResult(bool success, ICommandInfo info)
            : base(success, info)
        {
        }
    }

    public class BlockingBlendResult : CommandResult
    {
        internal BlockingBlendResult(bool success, ICommandInfo info)
            : base(success, info)
        {
        }
    }

    public class ConvertBlockElementOrderResult : CommandResult
    {
        internal ConvertBlockElementOrderResult(bool success, ICommandInfo info)
            : base(success, info)
        {
        }
    }

    public class ConvertBlockElementShapeResult : CommandResult
    {
        internal ConvertBlockElementShapeResult(bool success, ICommandInfo info)
            : base(success, info)
        {
        }
    }
}
