using System.Collections.Generic;

namespace OblaLio.Configurations
{
	/// <summary>
	/// Binds an operation to the parameter values and targets chosen for it inside one
	/// configuration; it is the evaluation side of IOperationWrapperDef.
	/// </summary>
	public interface IOperationWrapper : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOperationWrapper>
	{
		/// <summary>
		/// Parameters set up when creating the operation.
		/// These are optionally used as parameters to run the operation.
		/// Not all operations use all of their parameters.
		/// </summary>
		ICollection<IParameter> Parameters { get; }

		/// <summary>
		/// Targets to be supplied as targets when running the operation.
		/// Most operations require at least one target.
		/// This is not always an explicit list, so can be null at any time.
		/// </summary>
		ICollection<IEvaluation> Targets { get; set; }

		/// <summary>
		/// Specific parameter for this instance of this operation.
		/// </summary>
		IParameter GetParameter(int index);

		/// <summary>
		/// Operation to be run when the configuration is being applied.
		/// </summary>
		IOperation Operation { get; }

		/// <summary>
		/// Applies the operation using the parameters and targets set up in the definition.
		/// </summary>
		void Apply();

		/// <summary>
		/// This can be used at UI execution time to link an operation to an instance.
		/// It can only be used in a Sandcastle document session, and is not saved in the definition.
		/// </summary>
		IEvaluation UserInterfaceHelper { get; set; }

		/// <summary>
		/// This leads back to the equation itself.
		/// Implemented in the Evaluation.
		/// </summary>
		IMoniker<IOperationWrapper> Moniker { get; }

		/// <summary>
		/// This returns the target moniker, which is typically the same as the moniker above.
		/// Implemented in the Evaluation.
		/// </summary>
		IMoniker<IOperationWrapper> GetTargetMoniker(IEvalContext context);

		/// <summary>
		/// Parent configuration.
		/// </summary>
		IConfiguration Parent { get; set; }

		/// <summary>
		/// This must return a valid definition.
		/// Implemented directly in the Evaluation.
		/// </summary>
		IOperationWrapperDef Definition { get; }
	}
}
