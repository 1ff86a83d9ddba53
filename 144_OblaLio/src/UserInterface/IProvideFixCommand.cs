/*
 * Supplies a fix command through its single Fix method.
 */
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal interface IProvideFixCommand
    {
        IFixCommand Fix();
    }
}
