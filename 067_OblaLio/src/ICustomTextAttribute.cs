using System;

namespace OblaLio
{
	/// <summary>
	/// This is the interface for a custom attribute that has a string value.
	/// </summary>
	/// <seealso cref="ICustomAttribute"/>
	/// <remarks><para>This interface is the abstraction for custom attributes in the OblaLio API.
	/// The value for this custom attribute is a text string.</para></remarks>  
	public interface ICustomTextAttribute : ICustomAttribute, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasName
    {
		/// <summary>
		/// Gets the Definition for this custom attribute.
		/// </summary>
		/// <seealso cref="ICustomTextAttributeDef"/>
		new ICustomTextAttributeDef Definition { get; }

		/// <summary>
		/// Gets or sets the String value for this custom attribute.
		/// </summary>
		/// <seealso cref="ICustomTextAttributeDef.Value"/>
		new string Value { get; set; }

		/// <summary>
		/// Copies the current custom attribute and puts it under the given parent
		/// </summary>
		new ICustomTextAttribute Copy(IEvaluation newParent);
    }
}
