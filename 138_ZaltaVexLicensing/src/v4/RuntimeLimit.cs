/*
 * Does the reverse of the designtime limit: validation and peeking reach the base class only when
 * IsHostedInDesigner is false, and inside a designer Validate reports E_RuntimeOnly while Peek
 * answers Invalid.
 */
using System;

using System.Text;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	[Serializable]
	class RuntimeLimit : DesigntimeOrRuntimeLimit
	{
		public RuntimeLimit()
		{
		}

		public override string Description
		{
			get { return SR.GetString("M_RuntimeLimitDescription"); }
		}

		public override string Name
		{
			get { return "Runtime"; }
		}


		public override ValidationResult Validate(SecureLicenseContext context)
		{
			if (!IsHostedInDesigner(context))
				return base.Validate(context);

			// Whatever ReportError returns becomes the validation result.
			return context.ReportError("E_RuntimeOnly", this, null, ErrorSeverity.Low);
		}

		public override PeekResult Peek(SecureLicenseContext context)
		{
			if (IsHostedInDesigner(context))
				return PeekResult.Invalid;
			return base.Peek(context);
		}
	}
}
