/*
 * Declares a design context that joins the interaction, presentation, selection, units and
 * disposal contracts and adds part access. It exposes a root part, a settable current part, a
 * master part and a datum for sketching. Changes to the current part are reported through an event
 * typed with part value-change arguments.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public interface IDesignContext : IInteractionContext, IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider, IHasSelection, Numeric.IHasUnits, IDisposable
    {
        IPart RootPart { get; }
        IPart CurrentPart { get; set; }
        IPart MasterPart { get; }

        IDatum ActiveDatumForSketching { get; }

        event EventHandler<ValueChangedEventArgs<IPart>> CurrentPartChanged;
    }
}
