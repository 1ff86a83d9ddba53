namespace OblaLio
{
	/// <summary>
	/// This is the interface for a custom attribute that has a boolean value.
	/// </summary>
	/// <seealso cref="ICustomAttribute"/>
	/// <remarks><para>This interface is the abstraction for custom attributes in the OblaLio API.
	/// The value type for this custom attribute is a basic boolean.</para></remarks>  
	public interface ICustomBoolAttribute : ICustomAttribute, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasName
    {
		/// <summary>
		/// Returns the Definition for this custom attribute.
		/// </summary>
		/// <remarks>
		/// See <see cref="ICustomBoolAttributeDef"/> for details.</remarks>
		new ICustomBoolAttributeDef Definition { get; }

		/// <summary>
		/// Gets and sets the boolean value for this custom attribute.
		/// </summary>
		/// <seealso cref="ICustomBoolAttributeDef.Value"/>
		new bool Value { get; set; }

		/// <summary>
		/// Makes a copy of the current custom attribute and puts it under the given parent
		/// </summary>
		new ICustomBoolAttribute Copy(IEvaluation newParent);
    }
}
