/*
 * Contract for objects that raise Changed and can be switched to read-only through MakeReadOnly.
 */
namespace ZaltaVex.Licensing.v3
{
    internal interface IChange
    {
        event ChangeEventHandler Changed;

        void MakeReadOnly();
    }
}
