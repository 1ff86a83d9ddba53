/*
 * Lets validation reach the base class only when IsHostedInDesigner reports a designer host;
 * anywhere else, Validate reports E_DesigntimeOnly and Peek answers Invalid.
 */
using System;

using System.Text;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	[Serializable]
	class DesigntimeLimit : DesigntimeOrRuntimeLimit
	{
		public DesigntimeLimit()
		{
		}

		public override string Description
		{
			get { return SR.GetString("M_DesigntimeLimitDescription"); }
		}

		public override string Name
		{
			get { return "Designtime"; }
		}


		public override ValidationResult Validate(SecureLicenseContext context)
		{
			// Peek applies the same designer test, so both paths turn away the same contexts.
			if (IsHostedInDesigner(context))
				return base.Validate(context);

			return context.ReportError("E_DesigntimeOnly", this, null, ErrorSeverity.Low);
		}

		public override PeekResult Peek(SecureLicenseContext context)
		{
			if (!IsHostedInDesigner(context))
				return PeekResult.Invalid;
			return base.Peek(context);
		}
	}
}
