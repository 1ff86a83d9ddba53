using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// A marker at a face parameter location.
	/// </summary>
	public interface IMarker : IDocObject {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IMarker> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to markers.
        /// </summary>
        Marker Master { get; }
        IMarker Original { get; }
        IMarker GetOccurrence(IList<Instance> pathToMaster);
        IMarker GetOccurrence(Instance instance);
        IMarker GetOccurrence(IDocObject companionOcc);
		/// <summary>
		/// The marker's position in the parameters of its face.
		/// </summary>
		PointUV Location { get; }
	}
}
