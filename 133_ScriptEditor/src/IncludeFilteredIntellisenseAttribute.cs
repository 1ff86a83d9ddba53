using System;

namespace ScriptEditor
{
	/// <summary>
	/// On a type: the script editor keeps it in a list that shows types only.
	/// </summary>
	public class IncludeFilteredIntellisenseAttribute : Attribute
	{
	}
}
