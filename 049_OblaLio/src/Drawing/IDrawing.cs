using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Numeric;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Root evaluation of a drawing document that holds its sheets, views and standard components.
    /// </summary>
    public interface IDrawing : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDrawing>, IRootEvaluation, IHasName
    {
        // These are all required for XML Serialization interactions
        new IDrawingDef Definition { get; }

        IMoniker<IDrawing> Moniker { get; }
        IMoniker<IDrawing> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Lets callers tell an empty drawing apart from one with sheets or content.
        /// </summary>
        bool IsEmpty { get; }

        IDesign DefaultDesign { get; }

        IList<IDrawingSheet> Sheets { get; }

        /// <summary>
        /// Returns a Layout wide list of sheets for the given page size
        /// These will always be in sheet order.
        /// </summary>
        /// <returns></returns>
        IList<IDrawingSheet> SheetsBySize(double width, double height);

        /// <summary>
        /// Returns an Enumeration of all views in the drawing
        /// </summary>
        IEnumerable<IDrawingView> Views { get; }

        IList<IStandardComponent> StandardComponents { get; }

        /// <summary>
        /// Try form returns false when the part has no standard component; the Demand form below is
        /// its counterpart for when one is required.
        /// </summary>
        bool TryGetStandardComponent(
            IPart part,
            out IStandardComponent standardComponent
        );
        IStandardComponent DemandStandardComponent(
            IPart part
        );
        /// <summary>
        /// Returns false when the sheets do not share a single size.
        /// </summary>
        bool TryGetCommonSize(out double width, out double height);
        /// <summary>
        /// Marks this drawing as a sheet format, one that can be applied to other sheets.
        /// </summary>
        bool IsFormat { get; set; }
    }
}
