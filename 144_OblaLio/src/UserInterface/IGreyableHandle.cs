/*
 * A handle whose greyed flag can be both read and set.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal interface IGreyableHandle
    {
        bool IsGreyed { get; set; }
    }
}
