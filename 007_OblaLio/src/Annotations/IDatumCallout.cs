/*
 * Declares a datum callout annotation made of notes, each addressed by an integer index and an
 * upper-or-lower flag, with its layout side, text height, text position, callout count and
 * hidden-target flag settable. Variable text fields sit in two dictionaries keyed by int, one
 * versioned and one unversioned. Circles and line segments are read through Try methods that
 * return a bool and give their result through an out parameter.
 */
namespace OblaLio.Annotations
{
    using OblaLio.Collections;
    using System.Collections.Generic;

    public interface IDatumCallout : IAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, Geometry.IBounded, IHasMoniker<IDatumCallout>
    {
        bool TryGetCircles(out IList<Geometry.ICircle> circles);

        bool TryGetLines(out IList<Geometry.LineSegment> lines);

        RectangleSide Layout { get; set; }

        double TextHeight { get; set; }

        int NumberOfCallouts { get; set; }

        IDictionary<int, IDatumCalloutNoteData> VersionedVariableTextFields { get; }

        IDictionary<int, IDatumCalloutNoteData> UnVersionedVariableTextFields { get; }

        /// <summary>
        /// The index matches the Pair&lt;int, bool&gt; implicit index of IDatumCalloutNote; the
        /// overload below takes the same two values separately.
        /// </summary>
        IDatumCalloutNote GetNote(Pair<int, bool> index);

        IDatumCalloutNote GetNote(int index, bool isUpper);

        DatumCalloutTextPosition TextPosition { get; set; }

        bool IsTargetHidden { get; set; }

        new IMoniker<IDatumCallout> Moniker { get; }

        IMoniker<IDatumCallout> GetTargetMoniker(IEvalContext sourceContext);

        IDatumCalloutDef Definition { get; }
    }
}
