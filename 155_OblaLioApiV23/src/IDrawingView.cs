using System.Collections.Generic;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A drawing view is an instance whose content is a part shown on a sheet.
    /// </summary>
    public interface IDrawingView : IInstance {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IDrawingView> Moniker { get; }
        DrawingView Master { get; }
        IDrawingView Original { get; }
        IDrawingView GetOccurrence(IList<Instance> pathToMaster);
        IDrawingView GetOccurrence(Instance instance);
        IDrawingView GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// These members narrow IInstance.Content and the parent to typed values.
        /// </summary>
        IDrawingSheet Parent { get; }
        IPart Content { get; }
    }
}
