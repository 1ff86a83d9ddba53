/*
 * Lists profile kinds: single or multiple, open or loop, or Other.
 */
namespace OblaLio
{
    public enum ProfileType
    {
        SingleOpen,
        SingleLoop,
        MultipleOpen,
        MultipleLoop,
        Other
    }
}
