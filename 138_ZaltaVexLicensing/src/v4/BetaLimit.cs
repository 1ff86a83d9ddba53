using System;
using System.Linq;

using System.Text;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	[Serializable]
	class BetaLimit : SuperFormLimit
	{
		bool _shown = false;

		string _updateUrl;
		bool _browseUpdate = false;
		string _message;
		bool _shouldShowForm = true;

		public BetaLimit()
		{
		}

		public string UpdateUrl
		{
			get { return _updateUrl; }
			set
			{
				AssertNotReadOnly();
				if (_updateUrl != value)
				{
					SharedToolbox.ValidateUrl(value, true);
					_updateUrl = value;
					OnChanged("UpdateUrl");
				}
			}
		}

		public bool BrowseUpdate
		{
			get { return _browseUpdate; }
			set
			{
				AssertNotReadOnly();
				if (_browseUpdate != value)
				{
					_browseUpdate = value;
					OnChanged("BrowseUpdate");
				}
			}
		}

		public string Message
		{
			get { return _message; }
			set
			{
				AssertNotReadOnly();
				if (_message != value)
				{
					_message = value;
					OnChanged("Message");
				}
			}
		}

		public bool ShouldShowForm
		{
			get { return _shouldShowForm; }
			set
			{
				AssertNotReadOnly();
				if (_shouldShowForm != value)
				{
					_shouldShowForm = value;
					OnChanged("ShouldShowForm");
				}
			}
		}

		public override string Description
		{
			get { return SR.GetString("M_BetaLimitDescription"); }
		}

		public override string Name
		{
			get { return "Beta"; }
		}


		/// <summary>
		/// When the form is enabled this limit counts as interactive whatever its children say.
		/// </summary>
		public override bool IsGui
		{
			get
			{
				if (_shouldShowForm)
					return true;
				else
					return base.IsGui;
			}
		}

		/// <summary>
		/// Only an expired beta reaches the form or an error. The form is shown once per instance.
		/// The next call defers to the base result.
		/// </summary>
		public override ValidationResult Validate(SecureLicenseContext context)
		{
			if (CanContinueBeta(context))
				return base.Validate(context);

			// Are we allowed to show the form?
			if (_shouldShowForm && context.CanShowWindowsForm)
			{
				// Show it, and if them data is valid, then we want to ignore the exception that we haven't set the date yet.
				if (!_shown)
				{
					ShowForm(context, "DEFAULT");
					// Set only after the form ran, so its outcome is what counts and not the
					// expiry failure.
					context.CanSkipFailureReport = true;
					_shown = true;
				}
				else
					return base.Validate(context); // Now either the user has aborted (good), or our exception will continue to hold up the show (also good)
			}

			// A custom message takes priority, then the plain expiry text, then the text that
			// includes the update URL.
			if (_message != null)
				context.ReportError(_message, this, ErrorSeverity.Low);
			else if (_updateUrl == null)
				context.ReportError("E_BetaExpired", this, null, ErrorSeverity.Low);
			else
				context.ReportError("E_BetaExpiredUrl", this, null, ErrorSeverity.Low, _updateUrl);

			return ValidationResult.Invalid;
		}



		protected override bool ReadFromXml(System.Xml.XmlReader reader)
		{
			string val = reader.GetAttribute("browseUpdate");
			if (val != null && val == "true")
				_browseUpdate = true;
			else
				_browseUpdate = false;

			// Only the exact text "true" sets the flag. A missing attribute gives false even
			// though the field defaults to true. Writing emits it only when true, so a round trip
			// keeps the value.
			val = reader.GetAttribute("shouldShowForm");
			if (val != null && val == "true")
				_shouldShowForm = true;
			else
				_shouldShowForm = false;


			// Matches the XmlEncode used when writing.
			_updateUrl = Toolbox.XmlDecode(reader.GetAttribute("updateUrl"));
			_message = reader.GetAttribute("message");

			// The base class will handle the rest of it
			if (!base.ReadFromXml(reader))
				return false;

			return ReadChildLimits(reader);
		}

		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			Check.NotNull(writer, "writer");

			if (_updateUrl != null)
				writer.WriteAttributeString("updateUrl", Toolbox.XmlEncode(_updateUrl));
			if (_browseUpdate)
				writer.WriteAttributeString("browseUpdate", "true");
			if (_shouldShowForm)
				writer.WriteAttributeString("shouldShowForm", "true");
			if (_message != null)
				writer.WriteAttributeString("message", _message);

			return base.WriteToXml(writer, signing);
		}

		protected override SuperFormPanel CreatePanel(string pageId, SecureLicenseContext context)
		{
			// Without a custom form the default page is shown as an information panel.
			if (CustomForm == null && pageId == "DEFAULT")
			{
				// With browsing on, the panel shows the update page itself rather than a message.
				if (_browseUpdate && _updateUrl != null)
					return new InfoPanel(Toolbox.ResolveUrl(_updateUrl, context).ToString(), null);

				string message;
				// Unlike Validate, an empty message here falls back to the default text.
				if (!String.IsNullOrEmpty(_message))
					message = _message;
				else if (_updateUrl == null)
					message = SR.GetString("E_BetaExpired");
				else
					message = SR.GetString("E_BetaExpiredUrl", _updateUrl);

				return new InfoPanel(message, Toolbox.ResolveUrl(_updateUrl, context));
			}

			return base.CreatePanel(pageId, context);
		}

		/// <summary>
		/// Determines if the license as it stands (read from the cache) is beta-only and expired.
		/// </summary>
		public bool CanContinueBeta(SecureLicenseContext context)
		{
			PeekResult result = base.Peek(context);

			// Any other peek result means the beta is still usable and the child limits decide.
			if (result == PeekResult.Invalid || result == PeekResult.NeedsUser)
				return false;

			return true;
		}


	}
}
