/*
 * A limit that never passes: validation and granting both fail, either silently or by reporting
 * E_LicenseMarkedInvalid. Message and DontReport are kept as XML attributes and read back before
 * any child limits.
 */
using System;
using System.Text;
using System.Xml;
using System.Web.UI;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	internal class InvalidLimit : Limit
	{
		String _message ;
		bool _dontReport ;

		public override string Description
		{
			get { return SR.GetString("M_InvalidLimitDescription") ; }
		}

		public String Message
		{
			get { return _message ; }
			set
			{
				AssertNotReadOnly() ;
				if (_message == value)
					return ;
				_message = value ;
				OnChanged("Message") ;
			}
		}

		public override string Name
		{
			get { return "Invalid" ; }
		}

		public bool DontReport
		{
			get { return _dontReport ; }
			set 
			{
				AssertNotReadOnly() ;
				if (_dontReport == value)
					return ;
				_dontReport = value ;
				OnChanged("DontReport") ;
			}
		}

		/// <summary>
		/// When reported, the error carries the custom Message, or the default invalid-license text
		/// when Message is null, and the result is whatever ReportError returns.
		/// </summary>
		public override ValidationResult Validate(SecureLicenseContext context)
		{
			if (_dontReport)
				return ValidationResult.Invalid ;

			return context.ReportError("E_LicenseMarkedInvalid", this, _message != null ? _message :
				SR.GetString("M_DefaultInvalidLicenseMessage")) ;
		}

		public override ValidationResult Granted(SecureLicenseContext context)
		{
			if (_dontReport)
				return ValidationResult.Invalid ;

			return context.ReportError("E_LicenseMarkedInvalid", this, _message != null ? _message : 
				SR.GetString("M_DefaultInvalidLicenseMessage")) ;
		}
		
		/// <summary>
		/// Message is written only when set and dontReport only when true, so default values leave
		/// no attributes.
		/// </summary>
		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			if (_message != null)
				writer.WriteAttributeString("message", _message) ;
			if (_dontReport)
				writer.WriteAttributeString("dontReport", "true") ;
			return true ;
		}
		/// <summary>
		/// Missing attributes yield a null message and DontReport false, which matches what
		/// WriteToXml leaves out.
		/// </summary>
		protected override bool ReadFromXml(XmlReader reader)
		{
			_message = reader.GetAttribute("message") ;
			_dontReport = reader.GetAttribute("dontReport") == "true" ;
			return ReadChildLimits(reader) ;
		}
	}
}
