using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// A louver form with rounded top and bottom edges.
	/// </summary>
	public interface IRoundedLouverForm : ISheetMetalForm {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IRoundedLouverForm> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to rounded louver
        /// forms.
        /// </summary>
        RoundedLouverForm Master { get; }
        IRoundedLouverForm Original { get; }
        IRoundedLouverForm GetOccurrence(IList<Instance> pathToMaster);
        IRoundedLouverForm GetOccurrence(Instance instance);
        IRoundedLouverForm GetOccurrence(IDocObject companionOcc);

        IRoundedLouverForm Copy(IDesignFace substrate, Frame frame);
        double Height { get; }
		double Length { get; }
		double Width { get; }
        /// <summary>
        /// Radii at the top and the bottom of the louver.
        /// </summary>
        double TopRadius { get; }
		double BottomRadius { get; }
	}
}
