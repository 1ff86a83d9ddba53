using System;

namespace ScriptEditor
{
	/// <summary>
	/// On a type: the script editor always hides it and its members, whatever the list shows.
	/// </summary>
	public class AlwaysHidIntellisenseAttribute : Attribute
	{
	}
}
