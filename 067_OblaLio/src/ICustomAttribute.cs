using System;

namespace OblaLio
{
	/// <summary>
	/// This is the interface used in the Core API to represent a custom attribute.
	/// </summary>
	public interface ICustomAttribute : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasName
    {
		/// <summary>
		/// The Definition for this custom attribute
		/// </summary>
		ICustomAttributeDef Definition { get; }

		/// <summary>
		/// Gets and sets the value for this custom attribute
		/// </summary>
		object Value { get; set; }

		/// <summary>
		/// Returns the type for this custom attribute
		/// </summary>
		Type Type { get; }

		/// <summary>
		/// Creates a copy of this custom attribute and puts it under the given parent
		/// </summary>
		ICustomAttribute Copy(IEvaluation newParent);
    }
}
