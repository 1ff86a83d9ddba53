using System;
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
	internal class ActivationLimit : Limit
	{
		readonly ActivationProfileCollection _profiles = new ActivationProfileCollection();

		public ActivationLimit()
		{
			_profiles.Changed += new CollectionEventHandler(_profiles_Changed);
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

		protected internal override void MakeReadOnly()
		{
			base.MakeReadOnly();
			_profiles.MakeReadOnly();
			foreach (ActivationProfile profile in _profiles) ((IChange)profile).MakeReadOnly();
		}

		private void _profiles_Changed(object sender, CollectionEventArgs e)
		{
			ActivationProfile profile = e.Element as ActivationProfile;
			if (profile != null && e.Action == System.ComponentModel.CollectionChangeAction.Add) profile._limit = this;
			OnCollectionChanged(sender, "Profiles", e);
		}
	}
}
