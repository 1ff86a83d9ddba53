using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// An extruded sheet metal form; Copy places a duplicate on another face.
    /// </summary>
    public interface IExtrusionForm : ISheetMetalForm {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IExtrusionForm> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to extrusion forms.
        /// </summary>
        ExtrusionForm Master { get; }
        IExtrusionForm Original { get; }
        IExtrusionForm GetOccurrence(IList<Instance> pathToMaster);
        IExtrusionForm GetOccurrence(Instance instance);
        IExtrusionForm GetOccurrence(IDocObject companionOcc);

        //Getters
        double Height { get; }
    }
}
