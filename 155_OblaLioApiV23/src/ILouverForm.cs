using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// A louver sheet metal form with height, length and width.
	/// </summary>
	public interface ILouverForm : ISheetMetalForm {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<ILouverForm> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to louver forms.
        /// </summary>
        LouverForm Master { get; }
        ILouverForm Original { get; }
        ILouverForm GetOccurrence(IList<Instance> pathToMaster);
        ILouverForm GetOccurrence(Instance instance);
        ILouverForm GetOccurrence(IDocObject companionOcc);
        double Height { get; }
		double Length { get; }
		double Width { get; }
	}
}
