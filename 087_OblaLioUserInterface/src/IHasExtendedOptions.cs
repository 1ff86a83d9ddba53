/*
 * Contract with one event of plain EventArgs, so it carries no option values.
 */
using System;

namespace OblaLio.UserInterface
{
    public interface IHasExtendedOptions
    {
        event EventHandler ExtendedOptionsUpdated;
    }
}
