namespace OblaLio.Drawing
{
	/// <summary>
	/// Represents a link between a principal view and an auxiliary view that should
	/// be generated for each section view defined in the principal view
	/// </summary>
	/// <seealso cref="IOrientationViewRelationship"/>
	public interface IAlignedSectionViewAuxiliaryViewRelationship :
        IOrientationViewRelationship
    {
		/// <summary>
		/// Gets the moniker to the hosting view
		/// </summary>
		IMoniker<IDrawingView> PrincipalViewMoniker
		{
			// Hosting view that owns the section views.
			get;
		}

		/// <summary>
		/// Gets an index into the hosting view's SectionViews collection. This determines
		/// which section view drives the location of this auxiliary view
		/// </summary>
		int SectionIndex
		{
			// Should stay within the range of the host's SectionViews; otherwise no section view
			// drives this view.
			get;
		}

		/// <summary>
		/// Makes a copy of this relationship pointing to a different section view
		/// in the same parent view
		/// </summary>
		IAlignedSectionViewAuxiliaryViewRelationship GetCopy( int newSectionIndex );
    }
}
