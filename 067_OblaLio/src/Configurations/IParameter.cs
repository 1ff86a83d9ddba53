using System;

namespace OblaLio.Configurations
{
	/// <summary>
	/// A single positional parameter of an operation wrapper, evaluated and named so it can be
	/// referenced by moniker.
	/// </summary>
	public interface IParameter : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasName, IHasMoniker<IParameter>, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex
	{
		/// <summary>
		/// Describes how Value is formatted, parsed, compared and validated.
		/// </summary>
		IValueInfo ValueInfo { get; }

		/// <summary>
		/// Should satisfy ValueInfo.IsValid.
		/// </summary>
		object Value { get; set; }

		/// <summary>
		/// Position within the parent wrapper's parameters, matching GetParameter(index).
		/// </summary>
		int Index { get; }

		/// <summary>
		/// Operation wrapper holding the parameter.
		/// </summary>
		IOperationWrapper Parent { get; }

		/// <summary>
		/// This leads back to the parameter itself.
		/// Implemented in the Evaluation.
		/// </summary>
		IMoniker<IParameter> Moniker { get; }

		/// <summary>
		/// This returns the target moniker, which is typically the same as the moniker above.
		/// Implemented in the Evaluation.
		/// </summary>
		IMoniker<IParameter> GetTargetMoniker(IEvalContext context);
	}
}
