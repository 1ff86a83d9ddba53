using System;
using System.ComponentModel;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>A licence: its id and the limits that decide whether it holds.</summary>
	[Serializable]
	internal sealed class SecureLicense
	{
		private string _licenseId;
		private LimitCollection _limits;
		/// <summary>Set when the licence is added to a licence file's collection.</summary>
		internal LicenseFile _licenseFile;

		public string LicenseId
		{
			get { return _licenseId; }
			set { _licenseId = value; }
		}

		/// <summary>
		/// Whether the licence is being edited (by a licence-authoring tool): limits then show the values
		/// configured in the licence, not those stored on this machine. Nothing in this program edits one.
		/// </summary>
		public bool IsEditing { get; internal set; }

		/// <summary>
		/// The serial number the licence was unlocked with, or null. No serial number is accepted by this program
		/// (SecureLicenseContext.CheckSerialNumber), so none is set.
		/// </summary>
		public string SerialNumber { get; internal set; }

		/// <summary>
		/// Whether the licence's forms offer entering a serial number to unlock it. No serial number is accepted by
		/// this program (SecureLicenseContext.CheckSerialNumber): false.
		/// </summary>
		public bool CanUnlockBySerial
		{
			get { return false; }
		}

		/// <summary>Whether the licence is a trial: one of its limits is a TrialLimit.</summary>
		public bool IsTrial
		{
			get { return Limits.FindLimitByType(typeof(TrialLimit), true) != null; }
		}

		/// <summary>The address of the licence agreement (EULA) the licence's forms offer, or null for none.</summary>
		public string EulaAddress { get; set; }

		/// <summary>The licence's signature, as read from (and written to) its XML.</summary>
		public string Signature { get; set; }

		private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Hashtable> _runtimeStates = new System.Collections.Generic.Dictionary<string, System.Collections.Hashtable>();
		[NonSerialized]
		private System.Collections.Hashtable _runtimeState;

		/// <summary>
		/// Values the licence's limits keep while this process runs (use monitors, what was done once per
		/// session). Every copy of the licence with the same id in the process shares them; a missing name reads
		/// as null.
		/// </summary>
		public System.Collections.Hashtable RuntimeState
		{
			get
			{
				if (_runtimeState != null) return _runtimeState;
				if (_licenseId == null) return _runtimeState = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
				lock (_runtimeStates)
				{
					System.Collections.Hashtable state;
					if (!_runtimeStates.TryGetValue(_licenseId, out state))
					{
						state = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
						_runtimeStates.Add(_licenseId, state);
					}
					return _runtimeState = state;
				}
			}
		}

		/// <summary>The licence format 4.0, the format this library writes.</summary>
		public static readonly Version v4_0 = new Version(4, 0);

		private Version _version = v4_0;

		/// <summary>The format version of the licence.</summary>
		public Version Version
		{
			get { return _version; }
			set { _version = value ?? v4_0; }
		}

		/// <summary>
		/// Whether the licence's serial number carries all of <paramref name="flags"/>. No serial number is
		/// accepted by this program (SecureLicenseContext.CheckSerialNumber), so none of its flags is set: false.
		/// </summary>
		public bool GetFlag(SerialNumberFlags flags)
		{
			return false;
		}

		private SerialNumberInfo _serialNumberInfo;

		/// <summary>How the licence's serial numbers are made: their characters and the names of their flags.</summary>
		public SerialNumberInfo SerialNumberInfo
		{
			get
			{
				if (_serialNumberInfo == null) _serialNumberInfo = new SerialNumberInfo();
				return _serialNumberInfo;
			}
		}

		/// <summary>The file the licence was read from, or null.</summary>
		public LicenseFile LicenseFile
		{
			get { return _licenseFile; }
		}

		private LicenseResourceCollection _resources;

		/// <summary>The resources (images, texts) the licence carries.</summary>
		public LicenseResourceCollection Resources
		{
			get
			{
				if (_resources == null) _resources = new LicenseResourceCollection();
				return _resources;
			}
		}

		public LimitCollection Limits
		{
			get
			{
				if (_limits == null)
				{
					_limits = new LimitCollection();
					_limits.License = this;
				}
				return _limits;
			}
		}

		/// <summary>
		/// Listens to an element added to a collection of one of the licence's limits (an IP range...): a later
		/// change of it bubbles up to the licence, whose limits then no longer hold what was validated.
		/// </summary>
		internal void AttachChangeBubbler(CollectionEventArgs e)
		{
			IChange element = e.Element as IChange;
			if (element == null) return;
			if (e.Action == CollectionChangeAction.Add) element.Changed += new v3.ChangeEventHandler(Element_Changed);
			else if (e.Action == CollectionChangeAction.Remove) element.Changed -= new v3.ChangeEventHandler(Element_Changed);
		}

		private void Element_Changed(object sender, ChangeEventArgs e)
		{
			e.BubbleStack.Push(sender);
			foreach (Limit limit in Limits) limit._wasValidated = false;
		}
	}
}
