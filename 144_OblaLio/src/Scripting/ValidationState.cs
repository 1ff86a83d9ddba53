/*
 * Three validation states; Uninitialized, being first, is the enum's default.
 */
namespace OblaLio.Scripting
{
    public enum ValidationState
    {
        Uninitialized,
        Start,
        Scenario
    }
}
