/*
 * Contract for an interaction window that joins many host and manager capabilities with a
 * collection of design contexts and a try-style lookup of the design context for a given part.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IHasDesignContexts : IInteractionWindow, IHasSectionSite, IHasSectionSiteReadOnly, IEditBlend, IInternalRound,
        IHasBeamProfileManager, IHasBlockManager, IHasSheetMetalManager, IHostWindow, IImplicitCustomObjectContainer, INotifyDisposed,
        IDisposable, IHasSelectionPostFilters, IHasVisualOverrideProvider, IHasRootContext, IDocHolder, ICustomRender
    {
        ICollection<IDesignContext> DesignContexts { get; }

        bool TryGetDesignContext(IPart part, out IDesignContext designContext);
    }
}
