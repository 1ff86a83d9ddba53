/*
 * Builds the exceptions raised when an IDF file cannot be read, with messages taken from resource
 * strings. Create shortens the file name to its last path segment and asks GetExceptionTypeMessage
 * for the type-specific text. It then fills the ErrorMessageFormatString resource with the short
 * file name as {0}, that text as {1}, the line number as {2} and the raw line as {3}. The private
 * constructor passes the finished message to CommandException and keeps the type, short name, line
 * number and line alongside it.
 */
using OblaLio;
using System;
using System.IO;

namespace Idf.Reader
{
	public class IdfReaderException : CommandException
	{
		private readonly IdfReaderExceptionType exceptionType;
		private readonly string fileName;
		private readonly int lineNo;
		private readonly string fullLine;

		/// <summary>
		/// Picks a pair of resource formats by exception type. The record-level format receives
		/// recordNumber as {0} and fieldName as {1}, while the name-level one receives only
		/// recordNumber. For example, MissingField with field "X" formats
		/// ErrorMissingFieldForRecord.
		/// </summary>
		public static string GetExceptionTypeMessage(IdfReaderExceptionType exceptionType, int recordNumber, string fieldName)
		{
			string nameLevelFormat = string.Empty;
			string recordLevelFormat = string.Empty;
			switch (exceptionType)
			{
				case IdfReaderExceptionType.MissingField: nameLevelFormat = Resource_Files.Resources.ErrorMissingField;
					recordLevelFormat = Resource_Files.Resources.ErrorMissingFieldForRecord;
					break;
				case IdfReaderExceptionType.PrematureEndOfFile: nameLevelFormat = Resource_Files.Resources.ErrorPrematureEndOfFile;
					recordLevelFormat = Resource_Files.Resources.ErrorPrematureEndOfFileForRecord;
					break;
				case IdfReaderExceptionType.InvalidDouble: nameLevelFormat = Resource_Files.Resources.ErrorInvalidDouble;
					recordLevelFormat = Resource_Files.Resources.ErrorInvalidDoubleForRecord;
					break;
				case IdfReaderExceptionType.InvalidInteger: nameLevelFormat = Resource_Files.Resources.ErrorInvalidInteger;
					recordLevelFormat = Resource_Files.Resources.ErrorInvalidIntegerForRecord;
					break;
				// Any type without its own case, including values added to the enum later, falls
				// back to the generic parse messages.
				default: nameLevelFormat = Resource_Files.Resources.ErrorParse;
					recordLevelFormat = Resource_Files.Resources.ErrorParseForRecord;
					break;
			}

			// If a resource format holds more placeholders than the arguments supplied, or is
			// malformed, string.Format throws and ErrorUnknown is returned instead.
			try
			{
				if (string.IsNullOrEmpty(fieldName))
				{
					return string.Format(nameLevelFormat, recordNumber);
				}
				else
				{
					return string.Format(recordLevelFormat, recordNumber, fieldName);
				}
			}
			catch (Exception)
			{
				return Resource_Files.Resources.ErrorUnknown;
			}
		}

		public static IdfReaderException Create(IdfReaderExceptionType exceptionType, string fileName, int lineNo, string fullLine, int recordNumber)
		{
			// A null field name routes message selection to the name-level format.
			return Create(exceptionType, fileName, lineNo, fullLine, null, recordNumber);
		}

		public static IdfReaderException Create(IdfReaderExceptionType exceptionType, string fileName, int lineNo, string fullLine, string fieldName, int recordNumber)
		{
			string formatString = Resource_Files.Resources.ErrorMessageFormatString;
			string shortFileName;
			// If Path.GetFileName throws, for instance on illegal path characters, the name is
			// kept unchanged.
			try
			{
				shortFileName = Path.GetFileName(fileName);
			}
			catch (Exception)
			{
				shortFileName = fileName;
			}
			string typeMessage = GetExceptionTypeMessage(exceptionType, recordNumber, fieldName);

			// The exception stores the shortened file name, not the path that was passed in.
			return new IdfReaderException(string.Format(formatString, shortFileName, typeMessage, lineNo, fullLine), exceptionType, shortFileName, lineNo, fullLine);
		}

		/// <summary>
		/// Private, so instances are only built through Create with a fully formatted message.
		/// </summary>
		private IdfReaderException(string message, IdfReaderExceptionType exceptionType, string fileName, int lineNo, string fullLine)
					: base(message)
		{
			this.exceptionType = exceptionType;
			this.fileName = fileName;
			this.lineNo = lineNo;
			this.fullLine = fullLine;
		}
	}
}
