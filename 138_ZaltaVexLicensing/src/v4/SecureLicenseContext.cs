using System;
using System.Collections;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// One validation of a licence: the errors its limits report (ValidationRecords, the last one being
	/// LatestValidationRecord) and the values the limits keep for the length of it (Items). A reported error
	/// makes the validation fail: ReportError answers Invalid.
	/// </summary>
	internal sealed class SecureLicenseContext
	{
		private readonly ValidationRecordCollection _validationRecords = new ValidationRecordCollection();
		private readonly Hashtable _items = new Hashtable();
		private readonly LicenseValidationRequestInfo _requestInfo = new LicenseValidationRequestInfo { SupportInfo = new SupportInfo() };

		public SecureLicenseContext()
		{
		}

		/// <summary>A context for the validation asked for by <paramref name="requestInfo"/> (a new one when null).</summary>
		public SecureLicenseContext(LicenseValidationRequestInfo requestInfo)
		{
			if (requestInfo != null)
			{
				if (requestInfo.SupportInfo == null) requestInfo.SupportInfo = new SupportInfo();
				_requestInfo = requestInfo;
			}
		}

		/// <summary>The context of the validation running on this thread, or null.</summary>
		public static SecureLicenseContext Current
		{
			get { return SecureLicenseManager.CurrentContext; }
		}

		/// <summary>The context resources are read with when none is given: the validation running on this thread.</summary>
		public static SecureLicenseContext ResolveContext
		{
			get { return SecureLicenseManager.CurrentContext; }
		}

		/// <summary>The licence whose resources the forms of this validation show (licres://license/...), or null.</summary>
		public SecureLicense FormResourceLicense { get; set; }

		/// <summary>What the validation was asked for, with the support information the forms and the log show.</summary>
		public LicenseValidationRequestInfo RequestInfo
		{
			get { return _requestInfo; }
		}

		/// <summary>Who supports the product (name, e-mail, phone, web site) and how its forms are shown.</summary>
		public SupportInfo SupportInfo
		{
			get { return _requestInfo.SupportInfo; }
		}

		/// <summary>Whether the licensing form shows its help button: only when someone handles help requests.</summary>
		public bool ShowHelpButton
		{
			get { return SecureLicenseManager.HasHelpHandler; }
		}

		/// <summary>Whether this validation may show the licensing form: only in an interactive process outside a web request.</summary>
		public bool CanShowWindowsForm
		{
			get { return Environment.UserInteractive && !Toolbox.IsWebRequest; }
		}

		/// <summary>Whether the licensing form is being shown for this validation.</summary>
		public bool IsSuperFormVisible { get; internal set; }

		/// <summary>Set when the user has already been shown why the validation fails: no failure report follows.</summary>
		public bool CanSkipFailureReport { get; set; }

		public ValidationRecordCollection ValidationRecords
		{
			get { return _validationRecords; }
		}

		/// <summary>The error reported last, or null.</summary>
		public ValidationRecord LatestValidationRecord
		{
			get { return _validationRecords.Count == 0 ? null : _validationRecords[_validationRecords.Count - 1]; }
		}

		/// <summary>The date and time (UTC) the limits of this validation compare their dates with: this machine's clock.</summary>
		public DateTime CurrentDateAndTime
		{
			get { return DateTime.UtcNow; }
		}

		/// <summary>Values the limits keep while this validation lasts (what was tried, what was used).</summary>
		public Hashtable Items
		{
			get { return _items; }
		}

		/// <summary>The web request this validation runs in, or null outside a web application.</summary>
		public System.Web.HttpContext GetHttpContext()
		{
			return System.Web.HttpContext.Current;
		}

		/// <summary>The page (the handler) of the web request this validation runs in, or null.</summary>
		public System.Web.UI.Control FindWebControl()
		{
			System.Web.HttpContext http = System.Web.HttpContext.Current;
			return http == null ? null : http.Handler as System.Web.UI.Control;
		}

		/// <summary>Whether this validation runs in a request to a web service (an .asmx address), which has no page.</summary>
		public bool IsWebServiceRequest
		{
			get
			{
				System.Web.HttpContext http = System.Web.HttpContext.Current;
				return http != null && http.Request.Path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Puts <paramref name="html"/> into <paramref name="page"/> at <paramref name="location"/> (Inline: into the
		/// page's form, before its controls; Top: before, Bottom: after everything), the page's content first removed
		/// when <paramref name="replaceContent"/>. False (the error reported) when the page cannot take it.
		/// </summary>
		public bool RenderHtml(string html, string id, System.Web.UI.Control page, v3.HtmlLocation location, bool replaceContent)
		{
			if (page == null || html == null) return false;
			try
			{
				if (replaceContent) page.Controls.Clear();
				System.Web.UI.Control target = page;
				System.Web.UI.Page webPage = page as System.Web.UI.Page;
				if (location == v3.HtmlLocation.Inline && webPage != null && webPage.Form != null) target = webPage.Form;
				System.Web.UI.LiteralControl literal = new System.Web.UI.LiteralControl(html);
				if (location == v3.HtmlLocation.Bottom) target.Controls.Add(literal);
				else target.Controls.AddAt(0, literal);
				return true;
			}
			catch (System.Web.HttpException ex)
			{
				ReportError("E_CouldNotRenderHtml", id, ex, ErrorSeverity.Normal);
				return false;
			}
		}

		/// <summary>
		/// Sends the transaction <paramref name="transaction"/> (REGISTER, EXTEND, VALIDATE...) of
		/// <paramref name="limit"/> to the licence server <paramref name="serverUri"/>. No licence server is
		/// reachable from this program: every call fails, so nothing is granted through a server.
		/// </summary>
		public ServerResult CallServer(string transaction, string serverUri, Limit limit, object state, LicenseValuesDictionary values, bool silent)
		{
			return ServerResult.Failed(new SecureLicenseException("E_CouldNotConnectToServer",
				new System.Net.WebException(serverUri, System.Net.WebExceptionStatus.ConnectFailure), serverUri));
		}

		/// <summary>
		/// Checks an extension code entered for <paramref name="limit"/> and gives the amount it extends to. No
		/// extension code is accepted by this program: the answer is always false (amount 0).
		/// </summary>
		public bool CheckLicenseExtension(string code, Limit limit, out int amount)
		{
			amount = 0;
			return false;
		}

		/// <summary>
		/// Checks a serial number against the licence's serial number rules and gives the amount and values it
		/// carries. No serial number is accepted by this program: the answer is always false (nothing given).
		/// </summary>
		public bool CheckSerialNumber(string serialNumber, SerialNumberInfo info, out int amount, out byte[] values)
		{
			amount = 0;
			values = null;
			return false;
		}

		/// <summary>
		/// Checks an activation (unlock) code entered for <paramref name="profile"/> of <paramref name="limit"/>
		/// against the machine hash <paramref name="hash"/> and gives the time until which it may be used. No
		/// activation code is accepted by this program: the answer is always false (time MinValue).
		/// </summary>
		public bool CheckActivationCode(string code, ActivationLimit limit, ActivationProfile profile, string hash, out DateTime permittedTime)
		{
			permittedTime = DateTime.MinValue;
			return false;
		}

		/// <summary>
		/// An activation code the user copied for <paramref name="profile"/>: the first line of the clipboard's text
		/// that is one word and not the machine code <paramref name="machineCode"/>, or null.
		/// </summary>
		public string GetPotentialActivationFromClipboard(ActivationProfile profile, string machineCode)
		{
			string text;
			try
			{
				if (!System.Windows.Forms.Clipboard.ContainsText()) return null;
				text = System.Windows.Forms.Clipboard.GetText();
			}
			catch (Exception)
			{
				return null;
			}
			foreach (string line in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string code = line.Trim();
				if (code.Length == 0 || code.IndexOfAny(new char[] { ' ', '\t' }) >= 0) continue;
				if (machineCode != null && string.Compare(code, machineCode, true) == 0) continue;
				return code;
			}
			return null;
		}

		/// <summary>The licence file validation is to be retried with (RetryWith), or null.</summary>
		public LicenseFile RetryLicenseFile { get; private set; }

		/// <summary>The id of the licence validation is to be retried with (RetryWith), or null.</summary>
		public string RetryLicenseId { get; private set; }

		/// <summary>Asks that validation start again with the licence <paramref name="licenseId"/> of <paramref name="file"/>; answers Retry.</summary>
		public ValidationResult RetryWith(LicenseFile file, string licenseId)
		{
			RetryLicenseFile = file;
			RetryLicenseId = licenseId;
			return ValidationResult.Retry;
		}

		public ValidationResult ReportError(ValidationRecord record)
		{
			Check.NotNull(record, "record");
			_validationRecords.Add(record);
			return ValidationResult.Invalid;
		}

		/// <summary>Reports an error of <paramref name="source"/> (a limit, an activation profile...).</summary>
		public ValidationResult ReportError(string errorId, object source, params object[] args)
		{
			return ReportError(new ValidationRecord(errorId, source, args));
		}

		public ValidationResult ReportError(string errorId, object source, Exception exception, ErrorSeverity severity, params object[] args)
		{
			return ReportError(new ValidationRecord(errorId, source, exception, severity, args));
		}
	}
}
