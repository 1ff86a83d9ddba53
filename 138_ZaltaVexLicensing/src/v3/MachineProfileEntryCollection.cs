namespace ZaltaVex.Licensing.v3
{
	using System;
	using ZaltaVex.Licensing.v4;

	/// <summary>The hardware entries of a machine profile, in the order their parts stand in its hash.</summary>
	[Serializable]
	internal sealed class MachineProfileEntryCollection : WithEventsCollection
	{
		public MachineProfileEntryCollection() { }

		public MachineProfileEntry this[int index]
		{
			get { return this.List[index] as MachineProfileEntry; }
			set { this.List[index] = value; }
		}

		public int Add(MachineProfileEntry entry)
		{
			return this.List.Add(entry);
		}
	}
}
