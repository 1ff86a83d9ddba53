/*
 * A limit that, during a web request, renders stored HTML onto the current page and then defers to
 * the base validation. The HTML is filled with values for the license, the machine, support
 * contacts and theme colours. Granted looks up the page control. When a page is found,
 * AttachAspNetForm rebuilds the request URL so it carries one __activate parameter holding
 * LimitId, builds the values with MakeTemplateVariables, formats the HTML through
 * TemplateFormatter and hands it to context.RenderHtml at the chosen location. WriteToXml and
 * ReadFromXml store the HTML and its location as a "location" attribute and an Html CDATA element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	[Serializable()]
	class HtmlBrandedLimit : Limit
	{
		/// <summary>
		/// Names of the placeholders the HTML may use; MakeTemplateVariables builds its values in
		/// this same order and both arrays go together to TemplateFormatter.Format, so a new name
		/// needs a value at the matching position.
		/// </summary>
		public static readonly String[] TemplateVariables = 
			new String[] {"LimitId", "LicenseId", "SerialNumber", "Url", "MachineCode", "SupportPhone", "SupportEmail", "SupportWebsite",
						"WebPanelColor", "WebTextColor", "WebLinkTextColor", "WebSideColor", "WebSideTextColor", "WebSideLinkTextColor", "WebSideSplitterFadeColor",
						"WebSupportTitleTextColor", "WebHeaderColor", "WebHeaderTextColor", "InstanceId"} ;

		/// <summary>
		/// Template text to render; when null, WriteToXml emits no Html element.
		/// </summary>
		String _html = null ;
		/// <summary>
		/// Inline is the default and the one location WriteToXml leaves out, so ReadFromXml
		/// restores Inline when the attribute is absent.
		/// </summary>
		HtmlLocation _htmlLocation = HtmlLocation.Inline ;

		public HtmlBrandedLimit()
		{
		}

		public String Html
		{
			get { return _html ; }
			// Setting is refused once the limit is read-only, and a Changed notification fires
			// only when the value actually differs.
			set
			{
				AssertNotReadOnly() ;
				if (_html != value)
				{
					_html = value ;
					OnChanged("Html") ;
				}
			}
		}

		public override string Description
		{
			get { return SR.GetString("M_HtmlBrandedLimitDescription") ; }
		}

		public override string Name
		{
			get { return "Html Branded" ; }
		}

		public HtmlLocation HtmlLocation
		{
			get { return _htmlLocation ; }
			set
			{
				AssertNotReadOnly() ;
				if (_htmlLocation != value)
				{
					_htmlLocation = value ;
					OnChanged("HtmlLocation") ;
				}
			}
		}

		public override ValidationResult Granted(SecureLicenseContext context)
		{
			// Outside a web request nothing is rendered and the check goes straight to the base
			// validation.
			if (Toolbox.IsWebRequest)
			{
				System.Web.UI.Control page = context.FindWebControl() ;
				if (page == null)
				{
					// With no page to render into, a web service request still passes on, while
					// any other web request reports a low-severity E_CouldNotGetPage error.
					if (!context.IsWebServiceRequest)
						return context.ReportError("E_CouldNotGetPage", this, null, ErrorSeverity.Low) ;
				}
				else if (!AttachAspNetForm(context))
					return ValidationResult.Invalid ;
			}

			return base.Validate(context) ;
		}

		protected bool AttachAspNetForm(SecureLicenseContext context)
		{
			System.Web.UI.Control page = context.FindWebControl() ;
			String html = _html ;
			System.Web.HttpContext httpc = context.GetHttpContext() ;
			String url = httpc == null ? null : httpc.Request.Url.ToString() ;

			// Strip out existing __activate parameters
			int i = url.IndexOf("__activate") ;
			if (i > -1)
			{
				int j = url.IndexOf('&', i) ;
				if (url[i - 1] == '&' || url[i - 1] == '?')
					i-- ;
				if (j == -1)
					url = url.Substring(0, i) ;
				else
					url = url.Remove(i, j - i) ;
			}

			// Append activation param
			if (url.IndexOf('?') == -1)
				url += "?__activate=" +  LimitId ;
			else
				url += "&__activate=" + LimitId ;

			String[] vars = MakeTemplateVariables(context, url, false) ;
			html = TemplateFormatter.Format(html, HtmlBrandedLimit.TemplateVariables, vars) ;

			return context.RenderHtml(html, LimitId, page, _htmlLocation, false) ;
		}

		public String[] MakeTemplateVariables(SecureLicenseContext context, String url, bool sample)
		{
			string website = sample ? "http://www.company.com" : context.SupportInfo.Website ;
			if (website != null)
			{
				int i = website.IndexOf("://") ;
				if (i == -1)
					website = "http://" + website ;
				website = Toolbox.ResolveUrl(website, context).ToString() ;
			}

			// Colours come from the license file's theme, or from a theme built on the default
			// base colour when the file has none; each colour is looked up by a list of names and
			// turned into an RGB hex string.
			SuperFormTheme webColor = License.LicenseFile.SuperFormTheme ;
			if (webColor == null)
				webColor = new SuperFormTheme(SuperFormTheme.DefaultBaseColor) ;
			
			String[] vars = new String[]{LimitId, License.LicenseId, License.SerialNumber, url, MachineProfile.Profile.Hash,
											sample ? "(123) 456-7890" : context.SupportInfo.Phone,
											sample ? "support@company.com" : context.SupportInfo.Email, website,
											ImageEffects.ToRGBHex(webColor.Colors["buttonface", "WebPanel", "WebBase", "Panel", "Back", "Base"]),
											ImageEffects.ToRGBHex(webColor.Colors["button", "WebText", "Text"]),
											ImageEffects.ToRGBHex(webColor.Colors["blue", "WebLinkText", "WebText", "LinkText", "Text"]),
											ImageEffects.ToRGBHex(webColor.Colors["buttonface", "WebSide", "WebPanel", "WebBase", "Panel", "Back", "Base"]),
											ImageEffects.ToRGBHex(webColor.Colors["buttonface", "WebSideText", "WebText", "Text"]),
											ImageEffects.ToRGBHex(webColor.Colors["buttonface", "WebSideLinkText", "WebLinkText", "LinkText", "Text"]),
											ImageEffects.ToRGBHex(webColor.Colors["white", "WebSideSplitterFade", "SideSplitterFade", "BaseHighlight"]),
											ImageEffects.ToRGBHex(webColor.Colors["button", "WebSupportTitleText", "SupportTitleText", "HeaderText", "Text"]),
											ImageEffects.ToRGBHex(webColor.Colors["button", "WebHeaderColor", "WebPanel", "WebBase", "Panel", "Back", "Base"]),
											ImageEffects.ToRGBHex(webColor.Colors["button", "WebHeaderTextColor", "WebText", "Text"]),
											TemplateFormatter.CreateInstanceId(context)} ;
			return vars ;
		}

		/// <summary>
		/// The location is stored as its integer value and the HTML inside a CDATA section so
		/// markup is kept unescaped; this always returns true.
		/// </summary>
		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			if (_htmlLocation != HtmlLocation.Inline)
				writer.WriteAttributeString("location", ((int)_htmlLocation).ToString()) ;

			if (_html != null)
			{
				writer.WriteStartElement("Html") ;
				writer.WriteCData(_html) ;
				writer.WriteEndElement() ;
			}
			return true ;
		}

		/// <summary>
		/// Both fields are reset first so values from an earlier load never survive when the
		/// attribute or the Html element is missing.
		/// </summary>
		protected override bool ReadFromXml(XmlReader reader)
		{
			_html = null ;

			String val = reader.GetAttribute("location") ;
			if (val != null)
				_htmlLocation = (HtmlLocation) Toolbox.FastParseInt32(val) ;
			else
				_htmlLocation = HtmlLocation.Inline ;

			// A self-closing element has no children, so it is consumed and reading ends here.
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
						case "Html":
							// Moves into the Html element's content, reads its text, then steps
							// past the end tag.
							reader.Read() ;
							_html = reader.ReadString() ;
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
					// The first node that is not a start element is taken as this limit's end tag:
					// it is consumed and the loop stops; only a failing child Limit makes the read
					// return false.
					reader.Read() ;
					break ;
				}
			}

			return true ;
		}
	}
}
