/*
 * Six block kinds, NumericParameter through Tool, with default values 0 to 5.
 */
namespace OblaLio.UserInterface
{
    public enum ReplayBlockType
    {
        NumericParameter,
        PrimitiveParameter,
        CustomParameter,
        Scripter,
        Group,
        Tool
    }
}
