namespace OblaLio
{
	/// <summary>
	/// This is the interface for a custom attribute that has a double value
	/// </summary>
	/// <seealso cref="ICustomAttribute"/>
	/// <remarks><para>This interface is the abstraction for custom attributes in the OblaLio API.
	/// The value type for this custom attribute is a double.</para></remarks>  
	public interface ICustomNumberAttribute : ICustomAttribute, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasName
    {
		/// <summary>
		/// Gets the Definition for this custom attribute.
		/// </summary>
		/// <seealso cref="ICustomNumberAttributeDef"/>
		new ICustomNumberAttributeDef Definition { get; }

		/// <summary>
		/// Gets or sets the double value for this custom attribute.
		/// </summary>
		/// <seealso cref="ICustomNumberAttributeDef.Value"/>
		new double Value { get; set; }

		/// <summary>
		/// Copies the current custom attribute and puts it under the given parent
		/// </summary>
		new ICustomNumberAttribute Copy(IEvaluation newParent);
    }
}
