using System;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A licence condition that holds once the product is registered: the user registers online
	/// (RegisterOnlinePanel), which sends the registration fields to the limit's servers (RegisterAsync).
	/// No registration is recorded by this program and no licence server answers it, so the limit
	/// reports E_NotRegistered and is Invalid.
	/// </summary>
	[Serializable]
	internal class RegistrationLimit : SuperFormLimit, IServerLimit, IPurchaseLimit
	{
		readonly UriCollection _servers = new UriCollection();
		readonly StringCollection _requiredFields = new StringCollection();
		readonly System.Collections.Generic.List<CustomRegistrationField> _customFields = new System.Collections.Generic.List<CustomRegistrationField>();

		/// <summary>The address of the logo the registration page shows, or null for none.</summary>
		public string LogoResource { get; set; }

		/// <summary>Whether the product must be registered (the page offers no "register later").</summary>
		public bool IsMandatory { get; set; }

		/// <summary>The address of the privacy policy the registration page links to, or null.</summary>
		public string PrivacyPolicyAddress { get; set; }

		/// <summary>Whether the registration may be kept without reaching a server.</summary>
		public bool CanSkipServer { get; set; }

		/// <summary>Whether the registration page offers to activate right after registering.</summary>
		public bool ShowActivationOption { get; set; }

		/// <summary>The input mask of the serial number field (as PromptMaskedEdit reads it), or null for none.</summary>
		public string SerialNumberMask { get; set; }

		/// <summary>The address where the product is bought, or null.</summary>
		public string PurchaseUrl { get; set; }

		/// <summary>The fields that must be filled (Name, Organization, SerialNumber, custom field names), compared case-insensitively.</summary>
		public StringCollection RequiredFields
		{
			get { return _requiredFields; }
		}

		/// <summary>The fields the page asks for beyond name, organization and serial number.</summary>
		public System.Collections.Generic.List<CustomRegistrationField> CustomFields
		{
			get { return _customFields; }
		}

		/// <summary>The user chose not to register: accepted (the page closes) unless registering is mandatory. The limit stays Invalid.</summary>
		public bool DontRegister(SecureLicenseContext context)
		{
			return !IsMandatory;
		}

		/// <summary>The user chose to register later: accepted (the page closes) unless registering is mandatory. The limit stays Invalid.</summary>
		public bool RegisterLater(SecureLicenseContext context)
		{
			return !IsMandatory;
		}

		/// <summary>
		/// The licence of this licence's file that <paramref name="serialNumber"/> unlocks, or null. No serial number
		/// is accepted by this program (SecureLicenseContext.CheckSerialNumber): null.
		/// </summary>
		public SecureLicense FindTargetLicense(SecureLicenseContext context, string serialNumber)
		{
			if (serialNumber == null || License == null || License.LicenseFile == null) return null;
			foreach (SecureLicense license in License.LicenseFile.Licenses)
			{
				int amount;
				byte[] values;
				if (context.CheckSerialNumber(serialNumber, license.SerialNumberInfo, out amount, out values)) return license;
			}
			return null;
		}

		public override string Name
		{
			get { return "Registration"; }
		}

		public override string Description
		{
			get { return SR.GetString("M_RegistrationLimitDescription"); }
		}

		/// <summary>The servers the registration is sent to, tried in turn.</summary>
		public UriCollection Servers
		{
			get { return _servers; }
		}

		/// <summary>The product is not registered: the error is reported and the limit is Invalid.</summary>
		public override ValidationResult Validate(SecureLicenseContext context)
		{
			return context.ReportError("E_NotRegistered", this);
		}

		public override PeekResult Peek(SecureLicenseContext context)
		{
			return PeekResult.Invalid;
		}

		/// <summary>Sends the registration <paramref name="values"/> on its own thread; <paramref name="completedHandler"/> is called when it ends.</summary>
		public AsyncValidationRequest RegisterAsync(SecureLicenseContext context, bool reportError, LicenseValuesDictionary values, EventHandler completedHandler)
		{
			return new AsyncValidationRequest(RegisterInternal, context, reportError, new object[] { values }, completedHandler);
		}

		/// <summary>
		/// Tries each server in turn; every failure is added to one record, reported when all servers failed.
		/// A server that accepts the registration returns the licence validation is retried with.
		/// </summary>
		private ValidationResult RegisterInternal(SecureLicenseContext context, bool reportError, object[] args)
		{
			LicenseValuesDictionary values = args == null || args.Length == 0 ? null : args[0] as LicenseValuesDictionary;
			ValidationRecord rec = new ValidationRecord("E_CannotRegisterAtServer", this, null, ErrorSeverity.Normal);

			if (_servers.Count == 0)
				rec.SubRecords.Add("E_NoServersDefined", this, null, ErrorSeverity.Low);

			foreach (string serverUri in _servers)
			{
				ServerResult result = context.CallServer("REGISTER", serverUri, this, null, values, false);

				if (result.Success)
				{
					if (result.Retry || result.CopyLicense == null)
						return ValidationResult.Retry;
					return context.RetryWith(result.CopyLicense.LicenseFile, result.CopyLicense.LicenseId);
				}

				if (result.Exception != null)
				{
					SecureLicenseException sle = result.Exception as SecureLicenseException;
					rec.SubRecords.Add(sle != null ? sle.ErrorId : "E_UnexpectedErrorFromServer", this, result.Exception, ErrorSeverity.High, serverUri);
				}
			}

			if (reportError)
				context.ReportError(rec);

			return ValidationResult.Invalid;
		}

		protected override bool ReadFromXml(XmlReader reader)
		{
			if (!base.ReadFromXml(reader))
				return false;

			_servers.Clear();

			if (reader.IsEmptyElement)
			{
				reader.Read();
				return true;
			}
			reader.Read();

			while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					switch (reader.Name)
					{
						case "Server":
							string val = reader.GetAttribute("address");
							if (val == null)
								return false;
							_servers.Add(Toolbox.XmlDecode(val));
							reader.Read();
							break;
						case "Limit":
							if (!ReadChildLimit(reader))
								return false;
							break;
						default:
							reader.Skip();
							break;
					}
				}
				else
				{
					reader.Read();
					break;
				}
			}

			return true;
		}

		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			if (!base.WriteToXml(writer, signing))
				return false;

			foreach (string server in _servers)
			{
				writer.WriteStartElement("Server");
				writer.WriteAttributeString("address", Toolbox.XmlEncode(server));
				writer.WriteEndElement();
			}
			return true;
		}
	}
}
