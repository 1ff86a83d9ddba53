using System;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A <see cref="Limit"/> of a licence that upgrades an earlier one: it holds only with a valid serial number of
	/// the earlier version. No serial number is accepted by this program (SecureLicenseContext.CheckSerialNumber):
	/// the limit reports E_InvalidUpgradeSerial and is Invalid.
	/// </summary>
	[Serializable]
	internal class UpgradeLimit : Limit
	{
		public override string Name
		{
			get { return "Upgrade"; }
		}

		public override string Description
		{
			get { return SR.GetString("M_UpgradeLimitDescription"); }
		}

		/// <summary>The serial number of the earlier version the request of <paramref name="context"/> carries (upgradeSerialNumber), or null.</summary>
		public string GetUpgradeSerialFromContext(SecureLicenseContext context)
		{
			if (context == null || context.RequestInfo.RegistrationInfo == null) return null;
			return context.RequestInfo.RegistrationInfo["upgradeSerialNumber"];
		}

		public override ValidationResult Validate(SecureLicenseContext context)
		{
			return context.ReportError("E_InvalidUpgradeSerial", this);
		}

		public override ValidationResult Granted(SecureLicenseContext context)
		{
			return context.ReportError("E_InvalidUpgradeSerial", this);
		}

		public override PeekResult Peek(SecureLicenseContext context)
		{
			return PeekResult.Invalid;
		}
	}
}
