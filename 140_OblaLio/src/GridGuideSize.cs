/*
 * Sets the grid guide size, with Default (0) as the unset choice.
 */
namespace OblaLio
{
    public enum GridGuideSize
    {
        Default = 0,
        Small = 1,
        Large = 2
    }
}
