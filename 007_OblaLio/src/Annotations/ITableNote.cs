namespace OblaLio.Annotations
{
	/// <summary>
	/// A note that contains an instance of a Table/Title.
	/// </summary>
	public interface ITableNote : INote, IAnnotation, IEvaluation, IHasMoniker<INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex
	{
		/// <summary>
		/// Gets the parent <see cref="T:OblaLio.ITable" />.
		/// </summary>
		/// <value>The parent.</value>
		new ITable Parent { get; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="T:OblaLio.ITableNote" /> is modified.
		/// </summary>
		/// <value><c>true</c> if modified; otherwise, <c>false</c>.</value>
		bool Modified { get; set; }
	}
}
