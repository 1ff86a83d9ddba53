using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>What the licences of this process share: the lock of the asynchronous validations and the context of
	/// the validation that runs on this thread.</summary>
	internal static class SecureLicenseManager
	{
		private static readonly object _asyncLock = new object();

		[ThreadStatic]
		private static SecureLicenseContext _currentContext;

		/// <summary>Taken while a server's answer is copied into a licence, so that no other validation interleaves.</summary>
		public static object AsyncLock
		{
			get { return _asyncLock; }
		}

		/// <summary>The context of the validation running on this thread, or null.</summary>
		public static SecureLicenseContext CurrentContext
		{
			get { return _currentContext; }
			internal set { _currentContext = value; }
		}

		/// <summary>
		/// Shows the page <paramref name="pageId"/> of <paramref name="limit"/> (a limit that shows forms) for the
		/// validation asked for by <paramref name="info"/>, and gives the limit's licence when the page succeeded and
		/// the licence then validates; otherwise null. <paramref name="instance"/> and <paramref name="licensedType"/>
		/// name what the licence is asked for; <paramref name="state"/> is passed by callers as null.
		/// </summary>
		public static SecureLicense ShowForm(Limit limit, string pageId, object instance, Type licensedType, ZaltaVex.Licensing.v3.LicenseValidationRequestInfo info, object state)
		{
			Check.NotNull(limit, "limit");
			SuperFormLimit formLimit = limit as SuperFormLimit;
			if (formLimit == null || limit.License == null) return null;

			SecureLicenseContext context = new SecureLicenseContext(info);
			SecureLicenseContext previous = CurrentContext;
			CurrentContext = context;
			try
			{
				if (formLimit.ShowForm(context, pageId) != ZaltaVex.Licensing.v3.FormResult.Success) return null;
				return limit.License.Limits.Validate(context) == ValidationResult.Valid ? limit.License : null;
			}
			finally
			{
				CurrentContext = previous;
			}
		}

		/// <summary>Raised when the user asks for help on the licensing form.</summary>
		public static event ValidationHelpEventHandler HelpRequested;

		/// <summary>Whether anyone listens for help requests; the form shows its help button only then.</summary>
		internal static bool HasHelpHandler
		{
			get { return HelpRequested != null; }
		}

		internal static void OnHelpRequested(ValidationHelpEventArgs e)
		{
			ValidationHelpEventHandler handler = HelpRequested;
			if (handler != null)
				handler(null, e);
		}

		/// <summary>Raised before the licensing form shows an error report; a handler that sets Handled shows its own.</summary>
		public static event ZaltaVex.Licensing.v3.LicenseEventHandler ErrorOccurred;

		internal static void OnErrorOccurred(LicenseEventArgs e)
		{
			ZaltaVex.Licensing.v3.LicenseEventHandler handler = ErrorOccurred;
			if (handler != null)
				handler(null, e);
		}
	}
}
