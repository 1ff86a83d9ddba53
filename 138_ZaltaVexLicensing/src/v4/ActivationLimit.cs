using System;
using System.Collections.Generic;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A <see cref="Limit"/> that holds only on a machine the licence was activated for: through the activation
	/// server, or by an activation code it issued, for one of the licence's activation profiles
	/// (<see cref="Profiles"/>). No activation server is reachable from this program and no activation code is
	/// accepted (<see cref="SecureLicenseContext.CheckActivationCode"/>): the limit is never activated here and
	/// always refuses.
	/// </summary>
	[Serializable]
	internal class ActivationLimit : SuperFormLimit
	{
		readonly ActivationProfileCollection _profiles = new ActivationProfileCollection();
		readonly UriCollection _servers = new UriCollection();
		string _logoResource;

		public ActivationLimit()
		{
			_profiles.Changed += new CollectionEventHandler(_profiles_Changed);
			_servers.Changed += new CollectionEventHandler(_servers_Changed);
		}

		public override string Name
		{
			get { return "Activation"; }
		}

		public override string Description
		{
			get { return SR.GetString("M_ActivationLimitDescription"); }
		}

		/// <summary>The machines (profiles) the licence may be activated for.</summary>
		public ActivationProfileCollection Profiles
		{
			get { return _profiles; }
		}

		/// <summary>The activation servers the licence names.</summary>
		public UriCollection Servers
		{
			get { return _servers; }
		}

		/// <summary>The address of the logo the activation pages show, or null for none.</summary>
		public string LogoResource
		{
			get { return _logoResource; }
			set
			{
				AssertNotReadOnly();
				if (_logoResource != value)
				{
					_logoResource = value;
					OnChanged("LogoResource");
				}
			}
		}

		/// <summary>The variables of the activation request texts (UnlockEmailTemplate, M_CopyActivation), in the order of their values.</summary>
		public static readonly string[] EmailTemplateVariables = new string[] { "SerialNumber", "MachineCode", "ReferenceId" };

		string _codeMask = "XSL2-CCCCC-CCCCC-CCCCC-CCCCC-CCCCC-CCCCC";
		/// <summary>The input mask of activation codes (as PromptMaskedEdit reads it); the activation page's own mask by default.</summary>
		public string CodeMask
		{
			get { return _codeMask; }
			set
			{
				AssertNotReadOnly();
				if (_codeMask != value)
				{
					_codeMask = value;
					OnChanged("CodeMask");
				}
			}
		}

		string _unlockEmailTemplate;
		/// <summary>The text of the e-mail asking for an activation code ({SerialNumber}, {MachineCode}, {ReferenceId}); M_UnlockEmailTemplate unless the licence gives one.</summary>
		public string UnlockEmailTemplate
		{
			get { return _unlockEmailTemplate ?? SR.GetString("M_UnlockEmailTemplate"); }
			set
			{
				AssertNotReadOnly();
				if (_unlockEmailTemplate != value)
				{
					_unlockEmailTemplate = value;
					OnChanged("UnlockEmailTemplate");
				}
			}
		}

		/// <summary>The validation states of the limit: Activated, Unactivated (whose child limits apply until it is activated).</summary>
		static readonly List<string> _validationStates = new List<string>(new string[] { "Activated", "Unactivated" });

		public override IList<string> ValidationStates
		{
			get { return _validationStates; }
		}

		/// <summary>The state the limit is in: never activated here, Unactivated.</summary>
		public override string State
		{
			get { return "Unactivated"; }
		}

		/// <summary>The child limits that apply in <paramref name="state"/> (Activated or Unactivated).</summary>
		public LimitCollection GetStateLimits(string state)
		{
			return Limits.GetStateLimits(state);
		}

		/// <summary>Whether one of the profiles holds an activation (a hash or an unlock hash): the licence was activated once.</summary>
		public bool HasActivated
		{
			get
			{
				foreach (ActivationProfile profile in _profiles)
				{
					if (!profile.IsEmpty) return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Whether the user may go on without activating now ("activate later"). Going on unactivated would let the
		/// program run past this limit, which refuses here (no activation): never.
		/// </summary>
		public bool CanDelayActivation(SecureLicenseContext context)
		{
			return false;
		}

		bool _canActivateByCode = true;
		/// <summary>Whether the activation page offers activating by a code (by hand, without the server).</summary>
		public bool CanActivateByCode
		{
			get { return _canActivateByCode; }
			set
			{
				AssertNotReadOnly();
				if (_canActivateByCode != value)
				{
					_canActivateByCode = value;
					OnChanged("CanActivateByCode");
				}
			}
		}

		bool _hideManualButton;
		/// <summary>Whether the activation page hides its "activate manually" button.</summary>
		public bool HideManualButton
		{
			get { return _hideManualButton; }
			set
			{
				AssertNotReadOnly();
				if (_hideManualButton != value)
				{
					_hideManualButton = value;
					OnChanged("HideManualButton");
				}
			}
		}

		bool _hideExtendButton;
		/// <summary>Whether the activation page hides its "extend" button.</summary>
		public bool HideExtendButton
		{
			get { return _hideExtendButton; }
			set
			{
				AssertNotReadOnly();
				if (_hideExtendButton != value)
				{
					_hideExtendButton = value;
					OnChanged("HideExtendButton");
				}
			}
		}

		int _continueDelay;
		/// <summary>Seconds the activation page waits before its "activate later" button can be used; 0 for none.</summary>
		public int ContinueDelay
		{
			get { return _continueDelay; }
			set
			{
				AssertNotReadOnly();
				if (_continueDelay != value)
				{
					_continueDelay = value;
					OnChanged("ContinueDelay");
				}
			}
		}

		/// <summary>The profiles this kind of machine (laptop or desktop) may be activated for.</summary>
		public ActivationProfileCollection GetProfilesForThisMachine()
		{
			ActivationProfileCollection profiles = new ActivationProfileCollection();
			foreach (ActivationProfile profile in _profiles)
			{
				if (profile.CanUnlock(profile.MakeMachineProfile().Hash)) profiles.Add(profile);
			}
			return profiles;
		}

		/// <summary>
		/// Activates <paramref name="profile"/> on this machine with the activation code <paramref name="code"/>
		/// (ActivationProfile.UnlockByCode). No activation code is accepted by this program: false.
		/// </summary>
		public bool ActivateByCode(SecureLicenseContext context, string code, ActivationProfile profile)
		{
			if (context == null || profile == null || code == null || code.Length == 0) return false;
			return profile.UnlockByCode(context, code);
		}

		/// <summary>
		/// The activations deactivated on this machine: "UC." and the activation code, or "SC." and the server's
		/// activation id, as kept in the limit's persistent data (Deactivated, separated by '|'); null for none.
		/// </summary>
		public string[] GetDeactivated()
		{
			string deactivated = GetPersistentData("Deactivated") as string;
			if (string.IsNullOrEmpty(deactivated)) return null;
			return deactivated.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>Tells that <paramref name="profile"/> was unlocked by an activation code in <paramref name="context"/>.</summary>
		internal void NotifyUnlocked(SecureLicenseContext context, ActivationProfile profile)
		{
			context.Items[UniqueId + ".Unlocked"] = profile;
			OnChanged("Profiles");
		}

		/// <summary>Records the activations of all the profiles (their codes and server ids) as deactivated on this machine.</summary>
		internal void NotifyDeactivated(SecureLicenseContext context)
		{
			List<string> ids = new List<string>(GetDeactivated() ?? new string[0]);
			foreach (ActivationProfile profile in _profiles)
			{
				if (profile.UnlockCode != null) ids.Add("UC." + profile.UnlockCode);
				if (profile.ServerActivationId != null) ids.Add("SC." + profile.ServerActivationId);
			}
			SetPersistentData("Deactivated", string.Join("|", ids.ToArray()));
			OnChanged("Profiles");
		}

		/// <summary>The licence is not activated for this machine: refused.</summary>
		public override ValidationResult Validate(SecureLicenseContext context)
		{
			return context.ReportError("E_NotActivated", this);
		}

		/// <summary>The licence is not activated for this machine: refused.</summary>
		public override ValidationResult Granted(SecureLicenseContext context)
		{
			return context.ReportError("E_NotActivated", this);
		}

		public override PeekResult Peek(SecureLicenseContext context)
		{
			return PeekResult.Invalid;
		}

		/// <summary>The built-in page DEACTIVATE (deactivating the licence on this machine); the other pages are not here.</summary>
		protected override SuperFormPanel CreatePanel(string pageId, SecureLicenseContext context)
		{
			if (CustomForm == null && pageId == "DEACTIVATE") return new DeactivationPanel(this);
			return base.CreatePanel(pageId, context);
		}

		protected internal override void MakeReadOnly()
		{
			base.MakeReadOnly();
			_profiles.MakeReadOnly();
			_servers.MakeReadOnly();
			foreach (ActivationProfile profile in _profiles) ((IChange)profile).MakeReadOnly();
		}

		/// <summary>Reads the limit's attributes (logoResource) and its Profile, Server and child Limit elements.</summary>
		protected override bool ReadFromXml(XmlReader reader)
		{
			if (!base.ReadFromXml(reader)) return false;

			_profiles.Clear();
			_servers.Clear();
			_logoResource = reader.GetAttribute("logoResource");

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
						case "Profile":
							ActivationProfile profile = new ActivationProfile();
							if (!profile.ReadFromXml(reader)) return false;
							_profiles.Add(profile);
							break;
						case "Server":
							string address = reader.GetAttribute("address");
							if (address == null) return false;
							_servers.Add(Toolbox.XmlDecode(address));
							reader.Read();
							break;
						case "Limit":
							if (!ReadChildLimit(reader)) return false;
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

		private void _profiles_Changed(object sender, CollectionEventArgs e)
		{
			ActivationProfile profile = e.Element as ActivationProfile;
			if (profile != null && e.Action == System.ComponentModel.CollectionChangeAction.Add) profile._limit = this;
			OnCollectionChanged(sender, "Profiles", e);
		}

		private void _servers_Changed(object sender, CollectionEventArgs e)
		{
			OnCollectionChanged(sender, "Servers", e);
		}
	}
}
