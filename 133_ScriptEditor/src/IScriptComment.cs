using System;
using System.Collections.Generic;

namespace ScriptEditor
{
	/// <summary>
	/// The documentation of a member or block that the tooltips and the parameter hint show.
	/// </summary>
	public interface IScriptComment
	{
		string Summary { get; }

		/// <summary>
		/// Each parameter's text by its name; null when there is none.
		/// </summary>
		IDictionary<string, string> Parameters { get; }

		/// <summary>
		/// The whole comment as tooltip text, each piece of it passed through escape.
		/// </summary>
		string ToString(Func<string, string> escape);
	}
}
