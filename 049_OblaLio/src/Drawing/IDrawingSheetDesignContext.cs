using System;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Context for editing one model space from a sheet; it is disposable, so dispose it when done.
    /// </summary>
    public interface IDrawingSheetDesignContext : IDesignContext, IInteractionContext, IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider, IHasSelection, IHasUnits, IDisposable, IHasPaperSpaceCurrentPart, IContextWithinDrawingSheet, IDebugPrint, IDebugToString
    {
        /// <summary>
        /// The specific <see cref="IPart"/> from the associated model space being visited
        /// </summary>
        IPart ModelSpaceCurrentPart { get; set; }

        /// <summary>
        /// True when the part lies in the model space of this context.
        /// </summary>
        bool BelongsToContext(IPart part);

        /// <summary>
        /// Provides access to controlling the 3D body contents of the connected model space
        /// </summary>
        new IModelSpaceDesignContext ModelSpaceDesignContext { get; }
    }
}
