using System;

namespace OblaLio.Api.V17
{
	/// <summary>
	/// The application's user options, read from the user settings as V19's Options reads them, with
	/// the member the V17 add-ins read (as V16's is written).
	/// </summary>
	public class Options
	{
		internal Options(UserSettings settings)
		{
			string culture = settings.UICulture;
			// A null stored value or "Default" in any letter case is reported as empty, meaning "use
			// the operating system culture".
			if (culture == null || String.Compare(culture, "Default", true) == 0)
				culture = String.Empty;
			Culture = culture;
		}

		/// <summary>
		/// The user interface culture's name, empty for the operating system's.
		/// </summary>
		public string Culture { get; private set; }
	}
}
