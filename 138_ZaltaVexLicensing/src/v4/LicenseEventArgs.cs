using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>An event about a licence: the licence, the validation it happened in and the error it reported, if any.</summary>
	internal class LicenseEventArgs : EventArgs
	{
		private readonly SecureLicense _license;
		private readonly SecureLicenseContext _context;
		private readonly ValidationRecord _validationRecord;
		private bool _handled;

		public LicenseEventArgs(SecureLicense license, SecureLicenseContext context, ValidationRecord validationRecord)
		{
			_license = license;
			_context = context;
			_validationRecord = validationRecord;
		}

		public SecureLicense License
		{
			get { return _license; }
		}

		public SecureLicenseContext Context
		{
			get { return _context; }
		}

		public ValidationRecord ValidationRecord
		{
			get { return _validationRecord; }
		}

		/// <summary>Set by a handler that dealt with the event itself, so the form does not.</summary>
		public bool Handled
		{
			get { return _handled; }
			set { _handled = value; }
		}
	}
}
