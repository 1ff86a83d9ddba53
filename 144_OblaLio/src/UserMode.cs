/*
 * User modes: Normal, the default zero value, or Developer.
 */
namespace OblaLio
{
    public enum UserMode
    {
        Normal,
        Developer
    }
}
