
/*
 * Internal contract with a single parameterless Click call.
 */
namespace OblaLio.UserInterface
{
    internal interface IInterferenceTool
    {
        void Click();
    }
}
