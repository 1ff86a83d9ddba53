using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// How a licence's serial numbers are made: the characters they are written with (CharacterSet, null for
	/// any) and the names the licence gives their flags (FlagNames, in flag order).
	/// </summary>
	[Serializable]
	internal sealed class SerialNumberInfo
	{
		private readonly StringCollection _flagNames = new StringCollection();

		public string CharacterSet { get; set; }

		public StringCollection FlagNames
		{
			get { return _flagNames; }
		}
	}
}
