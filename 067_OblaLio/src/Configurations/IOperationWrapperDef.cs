using System;
using System.Collections.Generic;

namespace OblaLio.Configurations
{
	/// <summary>
	/// The equation definition.
	/// This is the main thing that is stored as format.
	/// </summary>
	public interface IOperationWrapperDef : IDefinition, ICloneable
	{
		/// <summary>
		/// Explicit list returned as-is, so may be null.
		/// </summary>
		ICollection<IMoniker<IEvaluation>> Targets { get; set; }

		/// <summary>
		/// Operation to run.
		/// </summary>
		IOperation Operation { get; set; }

		/// <summary>
		/// This is intended so that dynamic operations that show up in the UI
		/// will display some characteristics of the thing they are a part of.
		/// </summary>
		IMoniker<IEvaluation> UserInterfaceHelper { get; set; }

		/// <summary>
		/// Index is positional and follows the operation's ParameterInfos order.
		/// </summary>
		object GetParameterValue(int index);
		/// <summary>
		/// Same indexing as GetParameterValue; the value should be valid under the matching
		/// IValueInfo.
		/// </summary>
		void SetParameterValue(int index, object value);
		/// <summary>
		/// Resolves this definition into its evaluation within the given context.
		/// </summary>
		IOperationWrapper GetEvaluation(IEvalContext context);
	}
}
