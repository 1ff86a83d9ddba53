/*
 * Restricts use to web requests whose host name matches one of the configured domain patterns;
 * outside a web request the check always passes. Validate and Granted both call IsDomainValid,
 * defer to the base class on success, and otherwise report E_InvalidDomain with the host.
 * CompareDomain tries each pattern as an exact, wildcard or '#'-prefixed regular expression match.
 * The list is stored as Domain child elements beside nested Limit elements.
 */
using System;
using System.Linq;

using System.Text;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	[Serializable]
	class DomainNameLimit : Limit
	{
		StringCollection _domains = new StringCollection();

		public DomainNameLimit()
		{ }


		public StringCollection Domains
		{
			get { return _domains; }
		}

		public override string Description
		{
			get { return SR.GetString("M_DomainLimitDescription"); }
		}

		public override string Name
		{
			get { return "Domain Name"; }
		}

		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			_domains.WriteToXml(writer, null, "Domain", "name");
			return true;
		}

		protected override bool ReadFromXml(System.Xml.XmlReader reader)
		{
			_domains.Clear();

			// An empty element has no children, so reading past it leaves the reader on the
			// following node.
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
						case "Domain":
							_domains.ReadFromXml(reader, null, "Domain", "name", false);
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
					// A node that is not a start element here is this element's end tag. Consuming
					// it lets the caller continue after this limit.
					reader.Read();
					break;
				}
			}

			return true;
		}


		public override ValidationResult Validate(SecureLicenseContext context)
		{
			if (IsDomainValid(context))
				return base.Validate(context);
			context.ReportError("E_InvalidDomain", this, System.Web.HttpContext.Current.Request.Url.Host);
			return ValidationResult.Invalid;
		}

		public override ValidationResult Granted(SecureLicenseContext context)
		{
			if (IsDomainValid(context))
				return base.Granted(context);
			context.ReportError("E_InvalidDomain", this, System.Web.HttpContext.Current.Request.Url.Host);
			return ValidationResult.Invalid;
		}

		public bool IsDomainValid(SecureLicenseContext context)
		{
			// Never fail, unless we were called from a web request
			if (!Toolbox.IsWebRequest)
				return true;

			string hostname = System.Web.HttpContext.Current.Request.Url.Host;

			foreach (string domain in Domains)
			{
				if (CompareDomain(hostname, domain))
					return true;
			}
			return false;
		}

		protected static bool CompareDomain(string name, string match)
		{
			if (String.Compare(name, match, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				return true;

			// Otherwise the pattern is turned into a regex. After escaping, * matches any run and
			// ? matches at most one character from letters, digits, '-' and '_', but never a dot.
			// So "*.b.c" matches "a.b.c" but not "x.a.b.c", and the ^ and $ anchors require the
			// whole host to match.
			string regex = null;

			// We are doing wildcard matches.

			// Literal match
			if (match[0] == '#')
				regex = match.Substring(1);
			else
				regex = '^' + System.Text.RegularExpressions.Regex.Escape(match).Replace(@"\*", @"([-_\d\w]*?)").Replace(@"\?", @"([-_\d\w]??)") + '$';

			return System.Text.RegularExpressions.Regex.IsMatch(name, regex,
				System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}

		protected internal override void MakeReadOnly()
		{
			base.MakeReadOnly();
			// Domains hands out the collection itself, so the collection is frozen together with
			// the limit.
			_domains.MakeReadOnly();
		}
	}
}
