namespace ZaltaVex.Licensing.v3
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Management;
	using System.Net.NetworkInformation;
	using System.Security.Cryptography;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// The hardware of this machine as an activation sees it: for each entry of <see cref="HardwareList"/> the values
	/// this machine gives for it, hashed. The hash (<see cref="Hash"/>) is "L" (a laptop) or "D" (a desktop) and then,
	/// for each entry in order, a dash and four hex digits; two hashes are compared part by part
	/// (<see cref="CompareHash"/>: the number of parts that differ), so a few hardware changes stay within a
	/// profile's tolerance.
	/// </summary>
	[Serializable]
	internal sealed class MachineProfile : IMachineProfileEntryMaker
	{
		/// <summary>The entries of a profile whose licence names none.</summary>
		static readonly MachineProfileEntryType[] DefaultTypes = new MachineProfileEntryType[]
		{
			MachineProfileEntryType.Cpu, MachineProfileEntryType.Memory, MachineProfileEntryType.MACAddress,
			MachineProfileEntryType.SystemDrive, MachineProfileEntryType.VideoCard, MachineProfileEntryType.Motherboard
		};

		static MachineProfile _profile;

		readonly MachineProfileEntryCollection _hardwareList;

		public MachineProfile(MachineProfileEntryCollection hardwareList)
		{
			_hardwareList = hardwareList ?? new MachineProfileEntryCollection();
		}

		/// <summary>This machine's profile of the default entries.</summary>
		public static MachineProfile Profile
		{
			get
			{
				if (_profile == null) _profile = GetDefaultProfile();
				return _profile;
			}
		}

		/// <summary>A new profile of the default entries.</summary>
		public static MachineProfile GetDefaultProfile()
		{
			MachineProfileEntryCollection list = new MachineProfileEntryCollection();
			foreach (MachineProfileEntryType type in DefaultTypes) list.Add(new MachineProfileEntry(type));
			return new MachineProfile(list);
		}

		/// <summary>Whether <paramref name="hardwareList"/> holds the default entries, in their order (then it is not written).</summary>
		public static bool CheckIsDefault(MachineProfileEntryCollection hardwareList)
		{
			if (hardwareList == null || hardwareList.Count != DefaultTypes.Length) return false;
			for (int i = 0; i < DefaultTypes.Length; i++)
			{
				if (hardwareList[i].IsPartial || hardwareList[i].Type != DefaultTypes[i]) return false;
			}
			return true;
		}

		public MachineProfileEntryCollection HardwareList
		{
			get { return _hardwareList; }
		}

		/// <summary>This machine's hash of the profile's entries (as shown to the user to activate by hand).</summary>
		public string Hash
		{
			get { return GetComparableHash(false, null); }
		}

		/// <summary>Whether this machine runs on a battery.</summary>
		public static bool IsLaptop
		{
			get
			{
				try
				{
					BatteryChargeStatus status = SystemInformation.PowerStatus.BatteryChargeStatus;
					return (status & (BatteryChargeStatus.NoSystemBattery | BatteryChargeStatus.Unknown)) == 0;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>Whether <paramref name="hash"/> is the hash of a laptop.</summary>
		public static bool IsLaptopHash(string hash)
		{
			return hash != null && hash.StartsWith("L", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// This machine's hash of the profile's entries. The custom entries (Custom1..Custom4) take their values from
		/// <paramref name="customMaker"/> and count only with <paramref name="includeCustom"/>; otherwise their part
		/// is empty.
		/// </summary>
		public string GetComparableHash(bool includeCustom, IMachineProfileEntryMaker customMaker)
		{
			StringBuilder hash = new StringBuilder(IsLaptop ? "L" : "D");
			foreach (MachineProfileEntry entry in _hardwareList)
			{
				string[] values;
				if (entry.Type >= MachineProfileEntryType.Custom1 && entry.Type <= MachineProfileEntryType.Custom4)
					values = includeCustom && customMaker != null ? customMaker.GetHardwareHash(entry.Type) : null;
				else
					values = GetHardwareHash(entry.Type);
				hash.Append('-').Append(HashPart(values, entry.IsPartial));
			}
			return hash.ToString();
		}

		/// <summary>
		/// How far <paramref name="hash"/> is from this machine's hash of <paramref name="profile"/>: the number of its
		/// parts that differ (a part missing on either side differs), one more when the licence file was moved
		/// (<paramref name="fileMoved"/>), and int.MaxValue for no hash.
		/// </summary>
		public static int CompareHash(string hash, MachineProfile profile, bool fileMoved)
		{
			if (hash == null || profile == null) return int.MaxValue;
			string[] left = hash.Split('-');
			string[] right = profile.GetComparableHash(false, null).Split('-');
			int differences = 0;
			// The first part is the kind of machine, not an entry.
			for (int i = 1; i < Math.Max(left.Length, right.Length); i++)
			{
				if (i >= left.Length || i >= right.Length || string.Compare(left[i], right[i], true) != 0) differences++;
			}
			if (fileMoved) differences++;
			return differences;
		}

		/// <summary>The values this machine gives for <paramref name="type"/> (several for several adapters, drives...); none when it cannot tell.</summary>
		public string[] GetHardwareHash(MachineProfileEntryType type)
		{
			try
			{
				switch (type & MachineProfileEntryType.TypeMask)
				{
					case MachineProfileEntryType.Cpu:
						return Query("Win32_Processor", "ProcessorId", Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER"));
					case MachineProfileEntryType.Memory:
						return Query("Win32_ComputerSystem", "TotalPhysicalMemory", null);
					case MachineProfileEntryType.MACAddress:
						List<string> addresses = new List<string>();
						foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
						{
							if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
							string address = adapter.GetPhysicalAddress().ToString();
							if (address.Length > 0) addresses.Add(address);
						}
						addresses.Sort(StringComparer.Ordinal);
						return addresses.ToArray();
					case MachineProfileEntryType.SystemDrive:
						DriveInfo drive = new DriveInfo(Path.GetPathRoot(Environment.SystemDirectory));
						return new string[] { drive.Name, drive.TotalSize.ToString() };
					case MachineProfileEntryType.CDRom:
						return Query("Win32_CDROMDrive", "PNPDeviceID", null);
					case MachineProfileEntryType.VideoCard:
						return Query("Win32_VideoController", "PNPDeviceID", null);
					case MachineProfileEntryType.Scsi:
						return Query("Win32_SCSIController", "PNPDeviceID", null);
					case MachineProfileEntryType.Ide:
						return Query("Win32_IDEController", "PNPDeviceID", null);
					case MachineProfileEntryType.Motherboard:
						return Query("Win32_BaseBoard", "SerialNumber", null);
				}
			}
			catch (Exception)
			{
				// The hardware cannot be read here: the entry's part is the hash of nothing.
			}
			return new string[0];
		}

		/// <summary>The values of <paramref name="property"/> of the WMI class <paramref name="wmiClass"/>; <paramref name="fallback"/> when WMI cannot answer.</summary>
		static string[] Query(string wmiClass, string property, string fallback)
		{
			List<string> values = new List<string>();
			try
			{
				using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass))
				{
					foreach (ManagementBaseObject item in searcher.Get())
					{
						object value = item[property];
						if (value != null) values.Add(value.ToString().Trim());
					}
				}
			}
			catch (Exception)
			{
				if (fallback != null) values.Add(fallback);
			}
			values.Sort(StringComparer.Ordinal);
			return values.ToArray();
		}

		/// <summary>Four hex digits of the SHA-1 of <paramref name="values"/> (of the first half of each, when <paramref name="partial"/>).</summary>
		static string HashPart(string[] values, bool partial)
		{
			StringBuilder text = new StringBuilder();
			if (values != null)
			{
				foreach (string value in values)
				{
					if (value == null) continue;
					text.Append(partial ? value.Substring(0, value.Length / 2) : value).Append('|');
				}
			}
			using (SHA1 sha = SHA1.Create())
			{
				byte[] digest = sha.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
				return digest[0].ToString("X2") + digest[1].ToString("X2");
			}
		}
	}
}
