using System;

namespace ScriptEditor
{
	/// <summary>
	/// On a type: the script editor lists neither it nor its members.
	/// </summary>
	public class ExcludeIntellisenseAttribute : Attribute
	{
	}
}
