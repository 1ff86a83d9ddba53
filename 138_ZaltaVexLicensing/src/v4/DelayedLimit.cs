using System;
using System.Collections.Generic;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A <see cref="Limit"/> whose own condition is decided by <see cref="DelayValidate"/> and
	/// <see cref="DelayGranted"/> (a call to a licence server...). Its child limits are validated only when its own
	/// condition holds; a limit with validation states validates the child limits of the state it is in.
	/// </summary>
	[Serializable]
	internal abstract class DelayedLimit : Limit
	{
		/// <summary>Decides the limit's own condition when the licence is validated.</summary>
		protected internal abstract ValidationResult DelayValidate(SecureLicenseContext context);

		/// <summary>Decides the limit's own condition when the licence is granted.</summary>
		protected abstract ValidationResult DelayGranted(SecureLicenseContext context);

		public override ValidationResult Validate(SecureLicenseContext context)
		{
			ValidationResult result = DelayValidate(context);
			if (result != ValidationResult.Valid) return result;
			if (!HasChildLimits) return ValidationResult.Valid;
			return State == null ? base.Validate(context) : Limits.GetStateLimits(State).Validate(context);
		}

		public override ValidationResult Granted(SecureLicenseContext context)
		{
			ValidationResult result = DelayGranted(context);
			if (result != ValidationResult.Valid) return result;
			if (!HasChildLimits) return ValidationResult.Valid;
			return State == null ? base.Granted(context) : Limits.GetStateLimits(State).Granted(context);
		}
	}
}
