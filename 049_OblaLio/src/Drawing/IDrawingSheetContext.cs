using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Paper space editing context for a sheet, which gives access to the model space design
    /// contexts reachable from it.
    /// </summary>
    public interface IDrawingSheetContext : IHasPaperSpaceCurrentPart, IContextWithinDrawingSheet, IInteractionContext, IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider, IHasSelection, IHasUnits, IDebugPrint, IDebugToString
    {
        /// <summary>
        /// The <see cref="IPart"/> corresponding to paper space.
        /// </summary>
        IPart PaperSpaceRootPart { get; set; }

        /// <summary>
        /// Returns a <see cref="ICollection{T}"/> containing <see cref="IDrawingSheetDesignContext"/> instances for all
        /// the model spaces accessible from this paper space context.
        /// </summary>
        ICollection<IDrawingSheetDesignContext> DesignContexts { get; }

        /// <summary>
        /// Returns false when the part does not belong to any model space reachable from this
        /// sheet.
        /// </summary>
        bool TryGetDesignContext(IPart part, out IDesignContext context);

        /// <summary>
        /// Provides access to controlling the 2D curves in paper space
        /// </summary>
        new IDrawingSheet2DOnlyContext PaperSpaceOnlyContext { get; }

        /// <summary>
        /// Raised whenever the current part changes, so that listeners can refresh state that
        /// depends on it.
        /// </summary>
        event EventHandler CurrentPartChanged;
    }
}
