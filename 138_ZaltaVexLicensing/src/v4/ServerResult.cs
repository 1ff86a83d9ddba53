using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// The answer of a licence server to one transaction (SecureLicenseContext.CallServer): whether it succeeded,
	/// whether validation is to be retried, the copy of the licence the server returned, and the exception of a
	/// failed call.
	/// </summary>
	internal sealed class ServerResult
	{
		private readonly bool _success;
		private readonly bool _retry;
		private readonly SecureLicense _copyLicense;
		private readonly Exception _exception;

		public ServerResult(bool success, bool retry, SecureLicense copyLicense, Exception exception)
		{
			_success = success;
			_retry = retry;
			_copyLicense = copyLicense;
			_exception = exception;
		}

		/// <summary>A failed call, with what made it fail.</summary>
		public static ServerResult Failed(Exception exception)
		{
			return new ServerResult(false, false, null, exception);
		}

		public bool Success
		{
			get { return _success; }
		}

		public bool Retry
		{
			get { return _retry; }
		}

		public SecureLicense CopyLicense
		{
			get { return _copyLicense; }
		}

		public Exception Exception
		{
			get { return _exception; }
		}
	}
}
