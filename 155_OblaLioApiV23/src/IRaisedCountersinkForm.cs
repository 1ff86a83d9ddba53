using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// A raised countersink sheet metal form with a height.
	/// </summary>
	public interface IRaisedCountersinkForm : ISheetMetalForm {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IRaisedCountersinkForm> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to raised countersink
        /// forms.
        /// </summary>
        RaisedCountersinkForm Master { get; }
        IRaisedCountersinkForm Original { get; }
        IRaisedCountersinkForm GetOccurrence(IList<Instance> pathToMaster);
        IRaisedCountersinkForm GetOccurrence(Instance instance);
        IRaisedCountersinkForm GetOccurrence(IDocObject companionOcc);

        //Getters
        double Height { get; }
    }
}
