using System.Collections.Generic;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// A layout grid belonging to a drawing view.
	/// </summary>
	public interface ILayoutGrid : IDocObject {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<ILayoutGrid> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to layout grids.
        /// </summary>
        LayoutGrid Master { get; }
        ILayoutGrid Original { get; }
        ILayoutGrid GetOccurrence(IList<Instance> pathToMaster);
        ILayoutGrid GetOccurrence(Instance instance);
        ILayoutGrid GetOccurrence(IDocObject companionOcc);

        IDrawingView Parent { get; }
	}
}
