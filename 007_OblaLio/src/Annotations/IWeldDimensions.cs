namespace OblaLio.Annotations
{
	/// <summary>
	/// Find dimension according to relevant type.
	/// </summary>
	public interface IWeldDimensions
	{
		/// <summary>
		/// The weld symbol's major dimension, such as the fillet size or groove depth of the joint.
		/// </summary>
		string Main { get; }

		/// <summary>
		/// Gets the longitudinal.
		/// </summary>
		/// <value>The longitudinal.</value>
		string Longitudinal { get; }

		/// <summary>
		/// Gets the root.
		/// </summary>
		/// <value>The root.</value>
		string Root { get; }

		/// <summary>
		/// Gets the groove angle.
		/// </summary>
		/// <value>The angle.</value>
		string Angle { get; }

		/// <summary>
		/// Gets the number.
		/// </summary>
		/// <value>The number.</value>
		string Number { get; }

		/// <summary>
		/// Gets the secondary fillet main.
		/// </summary>
		/// <value>The secondary fillet main.</value>
		string SecondaryFilletMain { get; }

		/// <summary>
		/// Gets the secondary fillet longitudinal.
		/// </summary>
		/// <value>The secondary fillet longitudinal.</value>
		string SecondaryFilletLongitudinal { get; }

		/// <summary>
		/// Gets the depth.
		/// </summary>
		/// <value>The depth.</value>
		string Depth { get; }

		/// <summary>
		/// Gets the iso staggered secondary longitudinal.
		/// </summary>
		/// <value>The iso staggered secondary longitudinal.</value>
		string IsoStaggeredSecondaryLongitudinal { get; }

		/// <summary>
		/// Gets the dimension with the particular type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>System.String.</returns>
		string GetDimensionByType(WeldDimensionType type);
	}
}
