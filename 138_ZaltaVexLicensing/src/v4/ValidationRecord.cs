using System;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// One error a validation reported: its id (the name of its text), the limit that reported it, the exception
	/// behind it, its severity and the arguments of its text, with the errors found under it (SubRecords).
	/// </summary>
	[Serializable]
	internal sealed class ValidationRecord
	{
		private readonly string _errorId;
		private readonly Limit _limit;
		private readonly Exception _exception;
		private readonly ErrorSeverity _severity;
		private readonly object[] _args;
		private ValidationRecordCollection _subRecords;

		public ValidationRecord(string errorId, Limit limit, params object[] args)
			: this(errorId, limit, null, ErrorSeverity.Normal, args)
		{
		}

		public ValidationRecord(string errorId, Limit limit, Exception exception, ErrorSeverity severity, params object[] args)
		{
			_errorId = errorId;
			_limit = limit;
			_exception = exception;
			_severity = severity;
			_args = args ?? new object[0];
		}

		public string ErrorId
		{
			get { return _errorId; }
		}

		public Limit Limit
		{
			get { return _limit; }
		}

		public Exception Exception
		{
			get { return _exception; }
		}

		public ErrorSeverity Severity
		{
			get { return _severity; }
		}

		/// <summary>The error's text, formatted with its arguments (the id when no text is found).</summary>
		public string Message
		{
			get { return SR.Resources.GetString(_errorId, true, _args); }
		}

		public ValidationRecordCollection SubRecords
		{
			get
			{
				if (_subRecords == null) _subRecords = new ValidationRecordCollection();
				return _subRecords;
			}
		}

		public override string ToString()
		{
			string text = _limit == null ? Message : string.Format("{0} ({1})", Message, _limit.Name);
			if (_exception != null) text += ": " + _exception.Message;
			if (_subRecords != null && _subRecords.Count > 0) text += Environment.NewLine + "  " + _subRecords.ToString().Replace(Environment.NewLine, Environment.NewLine + "  ");
			return text;
		}
	}
}
