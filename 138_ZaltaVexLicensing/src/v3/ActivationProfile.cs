/*
 * Stores one activation record of a license limit and decides whether it still matches the current
 * machine. The record holds the activation hash, the server activation ID, an optional unlock code
 * with its unlock hash, the tolerances and a laptop/desktop restriction. Most setters go through
 * AssertNotReadOnly and raise Changed only when the value really differs. CheckProfile checks the
 * deactivation list first, then tries the cumulative-drift comparison, and falls back to a plain
 * hash comparison within Tolerance. ReadFromXml and WriteToXml round-trip the record, and the
 * unlock fields are written only for runtime saves. UnlockByCode, Unlock and UpdateFromServer each
 * replace the activation state in their own way.
 */
using System;
using ZaltaVex.Licensing.v4;

namespace ZaltaVex.Licensing.v3
{
	[Serializable]
	sealed class ActivationProfile : ZaltaVex.Licensing.v3.IChange
	{
		bool _isReadOnly;
		/// <summary>
		/// Set only by UnlockByCode and UpdateFromServer and never serialized. While true,
		/// CheckProfile ignores a moved license file for this object's lifetime.
		/// </summary>
		bool _activatedThisTime;

		public event ChangeEventHandler Changed;

		void OnChanged(ChangeEventArgs e)
		{
			if (Changed != null) Changed(this, e);
		}

		/// <summary>
		/// Starts with an empty hardware list. ReadFromXml may later swap in the default profile's
		/// list.
		/// </summary>
		public ActivationProfile()
		{
			_hardware = new MachineProfileEntryCollection();
		}

		/// <summary>
		/// Highest CompareHash result CheckProfile accepts. ReadFromXml uses 3 when the attribute
		/// is absent.
		/// </summary>
		int _tolerance;
		public int Tolerance
		{
			get
			{
				return _tolerance;
			}
			set
			{
				AssertNotReadOnly();
				if (_tolerance != value)
				{
					_tolerance = value;
					OnChanged(new ChangeEventArgs("Tolerance", this));
				}
			}
		}

		/// <summary>
		/// ReadFromXml stores -1 when the attribute is absent, and the getter then falls back to
		/// Tolerance: -1 with Tolerance 3 yields 3. A freshly constructed instance holds 0, which
		/// is returned as is.
		/// </summary>
		int _cumulativeTolerance;
		public int CumulativeTolerance
		{
			get
			{
				if (_cumulativeTolerance != -1) return _cumulativeTolerance;
				return _tolerance;
			}
			set
			{
				AssertNotReadOnly();
				if (_cumulativeTolerance != value)
				{
					_cumulativeTolerance = value;
					OnChanged(new ChangeEventArgs("CumulativeTolerance", this));
				}
			}
		}

		bool _allowCumulativeChanges;
		public bool AllowCumulativeChanges
		{
			get
			{
				return _allowCumulativeChanges;
			}
			set
			{
				AssertNotReadOnly();
				if (_allowCumulativeChanges != value)
				{
					_allowCumulativeChanges = value;
					OnChanged(new ChangeEventArgs("AllowCumulativeChanges", this));
				}
			}
		}

		MachineProfileEntryCollection _hardware;
		public MachineProfileEntryCollection Hardware
		{
			get {
				return _hardware;
            }
		}

		MachineType _machineType;
		/// <summary>
		/// Any puts no laptop/desktop restriction on CheckProfile or CanUnlock. It is stored in XML
		/// as its int value.
		/// </summary>
		public MachineType MachineType
		{
			get {
				return _machineType;
			}
			set {
				_machineType = value;
			}
		}

		bool _invalidOnFileMoved;
		public bool InvalidateOnFileMoved
		{
			get {
				return _invalidOnFileMoved;
			}
			set {
				AssertNotReadOnly();
				if (_invalidOnFileMoved != value)
				{
					_invalidOnFileMoved = value;
					OnChanged(new ChangeEventArgs("InvalidateOnFileMoved", this));
				}
			}
		}

		string _hash;
		public string Hash
		{
			get {
				// Unlocking one time locks the hash to that computer even
				// if the profile is unlocked permanently later
				if (_unlockHash != null) return _unlockHash;
				return _hash;
			}
			// A whitespace-only value is stored as null. Setting a new hash also clears UnlockHash
			// through its property, so a second Changed event can follow.
			set {
				AssertNotReadOnly();
				if (_hash != value)
				{
					if (value != null && value.Trim().Length == 0) value = null;
					_hash = value;
					OnChanged(new ChangeEventArgs("Hash", this));

					// Once the Hash value has changed via new activation, we delete the unlock hash
					UnlockHash = null;
				}
			}
		}

		string _unlockHash;
		public string UnlockHash
		{
			get {
				return _unlockHash;
			}
			set {
				AssertNotReadOnly();
				if (_unlockHash != value)
				{
					if (value != null && value.Trim().Length == 0) value = null;
					_unlockHash = value;
					OnChanged(new ChangeEventArgs("UnlockHash", this));
				}
			}
		}

		string _cumulativeHash;
		/// <summary>
		/// Falls back to the Hash getter, which itself prefers the unlock hash. A null field
		/// therefore compares against the unlock hash, or else the activation hash.
		/// </summary>
		public string CumulativeHash
		{
			get {
				if (_cumulativeHash != null) return _cumulativeHash;
				return Hash;
			}
			set {
				AssertNotReadOnly();
				if (_cumulativeHash != value)
				{
					_cumulativeHash = value;
					OnChanged(new ChangeEventArgs("CumulativeHash", this));
				}
			}
		}

		string _unlockCode;
		public string UnlockCode
		{
			get {
				return _unlockCode;
			}
			set {
				AssertNotReadOnly();
				if (_unlockCode != value)
				{
					if (value != null && value.Trim().Length == 0) value = null;
					_unlockCode = value;
					OnChanged(new ChangeEventArgs("UnlockCode", this));
				}
			}
		}

		/// <summary>
		/// Required on the serial-number path of CheckProfile and matched against "SC."-prefixed
		/// deactivated IDs.
		/// </summary>
		string _serverActivationId;
		public string ServerActivationId
		{
			get	{
				return _serverActivationId;
			}
			set {
				AssertNotReadOnly();
				if (_serverActivationId != value)
				{
					_serverActivationId = value;
					OnChanged(new ChangeEventArgs("ServerActivationId", this));
				}
			}
		}

		/// <summary>
		/// DateTime.MinValue means no unlock date, and WriteToXml then omits the attribute.
		/// </summary>
		DateTime _unlockDate;
		public DateTime UnlockDate
		{
			get {
				return _unlockDate;
			}
			set {
				AssertNotReadOnly();
				if (_unlockDate != value)
				{
					_unlockDate = value;
					OnChanged(new ChangeEventArgs("UnlockDate", this));
				}
			}
		}

		/// <summary>
		/// Internal with no setter, so only code in the assembly, such as ReadFromXml, assigns it.
		/// </summary>
		internal int _referenceId;
		public int ReferenceId
		{
			get {
				return _referenceId;
			}
		}

		string _name;
		public string Name
		{
			get {
				return _name;
			}
			set {
				AssertNotReadOnly();
				if (_name != value)
				{
					_name = value;
					OnChanged(new ChangeEventArgs("Name", this));
				}
			}
		}

		string _assignedName;
		/// <summary>The name the user gave the machine the profile is activated for, or null.</summary>
		public string AssignedName
		{
			get {
				return _assignedName;
			}
			set {
				AssertNotReadOnly();
				if (_assignedName != value)
				{
					_assignedName = value;
					OnChanged(new ChangeEventArgs("AssignedName", this));
				}
			}
		}

		/// <summary>
		/// CheckProfile rejects the profile whenever this is null.
		/// </summary>
		internal ActivationLimit _limit;
		public ActivationLimit Limit
		{
			get {
				return _limit;
			}
		}

		/// <summary>
		/// Reads the fields, not the Hash getter. ToString appends "*" when this is false.
		/// </summary>
		public bool IsEmpty
		{
			get {
				return _hash == null && _unlockHash == null;
			}
		}

		/// <summary>
		/// An explicit interface member, so it can only be reached through an IChange reference. It
		/// also freezes the hardware list.
		/// </summary>
		void ZaltaVex.Licensing.v3.IChange.MakeReadOnly()
		{
			_isReadOnly = true;
			_hardware.MakeReadOnly();
		}
		/// <summary>
		/// Only members that call this are blocked. CheckCumulativeProfile, UnlockByCode,
		/// UpdateFromServer and Clear assign fields directly.
		/// </summary>
		void AssertNotReadOnly()
		{
			if (_isReadOnly) throw new SecureLicenseException("E_ReadOnlyObject", "ActivationProfile");
		}

	    /// <summary>
	    /// The checks run in a fixed order: a stored hash and a limit must exist, then the machine
	    /// type, then the moved file, then deactivation, then the hardware comparison. reportErrors
	    /// only decides whether a failure is reported, and the result is false either way.
	    /// </summary>
	    public bool CheckProfile(SecureLicenseContext context, bool reportErrors)
		{
            if (_hash == null && _unlockHash == null) return false;
			if (_limit == null) return false; // We always need a limit object

			// A profile restricted to one kind of machine is not valid on the other kind.
			if (_machineType != ZaltaVex.Licensing.v3.MachineType.Any)
			{
				// LAPTOP
   	            if (MachineProfile.IsLaptop && _machineType == ZaltaVex.Licensing.v3.MachineType.Desktop)
       	            return false;
   	            // DESKTOP
	           	if (!MachineProfile.IsLaptop && _machineType == ZaltaVex.Licensing.v3.MachineType.Laptop)
    	           	return false;
			}

			// The license file counts as moved when its LocationState is not Unaltered.
			bool fileMoved = !(_limit.License.LicenseFile.LocationState == LocationState.Unaltered);
			
			// Don't report FFMIH errors when the activation was done this session
			if (fileMoved && _activatedThisTime) fileMoved = false;

			// If this profile invalidates its own license when a file is moved, we throw an error here and bail
			if (fileMoved && _invalidOnFileMoved)
			{
				// A moved file rejects the profile only when InvalidateOnFileMoved is set and the
				// activation did not happen this session.
				if (reportErrors)
					context.ReportError("E_FileMovedAndInvalidateOnMove", this, null, ErrorSeverity.Normal, Name);
                return false;
			}

			string[] dacts = null; // This is the array of activations that have been deactivated
			if (_limit != null) dacts = _limit.GetDeactivated();

			// This is the UNLOCK CODE check area
			if (_unlockCode != null)
			{
       			// Deactivated IDs carry a "UC." prefix for unlock codes. The comparison ignores
       			// case and covers only the code's length from index 3, so "UC.ab12" and
       			// "UC.AB12XY" both match the code "AB12".
       			if (dacts != null)
				{
					foreach (string id in dacts)
					{
						if (id.StartsWith("UC."))
						{
							if (string.Compare(id, 3, _unlockCode, 0, _unlockCode.Length, true) == 0)
							{
								if (reportErrors)
									context.ReportError("E_ProfileWasDeactivated", this, null, ErrorSeverity.Low, Name);
								return false;
							}
						}
					}
				}

				// There is an unlock code, check it
				if (!context.CheckActivationCode(_unlockCode, _limit, this, null, out DateTime permittedTime))
				{
					// The context validates the stored unlock code against the limit before any
					// hardware comparison is made.
					if (reportErrors)
						context.ReportError("E_InvalidUnlockCodeForProfile", this, new object[] { null, Name });
                    return false;
				}
				
				// Create a searchable profile out of the current hardware for comparision
				MachineProfile profile = new MachineProfile(_hardware);

				// Check for cumulative hardware changes
				if (!this.CheckCumulativeProfile(fileMoved, profile))
				{
					// Check the unlocked code against the hardware
					if (MachineProfile.CompareHash(_unlockHash, profile, fileMoved) > _tolerance)
					{
						// Reached only when the cumulative check fails. The unlock hash is
						// compared with Tolerance, so with Tolerance 3 a result of 3 passes and 4
						// fails.
						if (reportErrors)
							context.ReportError("E_MachineMismatchCheck", this, new object[] { null, Name });
						return false;
					}
				}
			}
			else
			{
				// This is the NORMAL SERIAL NUMBER check area

				if (_serverActivationId == null) return false;

				// On the serial-number path the server activation ID is matched against
				// "SC."-prefixed IDs, with the same case-insensitive prefix rule as unlock codes.
				if (dacts != null)
				{
					string actId = _serverActivationId;
					foreach (string id in dacts)
					{
						if (id.StartsWith("SC."))
						{
							if (string.Compare(id, 3, actId, 0, actId.Length, true) == 0)
							{
								if (reportErrors)
									context.ReportError("E_ProfileWasDeactivated", this, null, ErrorSeverity.Low, Name);
								return false;
							}
						}
					}
				}

				// Create a searchable profile out of the current hardware for comparision
				MachineProfile profile = new MachineProfile(_hardware);

				// Check for cumulative hardware changes
				if (!this.CheckCumulativeProfile(fileMoved, profile))
				{
					// Check the saved serial number against the hardware
					if (MachineProfile.CompareHash(_hash, profile, fileMoved) > _tolerance)
					{
						// Uses the _hash field, not the Hash getter, so an unlock hash plays no
						// part on this path.
						if (reportErrors)
							context.ReportError("E_MachineMismatchCheck", this, new object[] { null, Name });
						return false;
					}
				}
			}
	
			// Everything is valid
			return true;
		}

		/// <summary>
		/// Returns true only when cumulative changes are allowed and the current hardware lies
		/// within CumulativeTolerance of CumulativeHash. On success it rebases _cumulativeHash onto
		/// the current hardware, so later checks measure from the last accepted machine, not the
		/// original one.
		/// </summary>
		bool CheckCumulativeProfile(bool fileMoved, MachineProfile profile)
		{
			if (_allowCumulativeChanges)
			{
				if (this.CumulativeHash == null || MachineProfile.CompareHash(this.CumulativeHash, profile, fileMoved) > this.CumulativeTolerance)
				{
					return false; // Not valid cumulatively, so we need to go with the normal check
				}

				// The Cumulative hash is still valid, so we need to see if we should change the hash value
				// to keep the cumulative hash matching as time goes on.
				string profileHash = profile.GetComparableHash(false, null);
				// Compares against the field, so the first success, when the getter fell back to
				// Hash, stores the new hash and raises Changed for saving.
				if (profileHash != _cumulativeHash)
				{
					_cumulativeHash = profileHash;
					this.OnChanged(new ChangeEventArgs("CumulativeHash", this));
				}
			}
			else
			{
				// Cumulative tracking isn't allowed, so don't even run the test
				return false;
			}

			// The cumulative hash is still valid, so we don't need the normal error-checking test
			return true;
		}

		/// <summary>
		/// Checks without reporting errors.
		/// </summary>
		public bool CheckProfile(SecureLicenseContext context)
		{
            return CheckProfile(context, false);
		}

		/// <summary>
		/// Expects the reader on the Profile start element and reads all attributes before moving.
		/// A missing refid returns false, but the name has already been assigned by then.
		/// </summary>
		internal bool ReadFromXml(System.Xml.XmlReader reader)
		{
			Check.NotNull(reader, "reader");
			
			_name = reader.GetAttribute("name");

			string idAttr = reader.GetAttribute("refid");
			if (idAttr == null) return false; // Needs a REFERENCE ID
			_referenceId = Toolbox.FastParseInt32(idAttr);

			string tol = reader.GetAttribute("tolerance");
			if (tol != null) _tolerance = Toolbox.FastParseInt32(tol);
			else _tolerance = 3;

			tol = reader.GetAttribute("cumulativeTolerance");
			if (tol != null) _cumulativeTolerance = Toolbox.FastParseInt32(tol);
			else _cumulativeTolerance = -1;

			tol = reader.GetAttribute("machineType");
			if (tol != null) _machineType = (MachineType)Toolbox.FastParseInt32(tol);
			else _machineType = ZaltaVex.Licensing.v3.MachineType.Any;

			tol = reader.GetAttribute("invalidateOnFileMoved");
			// Only the exact lowercase "true" turns the flag on, and the same holds for
			// allowCumulativeChanges.
			if (tol != null) _invalidOnFileMoved = tol == "true";
			else _invalidOnFileMoved = false;

			_hash = reader.GetAttribute("hash");
			_serverActivationId = reader.GetAttribute("serverActivationId");
			_unlockCode = reader.GetAttribute("unlockCode");
			_unlockHash = reader.GetAttribute("unlockHash");
			_cumulativeHash = reader.GetAttribute("cumulativeHash");
			_allowCumulativeChanges = reader.GetAttribute("allowCumulativeChanges") == "true";

			idAttr = reader.GetAttribute("unlockDate");
			if (idAttr != null) _unlockDate = Toolbox.FastParseSortableDate(idAttr);
			else _unlockDate = DateTime.MinValue;

			_hardware.Clear(); // We are about to read in fresh data

			// Moves past the start element, whose attributes have all been read.
			reader.Read();

			// Reads consecutive Entry children and skips any other element. The loop stops at the
			// first non-start node, normally the closing tag, and consumes it.
			if (reader.IsStartElement() && reader.Name == "Entry")
			{
				while (!reader.EOF)
				{
					if (reader.IsStartElement())
					{
	                    if (reader.Name == "Entry")
						{
							MachineProfileEntry entry = new MachineProfileEntry();
							entry.ReadFromXml(reader);
							_hardware.Add(entry);
						}
						else
						{
							reader.Skip(); // skip all other unrecognized elements
	                    }
					}
					else
					{
						reader.Read();
                        break; // Loop completed
	                }
				}
			}
			else if (_hardware.Count == 0)
			{
				// Without Entry children the default profile's hardware list is used, which
				// matches WriteToXml omitting entries for a default list.
				MachineProfile profile = ZaltaVex.Licensing.v3.MachineProfile.GetDefaultProfile();
				_hardware = profile.HardwareList;
			}

			return true;
		}

		/// <summary>
		/// Attributes at their defaults are omitted, except refid and tolerance, which are always
		/// written. Unlock data and the cumulative hash appear only with SaveForRuntime, so other
		/// save types reload with no unlock state.
		/// </summary>
		internal void WriteToXml(System.Xml.XmlWriter writer, LicenseSaveType signing)
		{
			Check.NotNull(writer, "writer");

			writer.WriteStartElement("Profile");
			writer.WriteAttributeString("refid", _referenceId.ToString());
			writer.WriteAttributeString("tolerance", _tolerance.ToString());
			if (_cumulativeTolerance != -1) writer.WriteAttributeString("cumulativeTolerance", _cumulativeTolerance.ToString());
			if (_allowCumulativeChanges) writer.WriteAttributeString("allowCumulativeChanges", "true");
			
			if (_name != null) writer.WriteAttributeString("name", _name);
			if (_machineType != ZaltaVex.Licensing.v3.MachineType.Any)
				writer.WriteAttributeString("machineType", ((int)_machineType).ToString());
			if (_invalidOnFileMoved) writer.WriteAttributeString("invalidateOnFileMoved", "true");
			if (_hash != null) writer.WriteAttributeString("hash", _hash);
			if (_serverActivationId != null) writer.WriteAttributeString("serverActivationId", _serverActivationId);
			if (signing == LicenseSaveType.SaveForRuntime)
			{
				if (_unlockHash != null) writer.WriteAttributeString("unlockHash", _unlockHash);
				if (_unlockCode != null) writer.WriteAttributeString("unlockCode", _unlockCode);
				if (_unlockDate != DateTime.MinValue)
					writer.WriteAttributeString("unlockDate", Toolbox.FormatSortableDate(_unlockDate));
				if (_cumulativeHash != null) writer.WriteAttributeString("cumulativeHash", _cumulativeHash);
			}

			// A default hardware list is left out and rebuilt on reading.
			if (!MachineProfile.CheckIsDefault(_hardware))
			{
				foreach (MachineProfileEntry entry in _hardware)
					entry.WriteToXml(writer);
			}

			writer.WriteEndElement();
		}

		public MachineProfile MakeMachineProfile()
		{
			MachineProfile ret = new MachineProfile(_hardware);
			return ret;
		}

		public bool UnlockByCode(SecureLicenseContext context, string unlockCode)
		{
			return this.UnlockByCode(context, unlockCode, null);
		}

		/// <summary>
		/// Rejects a deactivated code using the same "UC." prefix rule as CheckProfile. When no
		/// hash is given, it uses the current machine's hash. The context must accept the code and
		/// return a permitted time that is not before its current time. On success the unlock state
		/// is recorded, the cumulative hash resets so tracking restarts from the unlock hash, the
		/// limit is notified and Changed is raised.
		/// </summary>
		internal bool UnlockByCode(SecureLicenseContext context, string unlockCode, string hash)
		{
			Check.NotNull(unlockCode, "unlockCode");

			if (_limit != null)
			{
				string[] dacts = _limit.GetDeactivated();
				if (dacts != null)
				{
					foreach (string id in dacts)
					{
						if (id.StartsWith("UC."))
						{
							if (string.Compare(id, 3, unlockCode, 0, unlockCode.Length, true) == 0)
							{
								return false;
							}
						}
					}
				}
			}

			if (hash == null) hash = MakeMachineProfile().GetComparableHash(false, null);

			DateTime singleTime;
			if (!context.CheckActivationCode(unlockCode, _limit, this, hash, out singleTime)) return false;
			// A permitted time earlier than the context's current time, such as yesterday, rejects
			// the code.
			if (singleTime < context.CurrentDateAndTime) return false;

			_unlockHash = hash;
			_unlockCode = unlockCode;
			_unlockDate = context.CurrentDateAndTime;
			_cumulativeHash = null;
			_activatedThisTime = true;
			this.Limit.NotifyUnlocked(context, this);
			this.OnChanged(new ChangeEventArgs("SerialNumber", this));

			return true;
		}

		/// <summary>
		/// Refused when the object is read-only or the hash doesn't suit the machine type.
		/// Otherwise it drops unlock state and assigns a fresh 32-hex-digit activation ID. The hash
		/// goes through the Hash setter, so it is normalized, and Changed fires only when the hash
		/// differs from the stored one.
		/// </summary>
		public bool Unlock(string hash)
		{
			AssertNotReadOnly();

            if (!this.CanUnlock(hash))
                return false;

			_unlockCode = null;
			_unlockHash = null;
			_cumulativeHash = null;
			_unlockDate = DateTime.UtcNow;
			_serverActivationId = Guid.NewGuid().ToString("N"); // reassign the activation ID so it is no longer considered active
			this.Hash = hash;

            return true;
		}

        /// <summary>
        /// Returns true for Any or any other type not listed, whatever the hash.
        /// </summary>
        public bool CanUnlock(string hash)
        {
            switch (_machineType)
            {
                case MachineType.Laptop:
                    if (!MachineProfile.IsLaptopHash(hash)) return false;
                    break;

                case MachineType.Desktop:
                    if (MachineProfile.IsLaptopHash(hash)) return false;
                    break;
            }

            return true;
        }

		/// <summary>
		/// Takes the Hash getter of the copy, which is its unlock hash when one is set. Name,
		/// machine type and the cumulative settings are kept, and a single "Hash" change is raised.
		/// </summary>
		internal void UpdateFromServer(ActivationProfile copy)
		{
			_hash = copy.Hash;
			_unlockCode = null;
			_unlockHash = null;
			_cumulativeHash = null;
			_unlockDate = copy._unlockDate;
			_tolerance = copy._tolerance;
			_serverActivationId = copy._serverActivationId;
			_activatedThisTime = true;

			this.OnChanged(new ChangeEventArgs("Hash", this));
		}

		/// <summary>
		/// Without a name, the localized resource "M_Profile" plus the machine type name, such as
		/// "M_ProfileLaptop", is formatted with the reference ID.
		/// </summary>
		public override string ToString()
		{
			string str = null;
			if (_name != null)
				str = string.Format("{0} ({1})", _name, _referenceId);
			else
				str = SR.GetString("M_Profile" + _machineType.ToString(), _referenceId);

			if (this.IsEmpty) return str;
			return str + "*";
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void Clear()
		{
			_unlockCode = null;
			_unlockDate = DateTime.MinValue;
			_unlockHash = null;
			_cumulativeHash = null;
		}
	}
}
