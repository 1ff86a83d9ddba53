/*
 * A limit that passes only when an IP address of the running machine falls inside one of its
 * configured ranges. Validate, Granted and Peek all call IsIPValid, and they defer to the base
 * class only when it succeeds. Outside a web request every address that DNS returns for the
 * machine name is tested. Inside a request only the server's LOCAL_ADDR is tested. Ranges are
 * stored in XML as Range elements with first and last attributes.
 */
using System;
using System.Text;
using System.Net;
using System.Xml;
using System.Web;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	[Serializable()]
	class IPAddressLimit : Limit
	{
		v3.IPRangeCollection _ranges ;

		public IPAddressLimit()
		{
			_ranges = new v3.IPRangeCollection() ;
			// Collection edits raise this limit's change notification and, once the limit belongs
			// to a license, bubble into it.
			_ranges.Changed += new CollectionEventHandler(_ranges_Changed) ;
		}

		private void _ranges_Changed(object sender, CollectionEventArgs e)
		{
			OnCollectionChanged(sender, "Ranges", e) ;
			if (License != null)
				License.AttachChangeBubbler(e) ;
		}

		public v3.IPRangeCollection Ranges
		{
			get { return _ranges ; }
		}

		public override string Description
		{
			get { return SR.GetString("M_IPLimitDescription") ; }
		}

		public override string Name
		{
			get { return "IP Address" ; }
		}

		public override ValidationResult Validate(SecureLicenseContext context)
		{
			if (IsIPValid(context, true))
				return base.Validate(context) ;
			else
				return ValidationResult.Invalid ;
		}

		/// <summary>
		/// Returns true as soon as any address falls in any range, so an empty Ranges always fails;
		/// reportError controls only whether a failure is written to the context.
		/// </summary>
		protected bool IsIPValid(SecureLicenseContext context, bool reportError)
		{
			HttpContext httpc = null ;

			try
			{
				httpc = context.GetHttpContext() ;
				if (httpc == null)
				{
					// The resolved host entry is cached in the context under a LimitId-based key,
					// so later checks in the same context skip the DNS lookup.
					System.Net.IPHostEntry entry = context.Items[LimitId + ".MachineIp"] as System.Net.IPHostEntry ;
					if (entry == null)
					{
						entry = System.Net.Dns.Resolve(System.Environment.MachineName) ;
						context.Items[LimitId + ".MachineIp"] = entry ;
					}

					foreach (System.Net.IPAddress address in entry.AddressList)
					{
						foreach (IPRange range in Ranges)
							if (range.Contains(address))
								return true ;
					}

					if (reportError)
						context.ReportError("E_InvalidMachineIP", this) ;
				}
				else
				{
					// In a web request only the server's local address for this request is
					// checked, not the machine's other addresses.
					System.Net.IPAddress address = System.Net.IPAddress.Parse(httpc.Request.ServerVariables["LOCAL_ADDR"]);
					foreach (IPRange range in Ranges)
						if (range.Contains(address))
							return true ;

					if (reportError)
						context.ReportError("E_InvalidRequestIP", this, address) ;
				}
			}
			catch (Exception ex)
			{
				// Any exception, such as a failed name lookup or an unparsable LOCAL_ADDR value,
				// becomes a high-severity E_InvalidMachineIP error and a false result.
				if (reportError)
					context.ReportError("E_InvalidMachineIP", this, ex, ErrorSeverity.High) ;
			}
			return false ;
		}	

		public static int CompareIPAddresses(IPAddress ip1, IPAddress ip2)
		{
			if (ip1 == null && ip2 == null)
				return 0 ;
			else if (ip1 == null)
				return -1 ;
			else if (ip2 == null)
				return 1 ;
			else if (ip1.AddressFamily != ip2.AddressFamily)
				return ip1.AddressFamily.CompareTo(ip2.AddressFamily);
			else
			{
				byte[] b1 = ip1.GetAddressBytes() ;
				byte[] b2 = ip2.GetAddressBytes() ;
				for (int i = 0 ; i < b1.Length ; i++)
				{
					int comp = b1[i].CompareTo(b2[i]) ;
					if (comp != 0)
						return comp ;
				}
				return 0 ;
			}
		}

		public override ValidationResult Granted(SecureLicenseContext context)
		{
			if (IsIPValid(context, true))
				return base.Granted(context);
			else
				return ValidationResult.Invalid ;
		}

		public override PeekResult Peek(SecureLicenseContext context)
		{
			// Same check as Validate and Granted, but no error is reported.
			if (IsIPValid(context, false))
				return base.Peek(context);
			else
				return PeekResult.Invalid ;
		}

		/// <summary>
		/// Ranges are cleared first, and a Range missing its first or last attribute, or with
		/// either one empty, fails the whole read.
		/// </summary>
		protected override bool ReadFromXml(XmlReader reader)
		{
			_ranges.Clear() ;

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
						case "Range":
							{
								String first = reader.GetAttribute("first") ;
								String last = reader.GetAttribute("last") ;
								if (first == null || first.Length == 0)
									return false ;
								if (last == null || last.Length == 0)
									return false ;

								_ranges.Add(new IPRange(IPAddress.Parse(first), IPAddress.Parse(last))) ;
								reader.Read() ;
							}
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
		/// <summary>
		/// Each range is written as a Range element with first and last in IPAddress text form; a
		/// range with a null end returns false after any earlier ranges have already been written.
		/// </summary>
		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			foreach (IPRange range in _ranges)
			{
				if (range.First == null || range.Last == null)
					return false ;
				writer.WriteStartElement("Range") ;
				writer.WriteAttributeString("first", range.First.ToString()) ;
				writer.WriteAttributeString("last", range.Last.ToString()) ;
				writer.WriteEndElement() ;
			}
			return true ;
		}	
	}
}
