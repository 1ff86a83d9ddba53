namespace OblaLio.Drawing
{
	/// <summary>
	/// Represents a link between side view and principal view so it can be 
	/// auto-aligned when principal is repositioned or have it's orientation tracked
	/// if/when the principal is re-oriented.
	/// </summary>
	public interface IBrokenViewPlacementRelationship :
		IAlignedPlacementRelationship
	{
        /// <summary>
        /// Gets the moniker to BrokenViewCutOrientationOcc.
        /// </summary>
        IMoniker<IBrokenViewCutOrientation> OrientationMoniker { get; }

        /// <summary>
        /// Gets BrokenViewCutorientation polished within the the specified context.
        /// </summary>
        IBrokenViewCutOrientation GetOrientation(IEvalContext context);
	}
}
