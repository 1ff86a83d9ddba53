/*
 * Defines a serializable licensing exception whose Message and DetailedMessage are looked up in
 * string resources keyed by its error id, using the constructor arguments as format arguments.
 * Every constructor chains to the four-argument one, which stores the id and runs Initialize.
 * GetObjectData and ToString run Initialize again before they use the messages. Only message, id,
 * detailed message and severity are written during serialization. Static helpers render any
 * exception, its inner chain and its stack trace as text, and a debug mode adds a file position
 * for each frame.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ZaltaVex.Licensing.v4;

namespace ZaltaVex.Licensing.v3 {
	[Serializable]
	internal partial class SecureLicenseException : Exception, System.Runtime.Serialization.ISerializable {

		private string _detailedMessage;
		private string _message;
		private object[] _args;
		private string _errorId;

		public SecureLicenseException(string errorId, Exception innerException, params object[] args) : this(errorId, innerException, ErrorSeverity.Normal, args) {
		}

		public SecureLicenseException(string errorId, Exception innerException) : this(errorId, innerException, ErrorSeverity.Normal, new object[] {}) {
		}
		
		public SecureLicenseException(string errorId, params object[] args) : this(errorId, null, ErrorSeverity.Normal, args) {
		}
		
		public SecureLicenseException(string errorId) : this(errorId, null, ErrorSeverity.Normal, new object[] {}) {
		}

		/// <summary>
		/// _message starts equal to _errorId. Initialize relies on that equality to know the
		/// message has not yet been replaced by resource text.
		/// </summary>
		public SecureLicenseException(string errorId, Exception innerException, ErrorSeverity severity, object[] args) : base(errorId, innerException) {
			_errorId = errorId;
			_message = errorId;
			_severity = severity;
			_args = args;
			Initialize();
		}

		/// <summary>
		/// Marked non-serialized, but GetObjectData writes the severity explicitly, so it still
		/// survives a round trip.
		/// </summary>
		[NonSerialized]
		private ErrorSeverity _severity = ErrorSeverity.Normal;
		[NonSerialized]
		private System.Collections.Specialized.NameValueCollection _additionalInformation = new System.Collections.Specialized.NameValueCollection();
		/// <summary>
		/// GetObjectData does not write this collection, so after deserialization the initializer
		/// leaves it empty.
		/// </summary>
		private ValidationRecordCollection _validationRecords = new ValidationRecordCollection();

		// This is used for deserializing
		protected SecureLicenseException(SerializationInfo info, StreamingContext context) : base(info, context) {
			// After deserialization _args is null and _additionalInformation is a fresh empty
			// collection, because only the four written values are read back.
			if(info != null) {
				_message = info.GetString("message");
				_errorId = info.GetString("errorId");
				_detailedMessage = info.GetString("detailedMessage");
				_severity = (ErrorSeverity)info.GetValue("severity", typeof(ErrorSeverity));
			}
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand,SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			if(info != null) {
				// Resolving the messages first means the serialized message fields hold resource
				// text rather than the bare error id.
				Initialize();
				base.GetObjectData(info, context);
				info.AddValue("message", _message);
				info.AddValue("errorId", _errorId);
				info.AddValue("detailedMessage", _detailedMessage);
				info.AddValue("severity", _severity);
			}
		}

		public override string Message {
			get {
				return _message;
			}
		}

		public string ErrorId {
			get {
				return _errorId;
			}
		}

		public ErrorSeverity Severity {
			get {
				return _severity;
			}
		}

		public string DetailedMessage {
			get {
				return _detailedMessage;
			}
			set {
				_detailedMessage = value;
			}
		}

		public ValidationRecordCollection ValidationRecords {
			get {
				return _validationRecords;
			}
		}

		private void Initialize() {
			string tmpMessage = null;
			// An exception type declared in another assembly looks up its strings in that
			// assembly's resources, named after the assembly. Types in SecureLicense's assembly
			// reuse the shared _sr.
			StaticResources sr = (this.GetType().Assembly == typeof(SecureLicense).Assembly) ? _sr : new StaticResources(this.GetType().Assembly.GetName().Name);
			if(_detailedMessage == null) {
				// For example, id "E_X" is looked up as "E_XDetailed". An empty result, or one
				// equal to the key itself, leaves the detailed message null.
				string messageKey = _errorId + "Detailed";
				tmpMessage = sr.GetString(messageKey, true, _args);
				if(tmpMessage == null || tmpMessage.Length == 0 || tmpMessage == messageKey) {
					_detailedMessage = null;
				} else {
					_detailedMessage = tmpMessage;
				}
			}
			// This runs only while the message is still the raw id. It tries the chosen resources
			// first and then the shared _sr.
			if(_message == _errorId) {
				tmpMessage = sr.GetString(_errorId, true, _args);
				if(tmpMessage == null || tmpMessage.Length == 0 || tmpMessage == _errorId) {
					tmpMessage = _sr.GetString(_errorId, true, _args);
					if(tmpMessage != null && tmpMessage.Length >= 0) {
						_message = tmpMessage;
					}
				} else {						
					_message = tmpMessage;
				}
			}
			// Each argument is recorded as "Arg0", "Arg1" and so on, with a null argument stored
			// as a null value.
			if(_args != null) {
				for(int i = 0;i < _args.Length; i++) {
					_additionalInformation.Add("Arg" + i, _args[i] == null ? null : _args[i].ToString());
				}
			}
		}
		
		public override string ToString() {
			Initialize();

			// Validation records, when present, follow the base text after a "----" separator
			// line.
			if(_validationRecords.Count > 0) {
				return string.Format("{0}\r\n----\r\n{1}", base.ToString(), _validationRecords.ToString());
			} else {
				return base.ToString();
			}
		}

		public static string FormatException(Exception ex) {
			return FormatException(ex, false);
		}

		/// <summary>
		/// The output is "Name: Message", or just the type name when the message is empty. A
		/// tab-indented detailed message follows on a new line, then the inner exception, then the
		/// stack trace. A null exception gives an empty string.
		/// </summary>
		public static string FormatException(Exception ex, bool debugMode) {
			if(ex == null) {
				return "";
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string exName = ex.GetType().Name;
			if(ex.Message != null && ex.Message.Length > 0) {
				sb.AppendFormat(CultureInfo.InvariantCulture, "{0}: {1}", exName, ex.Message);
			} else {
				sb.Append(exName);
			}
			SecureLicenseException de = ex as SecureLicenseException;
			if(de != null && de.DetailedMessage != null) {
				sb.Append(Environment.NewLine);
				sb.Append('\t');
				sb.Append(de.DetailedMessage);
			}
			// The inner exception is formatted recursively without debug mode and closed with an
			// "--- EOE ---" marker line.
			if(ex.InnerException != null) {
				sb.Append(" ---> ");
				sb.Append(FormatException(ex.InnerException));
				sb.Append(Environment.NewLine);
				sb.Append("   --- EOE ---");
				sb.Append(Environment.NewLine);
			}
			if(ex.StackTrace != null) {
				sb.Append(Environment.NewLine);
				sb.Append(FormatStackTrace(ex, debugMode));
			}
			return sb.ToString();
		}

		public static string FormatStackTrace(Exception ex) {
			return FormatStackTrace(ex, false);
		}

		public static string FormatStackTrace(Exception ex, bool debugMode) {
			if(ex == null) {
				return "";
			}
			// Outside debug mode the runtime's own stack trace text is returned unchanged.
			if(!debugMode) {
				return ex.StackTrace;
			}
			System.Diagnostics.StackTrace stack = new System.Diagnostics.StackTrace(ex, true); 
			return FormatStackTrace(stack, ex.Message);
		}

		/// <summary>
		/// Each frame is indented four spaces and rendered as
		/// Namespace.Type.Method&lt;T1,T2&gt;(Type name, ...). Frames are separated by newlines
		/// with none after the last, so a stack with no frames yields an empty string.
		/// </summary>
		internal static string FormatStackTrace(System.Diagnostics.StackTrace stack, string message) {
			const string fileErrorFormat = "{0}({1},{2}): {3} ";
			string newline = Environment.NewLine;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(255);
			for(int i = 0; i < stack.FrameCount; i++) {
				System.Diagnostics.StackFrame sf = stack.GetFrame(i); 
				sb.Append("    ");
				// A file position is written only when the frame has an IL offset and its file
				// name can be read. A SecurityException while reading the name just drops the
				// position.
				if(sf.GetILOffset() != -1) {
					string fileName = null;
					try {
						fileName = sf.GetFileName();
					} catch (System.Security.SecurityException) {				
					}
					if(fileName != null) {
						sb.AppendFormat(CultureInfo.InvariantCulture, 
							fileErrorFormat, 
							fileName, 
							sf.GetFileLineNumber(),
							sf.GetFileColumnNumber() - 1,
							message);
					}
				}
				System.Reflection.MethodBase mb = sf.GetMethod();
				Type type = mb.DeclaringType;
				if(type != null) {
					string declarationNamespace = type.Namespace;
					if(declarationNamespace != null) {
						sb.Append(declarationNamespace);
						sb.Append(".");
					}
					sb.Append(type.Name);
					sb.Append(".");
				}
				sb.Append(mb.Name);
				System.Reflection.MethodInfo restrictedMi = mb as System.Reflection.MethodInfo;
				if(restrictedMi != null && restrictedMi.IsGenericMethod) {
					Type[] gettp = restrictedMi.GetGenericArguments();
					sb.Append("<"); 
					// fout is 1 only on the first pass, so a comma goes before every generic
					// argument except the first.
					for(int j = 0, fout = 1; j< gettp.Length; j++, fout = 0) {
						if(fout == 0) {
							sb.Append(",");
						}
						sb.Append(gettp[j].Name);
					}
					sb.Append(">");
				}
				sb.Append("(");
				System.Reflection.ParameterInfo[] pi = mb.GetParameters();
				for(int j = 0; j < pi.Length; j++) {
					string parameterType = "<UnknownType>";
					if(pi[j].ParameterType != null) {
						parameterType = pi[j].ParameterType.Name;
					}
					sb.Append((j != 0 ? ", " : "") + parameterType + " " + pi[j].Name);
				}
				sb.Append(")");
				if(i != stack.FrameCount - 1) {
					sb.Append(newline);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Shared resources for this assembly. Initialize uses them directly and as the fallback
		/// for the message lookup.
		/// </summary>
		private static StaticResources _sr = new StaticResources("ZaltaVex.Licensing.v3");
	}
	
}
