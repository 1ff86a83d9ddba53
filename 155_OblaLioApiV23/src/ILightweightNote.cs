using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// A note on a part, anchored to a face and point, with read-only text and outline.
	/// </summary>
	public interface ILightweightNote : IDocObject {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<ILightweightNote> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to lightweight notes.
        /// </summary>
        LightweightNote Master { get; }
        ILightweightNote Original { get; }
        ILightweightNote GetOccurrence(IList<Instance> pathToMaster);
        ILightweightNote GetOccurrence(Instance instance);
        ILightweightNote GetOccurrence(IDocObject companionOcc);
        
        // Getters
        IPart Parent { get; }
        Lettering Type { get; }
        string Text { get; }
        Point Location { get; }
    }
}
