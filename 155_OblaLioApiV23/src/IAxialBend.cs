using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A bend about an axis, with its steps and its corners.
    /// </summary>
    public interface IAxialBend : IBend, IHasBendAngle {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IAxialBend> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to axial bends.
        /// </summary>
        AxialBend Master { get; }
        IAxialBend Original { get; }
        IAxialBend GetOccurrence(IList<Instance> pathToMaster);
        IAxialBend GetOccurrence(Instance instance);
        IAxialBend GetOccurrence(IDocObject companionOcc);
        ICollection<ISheetMetalCorner> Corners { get; }
    }
}
