using OblaLio.Numeric;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for showing info about cae geometry
    /// </summary>
    internal class STCheckerTool : BaseFixTool<STCheckerToolHandler>
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public STCheckerTool(IInteractionWindow window)
            : base(window)
        {

        }
    }
}
