/*
 * Declares a generic initializer delegate and the interface for external handler data. Initialize
 * takes the delegate's parameters except the preselection, which the interface carries separately
 * as the settable DraggerPreselection.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal delegate T ExternalHandlerInitializer<T>(IInteractionWindow window, IEvaluation preselection, ILine ray, ILine firstRay);

    internal interface IExternalHandlerData
    {
        AbstractMouseInteractionHandler Handler { get; }
        bool InstantiateDragger { get; set; }
        IEvaluation DraggerPreselection { get; set; }
        bool IsHandlerDragging { get; set; }
        bool DoHandleSelectionOnClick { get; }

        void Remove();
        void Initialize(IInteractionWindow window, ILine ray, ILine firstRay);
    }
}
