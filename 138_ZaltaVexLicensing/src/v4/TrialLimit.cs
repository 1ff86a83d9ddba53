using System;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A <see cref="Limit"/> that lets the product be tried before it is licensed. Trials are not granted by this
	/// program: the limit reports E_TrialNotAvailable and is Invalid, and a trial never continues.
	/// </summary>
	[Serializable]
	internal class TrialLimit : Limit
	{
		public override string Name
		{
			get { return "Trial"; }
		}

		public override string Description
		{
			get { return SR.GetString("M_TrialLimitDescription"); }
		}

		/// <summary>Whether the trial may go on in <paramref name="context"/>: never here.</summary>
		public bool CanContinueTrial(SecureLicenseContext context)
		{
			return false;
		}

		public override ValidationResult Validate(SecureLicenseContext context)
		{
			return context.ReportError("E_TrialNotAvailable", this);
		}

		public override ValidationResult Granted(SecureLicenseContext context)
		{
			return context.ReportError("E_TrialNotAvailable", this);
		}

		public override PeekResult Peek(SecureLicenseContext context)
		{
			return PeekResult.Invalid;
		}
	}
}
