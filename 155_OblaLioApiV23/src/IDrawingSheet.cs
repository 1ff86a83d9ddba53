using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A drawing sheet: a plane surface that holds annotations, curves, images and views, measured
    /// in its own units.
    /// </summary>
    public interface IDrawingSheet : IAnnotationParent, IDesignCurveParent, IImageParent, ICustomObjectParent, IHasTrimmedSurface<Plane>, IHasUnits {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IDrawingSheet> Moniker { get; }
        /// <summary>
        /// These members narrow the IDocObject master and occurrence API to sheet types.
        /// </summary>
        DrawingSheet Master { get; }
        IDrawingSheet Original { get; }
        IDrawingSheet GetOccurrence(IList<Instance> pathToMaster);
        IDrawingSheet GetOccurrence(Instance instance);
        IDrawingSheet GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// Each view on the sheet places the content of a part on the sheet.
        /// </summary>
        ICollection<IDrawingView> Views { get; }
        /// <summary>
        /// Width and Height are stated in the units of the sheet.
        /// </summary>
        double Width { get; set; }
        double Height { get; set; }
    }
}
