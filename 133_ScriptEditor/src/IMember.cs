using System.Reflection;

namespace ScriptEditor
{
	/// <summary>
	/// An entry of the member list that stands for a .NET member; its documentation is looked up from <see cref="Info"/>.
	/// </summary>
	public interface IMember
	{
		MemberInfo Info { get; }
	}
}
