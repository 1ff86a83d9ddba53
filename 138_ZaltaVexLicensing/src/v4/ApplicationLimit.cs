using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Web;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	[Serializable]
	class ApplicationLimit : Limit
	{
		// Sadly, we cannot rely on the semaphore to clear itself up
		// in ASP.NET due to differing AppDomain lifetimes, so we have to
		// jump through some pain-in-the-rear hoops to release the darn things
		private readonly List<string> _cookies = new List<string>();
		private string _baseCookie;
		static readonly Dictionary<string, Semaphore> _semaphores = new Dictionary<string, Semaphore>();
		/// <summary>
		/// Never subscribed in the shown code; if it is wired up, it releases every slot held by
		/// this AppDomain, not just this instance's.
		/// </summary>
		private void CurrentDomain_ProcessExit(object sender, EventArgs e)
		{
			foreach (Semaphore sem in _semaphores.Values)
				sem.Release();
			_semaphores.Clear();
		}

		int _allowedInstances;

		/// <summary>
		/// Gives back only the slots this instance took, so other instances in the same AppDomain
		/// keep theirs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					Semaphore sem;
					foreach (string cookie in _cookies)
					{
						// Amazingly, it is possible that we haven't actually acquired it yet, if we've been disposed before
						// Validate runs.
						if (_semaphores.TryGetValue(cookie, out sem))
						{
							sem.Release();
							_semaphores.Remove(cookie);
						}
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		public override string Description
		{
			get { return SR.GetString("M_ApplicationLimitDescription"); }
		}

		public override string Name
		{
			get { return "Application"; }
		}


		/// <summary>
		/// Maximum simultaneous holders of the named semaphore. A missing XML attribute reads as 1.
		/// </summary>
		public int AllowedInstances
		{
			get { return _allowedInstances; }
			set
			{
				AssertNotReadOnly();
				if (_allowedInstances != value)
				{
					_allowedInstances = value;
					OnChanged("AllowedInstances");
				}
			}
		}


		public override ValidationResult Validate(SecureLicenseContext context)
		{	
			if (IsApplicationValid(context, true))
				return base.Validate(context);
			return ValidationResult.Invalid;
		}

		/// <summary>
		/// reportError false only suppresses the too-many report; monitor creation failures are
		/// always reported.
		/// </summary>
		protected bool IsApplicationValid(SecureLicenseContext context, bool reportError)
		{
			// Calculate the magic cookie id if we don't already have it.
			if (_baseCookie == null)
				_baseCookie = String.Format("Global\\{0}.{1}", License.LicenseId, LimitId);

			string cookie;

			// We need to use a special cookie for web directories. Inside a web directory the entry assembly continues
			// to change until the request has ended.
			// But, Javascript requests from inside the directory (.WebResource.axd) are fine. We want to get rid of the semaphores for those
			// as soon as possible, so we don't affect the overall app count
			if (!Toolbox.IsWebRequest)
				cookie = _baseCookie;
			else
				cookie = _baseCookie + '.' + HttpContext.Current.Request.ServerVariables["INSTANCE_META_PATH"];

			Semaphore instanceCount;
			if (!_semaphores.TryGetValue(cookie, out instanceCount))
			{
				bool createdNew;

				// Create a synchronization object that all threads can acquire
				// This will cause problems on older systems unless you are an administrator, since it
				// seems that by default only administrators have access to "global" objects
				try
				{
					// A missing semaphore raises WaitHandleCannotBeOpenedException, which leaves
					// instanceCount null so it is created below.
					instanceCount = Semaphore.OpenExisting(cookie, SemaphoreRights.Modify | SemaphoreRights.Synchronize);
				}
				catch (WaitHandleCannotBeOpenedException)
				{ }
				catch (UnauthorizedAccessException ex)
				{
					context.ReportError("E_CouldNotCreateApplicationMonitor", this, ex, ErrorSeverity.High);
					return false;
				}
				catch (Exception ex)
				{
					context.ReportError("E_CouldNotCreateApplicationMonitor", this, ex, ErrorSeverity.High);
					return false;
				}

				if (instanceCount == null)
				{
					try
					{
						var sem = new SemaphoreSecurity();
						SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
						// Any account may take and release a slot, so processes under different
						// identities share the count.
						sem.SetAccessRule(new SemaphoreAccessRule(sid, SemaphoreRights.Modify | SemaphoreRights.Synchronize, AccessControlType.Allow));
						// Starts with every slot free. If another process created the name first,
						// this opens that one. A count below 1 makes the constructor throw, which
						// is reported as a monitor failure.
						instanceCount = new Semaphore(_allowedInstances, _allowedInstances, cookie, out createdNew, sem);
					}
					catch (Exception ex)
					{
						context.ReportError("E_CouldNotCreateApplicationMonitor", this, ex, ErrorSeverity.High);
						return false;
					}
				}
			}

			// An instance takes at most one slot per cookie, so repeated validation does not use
			// up more.
			if (!_cookies.Contains(cookie))
			{
				// Zero timeout: fail at once rather than wait for a running copy to exit.
				if (instanceCount.WaitOne(0, false))
				{
					_cookies.Add(cookie);
					_semaphores[cookie] = instanceCount;
				}
				else
				{
					if (reportError)
						context.ReportError("E_TooManyApplications", this);
					return false;
				}
			}

			return true;
		}

		protected override bool ReadFromXml(System.Xml.XmlReader reader)
		{
			string val = reader.GetAttribute("allowedInstances");
			if (val == null)
				_allowedInstances = 1;
			else
				_allowedInstances = Toolbox.FastParseInt32(val);

			return ReadChildLimits(reader);
		}

		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			// 1 is the default, so it is omitted and read back as 1.
			if (_allowedInstances != 1)
				writer.WriteAttributeString("allowedInstances", _allowedInstances.ToString());

			return true;
		}
	}
}
