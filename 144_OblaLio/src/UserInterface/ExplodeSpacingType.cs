/*
 * The explicit values are -1, 7, 39 and 112. The default value, 0, matches no member.
 */
namespace OblaLio.UserInterface
{
    internal enum ExplodeSpacingType
    {
        Custom = -1,
        Close = 7,
        Normal = 39,
        Wide = 112,
    }
}
