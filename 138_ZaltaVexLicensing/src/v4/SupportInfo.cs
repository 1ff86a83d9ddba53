using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Who supports the licensed product, as the licensing forms and the log show it (company, product, e-mail,
	/// phone, web site), and how the forms behave: whether the final error report is shown and whether the forms
	/// fade and slide (UseFormEffects). Unset texts are null.
	/// </summary>
	[Serializable]
	internal sealed class SupportInfo
	{
		private bool _showFinalErrorReport = true;
		private bool _useFormEffects = true;

		public string Company { get; set; }

		public string Product { get; set; }

		public string Email { get; set; }

		public string Phone { get; set; }

		public string Website { get; set; }

		/// <summary>True unless set otherwise: a failed validation ends with its error report.</summary>
		public bool ShowFinalErrorReport
		{
			get { return _showFinalErrorReport; }
			set { _showFinalErrorReport = value; }
		}

		/// <summary>True unless set otherwise; the form itself leaves the effects out under terminal services.</summary>
		public bool UseFormEffects
		{
			get { return _useFormEffects; }
			set { _useFormEffects = value; }
		}
	}
}
