using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// An occurrence of a <see cref="T:OblaLio.ITableOcc" />.
	/// </summary>
	public interface ITableNoteOcc : ITableNote, INote, IAnnotation, IEvaluation, IHasMoniker<INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, IOccurrence<ITableNote>, IOccurrence, IHasMoniker<IOccurrence>, INoteOcc, IOccurrence<INote>, IAnnotationOcc, IOccurrence<IAnnotationBase>, IOccurrence<IAnnotation>, ITransformOcc
	{
		/// <summary>
		/// Gets the original <see cref="T:OblaLio.ITableNote" />.
		/// </summary>
		/// <value>The original.</value>
		new ITableNote Original { get; }

		/// <summary>
		/// Gets the <see cref="T:OblaLio.ITableNote" /> that this was created with. This is the evaluation that does not have existing evaluation attributes.
		/// </summary>
		/// <value>The master.</value>
		new ITableNote Master { get; }
	}
}
