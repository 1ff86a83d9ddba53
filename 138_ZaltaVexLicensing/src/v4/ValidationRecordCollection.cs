using System;
using System.Collections.ObjectModel;
using System.Text;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>The errors a validation reported, in the order reported.</summary>
	[Serializable]
	internal sealed class ValidationRecordCollection : Collection<ValidationRecord>
	{
		public ValidationRecordCollection()
		{
		}

		public ValidationRecordCollection(ValidationRecord[] records)
		{
			if (records == null) return;
			foreach (ValidationRecord record in records)
				if (record != null) Add(record);
		}

		public ValidationRecord Add(string errorId, object source, Exception exception, ErrorSeverity severity, params object[] args)
		{
			ValidationRecord record = new ValidationRecord(errorId, source, exception, severity, args);
			Add(record);
			return record;
		}

		/// <summary>One record a line.</summary>
		public override string ToString()
		{
			StringBuilder text = new StringBuilder();
			foreach (ValidationRecord record in this)
			{
				if (text.Length > 0) text.Append(Environment.NewLine);
				text.Append(record.ToString());
			}
			return text.ToString();
		}
	}
}
