/*
 * Journal adapter that reports whether it is the lightweight kind.
 */
namespace OblaLio
{
    internal interface IJournalAdapter
    {
        bool IsLightweight { get; }
    }
}
