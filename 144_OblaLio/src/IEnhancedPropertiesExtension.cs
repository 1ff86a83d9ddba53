/*
 * Creates an IDisposable from a dynamic tool options panel and its window.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal interface IEnhancedPropertiesExtension
    {
        IDisposable CreatePanel(IDynamicToolOptionsPanel panel, IInteractionWindow window);
    }
}
