/*
 * Declares TestTool, a class with no members or behaviour.
 */
namespace OblaLio.UserInterface
{
    class TestTool
    {
    }
}
