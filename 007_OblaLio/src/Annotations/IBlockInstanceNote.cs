/*
 * Declares a note attached to a block instance: a full INote annotation that also names its parent
 * instance and the note it derives from, exposed both as that note and as its occurrence.
 */
namespace OblaLio.Annotations
{
    public interface IBlockInstanceNote : INote, IAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, Geometry.IBounded, IHasMoniker<INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation
    {
        IBlockInstance Parent { get; }

        /// <summary>
        /// The implicit evaluation index of this note is an IMoniker&lt;INote&gt;, declared with
        /// new.
        /// </summary>
        new IMoniker<INote> ImplicitEvalIndex { get; }

        INote OriginalNote { get; }

        INote OriginalNoteOccurrence { get; }
    }
}
