/*
 * Describes an interaction context inside a drawing sheet that tracks paper-space and model-space
 * parts. Of these, only the paper-space current part and the instance path are settable.
 */
using System.Collections.Generic;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    public interface IHasPaperSpaceCurrentPart : IContextWithinDrawingSheet, IInteractionContext, IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider, IHasSelection, IHasUnits, IDebugPrint, IDebugToString
    {
        IPart PaperSpaceRootPart { get; }
        IPart PaperSpaceCurrentPart { get; set; }
        IPart ModelSpaceRootPart { get; }
        IPart ModelSpaceCurrentPart { get; }
        IList<IInstance> CurrentPartInstancePath { get; set; }
        IDrawingView SectionPathView { get; }
    }
}
