using System;
using System.Threading;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A validation that runs on its own thread (an online registration, extension or server check): the panel
	/// that started it polls IsComplete, may Cancel it, and reads its result with GetResult. The completed
	/// handler is called when it ends.
	/// </summary>
	internal sealed class AsyncValidationRequest
	{
		private readonly AsyncValidationMethod _method;
		private readonly SecureLicenseContext _context;
		private readonly bool _reportError;
		private readonly object[] _args;
		private readonly EventHandler _completedHandler;
		private readonly ManualResetEvent _done = new ManualResetEvent(false);
		private ValidationResult _result = ValidationResult.Invalid;
		private volatile bool _canceled;

		public AsyncValidationRequest(AsyncValidationMethod method, SecureLicenseContext context, bool reportError, object[] args, EventHandler completedHandler)
		{
			Check.NotNull(method, "method");
			_method = method;
			_context = context;
			_reportError = reportError;
			_args = args;
			_completedHandler = completedHandler;
			Thread thread = new Thread(Run);
			thread.IsBackground = true;
			thread.Start();
		}

		private void Run()
		{
			try
			{
				ValidationResult result = _method(_context, _reportError, _args);
				if (!_canceled) _result = result;
			}
			catch (Exception ex)
			{
				if (_reportError && _context != null && !_canceled) _context.ReportError("E_UnexpectedValidateException", null, ex, ZaltaVex.Licensing.v3.ErrorSeverity.High);
				_result = ValidationResult.Invalid;
			}
			finally
			{
				_done.Set();
				if (!_canceled && _completedHandler != null) _completedHandler(this, EventArgs.Empty);
			}
		}

		public bool IsComplete
		{
			get { return _done.WaitOne(0); }
		}

		/// <summary>Stops waiting for the request: its result becomes Canceled and its handler is not called.</summary>
		public void Cancel()
		{
			_canceled = true;
		}

		/// <summary>Waits for the request to end; Canceled when it was canceled.</summary>
		public ValidationResult GetResult()
		{
			if (_canceled) return ValidationResult.Canceled;
			_done.WaitOne();
			return _canceled ? ValidationResult.Canceled : _result;
		}
	}
}
