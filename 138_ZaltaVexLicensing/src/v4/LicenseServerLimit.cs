using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Web.UI;
using System.Web.Services.Protocols;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A <see cref="Limit"/> that enforces the license verification with license servers.
	/// </summary>
	internal class LicenseServerLimit : DelayedLimit, IServerLimit
	{
		/// <summary>
		/// Shared by all instances; it holds the three state ids in the order Verified, Denied,
		/// Disconnected.
		/// </summary>
		static readonly List<String> _validationStates = new List<string>() ;

		readonly UriCollection _servers ;

		int _serverRetries = 0 ;
		int _allowedFailures = 0 ;

		bool _isPeriodic = false ;
		int _cachePeriodLength = 0 ;
		DateTime _cachePeriodExpires = DateTime.MinValue ;
		String _validatedMachine = null ;
		String _state ;

		/// <summary>
		/// Provides the Validation State strings for license servers
		/// </summary>
		internal class ValidationStateIds
		{
			/// <summary>
			/// Indicates a successfully verified connection
			/// </summary>
			public const string Verified = "Verified" ;

			/// <summary>
			/// Indicates that we were able to connect to server, but the server denied requests
			/// </summary>
			public const string Denied = "Denied" ;

			/// <summary>
			/// Indicates that we were unable to connect to the sever
			/// </summary>
			public const string Disconnected = "Disconnected" ;
		} ;

		static LicenseServerLimit()
		{
			_validationStates.Add(ValidationStateIds.Verified) ;
			_validationStates.Add(ValidationStateIds.Denied) ;
			_validationStates.Add(ValidationStateIds.Disconnected) ;
		}

		public LicenseServerLimit()
		{
			_servers = new UriCollection() ;
			_servers.Changed += new CollectionEventHandler(_addresses_Changed) ;
		}

		/// <summary>
		/// Indicates how many failures are allowed before the program is disabled.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Obsolete("Use the Disconnected substate instead.")]
		public int AllowedFailures
		{
			get { return _allowedFailures ; }
			set
			{
				AssertNotReadOnly() ;
				if (_allowedFailures != value)
				{
					_allowedFailures = value ;
					OnChanged("AllowedFailures") ;
				}
			}
		}

		/// <summary>
		/// If <see cref="IsPeriodic"/>==true, indicates the date and time by which the client must call server. Otherwise it is not used.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public DateTime CachePeriodExpires
		{
			get { return _cachePeriodExpires ; }
			set
			{
				AssertNotReadOnly() ;
				if (_cachePeriodExpires != value)
				{
					_cachePeriodExpires = value ;
					OnChanged("CachePeriodExpires") ;
				}
			}
		}

		/// <summary>
		/// If <see cref="IsPeriodic"/>==true, indicates the time span between when <see cref="CachePeriodExpires"/> would be set.
		/// </summary>
		public int CachePeriodLength
		{
			get { return _cachePeriodLength ; }
			set
			{
				AssertNotReadOnly() ;
				if (_cachePeriodLength != value)
				{
					_cachePeriodLength = value ;
					OnChanged("CachePeriodLength") ;
				}
			}
		}

		public override string Description
		{
			get { return  SR.GetString("M_LicenseServerLimitDescription") ; }
		}

		/// <see cref="Limit.ValidationStates"/>
		public override IList<String> ValidationStates
		{
			get { return _validationStates ; }
		}

		/// <see cref="Limit.State"/>
		public override string State
		{
			// Before any server attempt the state reads as Disconnected.
			get { return _state != null ? _state : ValidationStateIds.Disconnected ; }
		}

		/// <summary>
		/// Indicates if the the license server should be contacted once (false) or periodically (true).
		/// </summary>
		/// <remarks>
		/// Some license servers wish the client to check in regularly. If <b>IsPeriodic</b> is true, then the client contacts
		/// the server once every checkin period, and only validates the license offline between those periods.
		/// The checkin period is <see cref="CachePeriodLength"/>. 
		/// </remarks>
		public bool IsPeriodic
		{
			get { return _isPeriodic ; }
			set
			{
				AssertNotReadOnly() ;
				if (_isPeriodic != value)
				{
					_isPeriodic = value ;
					OnChanged("IsPeriodic") ;
				}
			}
		}

		public override string Name
		{
			get { return "License Server" ; }
		}

		/// <summary>
		/// Indicates how many more tries to contact the license server should be tried before failing
		/// </summary>
		public int ServerRetries
		{
			get { return _serverRetries ; }
			set
			{
				AssertNotReadOnly() ;
				if (_serverRetries != value)
				{
					_serverRetries = value ;
					OnChanged("ServerRetries") ;
				}
			}
		}

		/// <summary>
		/// A list of URLs for license servers to contact
		/// </summary>
		public UriCollection Servers
		{
			get { return _servers ; }
		}

		/// <summary>
		/// Indicates the machine used to validate this license.
		/// </summary>
		/// <remarks>
		/// In periodic licensing, the license server will only renew the period for the same computer
		/// it validates the first time.  Renewals on other computers will only update the server record 
		/// of how many licenses are being used, but will not prevent the computer from expiring after
		/// the normal period. This is to prevent a license from being shared between computers.
		/// </remarks>
		[System.ComponentModel.Browsable(false)]
		public String ValidatedMachine 
		{
			get { return _validatedMachine ; }
			set
			{
				AssertNotReadOnly() ;
				if (_validatedMachine != value)
				{
					_validatedMachine = value ;
					OnChanged("ValidatedMachine") ;
				}
			}
		}

		/// <summary>
		/// Prevents the license from being changed
		/// </summary>
		protected internal override void MakeReadOnly()
		{
			// The server list must be frozen as well, otherwise Servers stays editable after the
			// limit is made read-only.
			base.MakeReadOnly () ;
			_servers.MakeReadOnly() ;
		}

		/// <summary>
		/// Validates the license with the servers list in <see cref="Servers"/>.
		/// </summary>
		/// <param name="context">The <see cref="SecureLicenseContext"/> within which to evaluate restriction.</param>
		/// <param name="reportError">Indicates whether any failure cause by this method should be reported in the 
		/// <paramref name="context"/>. If <see cref="DelayValidate"/> this need not be reported when called.
		/// </param>
		/// <returns>true if the server validated the license request</returns>
		public ValidationResult ValidateAtServer(SecureLicenseContext context, bool reportError)
		{
			return ValidateAtServerInternal(context, reportError, null) ;
		}

		public AsyncValidationRequest ValidateAtServerAsync(SecureLicenseContext context, bool reportError, EventHandler completedHandler)
		{
			// Runs the same server check as ValidateAtServer, but asynchronously; completedHandler
			// is invoked when it finishes.
			return new AsyncValidationRequest(new AsyncValidationMethod(ValidateAtServerInternal), context, 
				reportError, null, completedHandler);
		}


		/// <summary>
		/// Renews the cache period of a license at the server. Called by by the license server.
		/// </summary>
		/// <param name="machineProfile">The machine profile being using to renew the period.</param>
		/// <param name="context">The <see cref="IServerRequestContext"/> indicating which data store to use to renew the period.</param>
		/// <returns>true if the period was renewed; false if the license does not allow renewing or this license is not this</returns>
		public bool RenewPeriod(String machineProfile, IServerRequestContext context)
		{
			AssertNotReadOnly() ;

			// Renewal applies only to periodic licences and needs a machine profile.
			if (!_isPeriodic || machineProfile == null)
				return false ;

			// The server supplies its own clock through the context; without a context UtcNow is
			// used. With a 24-hour length and now at 10:00, the period expires at 10:00 the next
			// day.
			DateTime now = context == null ? DateTime.UtcNow : context.CurrentDateAndTime ;
			CachePeriodExpires = now.AddHours(_cachePeriodLength) ;
			ValidatedMachine = machineProfile ;
			
			return true ;
		}

		/// <see cref="RenewPeriod(String, IServerRequestContext)"/>
		public bool RenewPeriod(String machineProfile)
		{
			return RenewPeriod(machineProfile, null) ;
		}

		/// <summary>
		/// Forces license server to be contacted if cache period expired.
		/// </summary>
		/// <remarks>
		/// If the cache expired, the license server is contacted otherwise the restriction defers to another Limit.
		/// </remarks>
		protected internal override ValidationResult DelayValidate(SecureLicenseContext context)
		{
			bool realValidate = true ;
			bool serverGranted = false ;

			// After a first attempt in this context, the cached state is reused without calling
			// the server again. The result is Valid if the state is Verified or a child limit
			// handles it.
			if (context.Items[this.UniqueId + ".Tried"] != null && _state != null)
			{
				if (_state == ValidationStateIds.Verified)
					return ValidationResult.Valid ;
				else if (Limits.HasStateLimits(_state))
					return ValidationResult.Valid ;
				else
					return ValidationResult.Invalid ;
			}

			// Mark as tried before calling the server, and default the state to Denied. The server
			// call overwrites it with Verified, Denied or Disconnected where it can.
			context.Items[this.UniqueId + ".Tried"] = this ;
			_state = ValidationStateIds.Denied ;

			if (!_isPeriodic)
				return DoValidateAtServer(context) ;
			else if (_validatedMachine != null && _cachePeriodExpires > context.CurrentDateAndTime &&
				MachineProfile.CompareHash(_validatedMachine, MachineProfile.Profile, false) == 0)
			{
				realValidate = false ;
				serverGranted = true ;
				_state = ValidationStateIds.Verified ;
			}

			if (realValidate)
			{
				ValidationResult result = DoValidateAtServer(context) ;
				// Retry is passed straight up so the caller can retry with another licence.
				if (result == ValidationResult.Retry)
					return result ;
				serverGranted = result == ValidationResult.Valid ;
			}
			else
			{
				// Background renewal runs at most once per local calendar day, and at most once
				// per runtime through the RuntimeState flag. RenewFinished records the day.
				object scheduled = GetPersistentData("LastAutoCheck", null, PersistentDataLocationType.SharedOrUser) ;
				if (scheduled == null || new DateTime((long)scheduled).Date < DateTime.Now.Date)
				{
					if (License.RuntimeState[UniqueId + "AutoRenew"] == null)
					{
						License.RuntimeState[UniqueId + "AutoRenew"] = true ;
						ValidateAtServerAsync(context, false, new EventHandler(RenewFinished)) ;
					}
				}
			}

			// A failed server check still counts as Valid when a child limit handles the resulting
			// state.
			if (!serverGranted && !Limits.HasStateLimits(_state))
				return ValidationResult.Invalid ;
			else
				return ValidationResult.Valid ;
		}

		protected override ValidationResult DelayGranted(SecureLicenseContext context)
		{
			ValidationResult res = DelayValidate(context) ;
			if (res != ValidationResult.Valid)
				return res ;
			return ValidationResult.Valid ;
		}

		private ValidationResult DoValidateAtServer(SecureLicenseContext context)
		{
			ValidationResult result = ValidateAtServer(context, true) ;

			if (result == ValidationResult.Retry)
				return result ;

			if (result == ValidationResult.Valid)
				_state = ValidationStateIds.Verified ;

			return result ;
		}

		protected override bool ReadFromXml(XmlReader reader)
		{
			if (!base.ReadFromXml(reader))
				return false ;

			// Period fields are read only when isPeriodic is "true". A missing cachePeriodLength
			// means 24 hours, which matches WriteToXml omitting 24.
			_servers.Clear() ;

			String val = reader.GetAttribute("allowedFailures") ;
			if (val != null)
				_allowedFailures = Toolbox.FastParseInt32(val) ;
			else
				_allowedFailures = 0 ;

			val = reader.GetAttribute("serverRetries") ;
			if (val != null)
				_serverRetries = Toolbox.FastParseInt32(val) ;
			else
				_serverRetries = 0 ;

			_isPeriodic = reader.GetAttribute("isPeriodic") == "true" ;
			if (_isPeriodic)
			{
				val = reader.GetAttribute("cachePeriodLength") ;
				if (val != null)
					_cachePeriodLength = Toolbox.FastParseInt32(val) ;
				else
					_cachePeriodLength = 24 ;

				val = reader.GetAttribute("cachePeriodExpires") ;
				if (val != null)
					_cachePeriodExpires = Toolbox.FastParseSortableDate(val) ;
				else
					_cachePeriodExpires = DateTime.MinValue ;

				_validatedMachine = reader.GetAttribute("validatedMachine") ;
			}

			if (reader.IsEmptyElement)
			{
				reader.Read() ;
				return true ;
			}
			reader.Read() ;

			while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					switch (reader.Name)
					{
						case "Server":
							val = reader.GetAttribute("address") ;
							// A Server element without an address fails the read.
							if (val == null)
								return false ;
							// Addresses are XML-encoded on write and decoded here.
							_servers.Add(Toolbox.XmlDecode(val)) ;
							reader.Read() ;
							break ;
						case "Limit":
							if (!ReadChildLimit(reader))
								return false ;
							break ;
						default:
							reader.Skip() ;
							break ;
					}
				}
				else
				{
					reader.Read() ;
					break ;
				}
			}

			return true ;
		}

		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			base.WriteToXml (writer, signing);

			if (_allowedFailures != 0)
				writer.WriteAttributeString("allowedFailures", _allowedFailures.ToString()) ;

			if (_isPeriodic)
			{
				writer.WriteAttributeString("isPeriodic", "true") ;
				if (_cachePeriodLength != 24)
					writer.WriteAttributeString("cachePeriodLength", _cachePeriodLength.ToString()) ;
				if (_validatedMachine != null)
					writer.WriteAttributeString("validatedMachine", _validatedMachine) ;
				if (_cachePeriodExpires != DateTime.MinValue)
					writer.WriteAttributeString("cachePeriodExpires", Toolbox.FormatSortableDate(_cachePeriodExpires)) ;
			}

			// Only positive retry counts are written; a missing attribute reads back as 0.
			if (_serverRetries > 0)
				writer.WriteAttributeString("serverRetries", _serverRetries.ToString()) ;

			foreach(String serv in _servers)
			{
				writer.WriteStartElement("Server") ;
				writer.WriteAttributeString("address", Toolbox.XmlEncode(serv)) ;
				writer.WriteEndElement() ;
			}

			return true ;
		}

		private void _addresses_Changed(object sender, CollectionEventArgs e)
		{
			OnCollectionChanged(sender, "Servers", e) ;
		}

		private void RenewFinished(object sender, EventArgs e)
		{
			SetPersistentData("LastAutoCheck", DateTime.Now.Ticks) ;
		}

		/// <summary>
		/// Tries each server in order, and the first success decides the result. No servers gives
		/// Invalid without any call and leaves _state unchanged.
		/// </summary>
		private ValidationResult ValidateAtServerInternal(SecureLicenseContext context, bool reportError, Object[] args)
		{
			ValidationRecord record = new ValidationRecord("E_CannotValidateAtServer", this) ;
			if (_servers.Count == 0)
			{
				record.SubRecords.Add("E_NoServersDefined", this, null, ErrorSeverity.Low) ;
				return ValidationResult.Invalid ;
			}

			try
			{
				bool couldNotConnect = false ;
				foreach (String server in _servers)
				{
					ServerResult result = context.CallServer("VALIDATE", server, this, null, null, false);
					if (result.Success)
					{
						if (result.Retry)
							return ValidationResult.Retry;

						// If the returned licence contains this limit, its period, machine and
						// signature are copied under AsyncLock, because this method also runs from
						// ValidateAtServerAsync. Otherwise validation is retried with the returned
						// licence.
						if (result.CopyLicense != null)
						{
							LicenseServerLimit lsl = result.CopyLicense.Limits.FindLimitById(this.LimitId) as LicenseServerLimit ;
							if (lsl != null)
							{
								lock (SecureLicenseManager.AsyncLock)
								{
									_cachePeriodExpires = lsl._cachePeriodExpires ;
									_validatedMachine = lsl._validatedMachine ;
									License.Signature = result.CopyLicense.Signature ;
								}
								return ValidationResult.Valid ;
							}
							else
								return context.RetryWith(result.CopyLicense.LicenseFile, result.CopyLicense.LicenseId) ;
						}

						return ValidationResult.Valid;
					}

					// An inner WebException counts as a disconnect. An inner SoapException, or a
					// SecureLicenseException with no inner exception, counts as a denial. If any
					// server denies, the final state is Denied; if none does, it is Disconnected.
					bool isDisconnect = false, isDenial = false ;
					if (result.Exception != null)
					{
						if (result.Exception.InnerException is System.Net.WebException)
							isDisconnect = true ;
						if (result.Exception.InnerException is SoapException || (result.Exception is SecureLicenseException && result.Exception.InnerException == null))
							isDenial = true ;
					}
					if (!isDisconnect)
					{
						if (isDenial)
							couldNotConnect = true ;
					}

					if (reportError)
					{
						SecureLicenseException sle = result.Exception as SecureLicenseException;
						// Outside developer mode a SecureLicenseException is reported by its error
						// id only; anything else is reported with the full exception.
						if (sle == null || context.RequestInfo.DeveloperMode)
							record.SubRecords.Add("E_UnexpectedErrorFromServer", this, result.Exception, ErrorSeverity.High, new object[] { server });
						else
							record.SubRecords.Add(sle.ErrorId, this, null, ErrorSeverity.High, new object[] { server });
					}
				}

				if (reportError)
					context.ReportError(record) ;

				_state = couldNotConnect ? ValidationStateIds.Denied : ValidationStateIds.Disconnected ;

				return ValidationResult.Invalid ;
			}
			catch (System.Threading.ThreadAbortException ex)
			{
				// The runtime re-raises ThreadAbortException at the end of this catch block, so
				// the record entry is added but the return value does not reach the caller.
				record.SubRecords.Add("E_AbortedByUser", this, ex, ErrorSeverity.Low) ;
				return ValidationResult.Invalid ;
			}
		}
	}
}
