/*
 * Declares one note of a datum callout: an INote annotation whose parent is the callout and whose
 * implicit evaluation index is a Pair<int, bool>, the same key the callout's GetNote accepts. It
 * reports an effective text position and, through Try methods, its lines, its circle and the
 * midpoint of its upper text.
 */
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    public interface IDatumCalloutNote : INote, IAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, Geometry.IBounded, IHasMoniker<INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation, IHasImplicitEvalIndex<Pair<int, bool>>, IHasImplicitEvalIndex
    {
        IDatumCallout Parent { get; }

        bool TryGetLines(out System.Collections.Generic.IList<Geometry.LineSegment> lines);

        DatumCalloutTextPosition EffectivePosition { get; }

        bool TryGetUpperTextMidPoint(out Geometry.Point3D pt);

        bool TryGetCircle(out Geometry.ICircle c);
    }
}
