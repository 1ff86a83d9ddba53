using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// A knockout sheet metal form; Copy places a duplicate on another face.
	/// </summary>
	public interface IKnockoutForm : ISheetMetalForm {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IKnockoutForm> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to knockout forms.
        /// </summary>
        KnockoutForm Master { get; }
        IKnockoutForm Original { get; }
        IKnockoutForm GetOccurrence(IList<Instance> pathToMaster);
        IKnockoutForm GetOccurrence(Instance instance);
        IKnockoutForm GetOccurrence(IDocObject companionOcc);
	}
}
