using System;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// One error a validation reported: its id (the name of its text), what reported it (a limit, an activation
	/// profile...), the exception
	/// behind it, its severity and the arguments of its text, with the errors found under it (SubRecords).
	/// </summary>
	[Serializable]
	internal sealed class ValidationRecord
	{
		private readonly string _errorId;
		private readonly object _source;
		private readonly Exception _exception;
		private readonly ErrorSeverity _severity;
		private readonly object[] _args;
		private ValidationRecordCollection _subRecords;

		public ValidationRecord(string errorId, object source, params object[] args)
			: this(errorId, source, null, ErrorSeverity.Normal, args)
		{
		}

		public ValidationRecord(string errorId, object source, Exception exception, ErrorSeverity severity, params object[] args)
		{
			_errorId = errorId;
			_source = source;
			_exception = exception;
			_severity = severity;
			_args = args ?? new object[0];
		}

		public string ErrorId
		{
			get { return _errorId; }
		}

		/// <summary>What reported the error.</summary>
		public object Source
		{
			get { return _source; }
		}

		/// <summary>The limit that reported the error, or null when something else did.</summary>
		public Limit Limit
		{
			get { return _source as Limit; }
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
			Limit limit = Limit;
			string text = limit == null ? Message : string.Format("{0} ({1})", Message, limit.Name);
			if (_exception != null) text += ": " + _exception.Message;
			if (_subRecords != null && _subRecords.Count > 0) text += Environment.NewLine + "  " + _subRecords.ToString().Replace(Environment.NewLine, Environment.NewLine + "  ");
			return text;
		}
	}
}
