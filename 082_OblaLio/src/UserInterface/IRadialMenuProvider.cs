/*
 * Declares one call that returns the pages of a radial menu.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IRadialMenuProvider
    {
        IList<IRadialMenuPage> GetPages();
    }
}
