/*
 * Carries the tool being replaced and the set-tool operation requested.
 */
namespace OblaLio.UserInterface
{
    public class ToolChangeInfo
    {
        public IInteractionTool PreviousTool;
        public SetToolOperation Operation;
    }
}
