using System;
using System.Reflection.Emit;

namespace FoundationStandard
{
	/// <summary>
	/// Builds the dynamic proxy types for ProxyHelper: the dynamic assembly, a type builder in it, and
	/// the finished type. The application registers its implementation with ProxyHelper.RegisterMarshall.
	/// </summary>
	public interface IProxyMarshall
	{
		bool MarshallCreateAssebly();

		Type MarshallTypeCreation(TypeBuilder typeBuilder);

		TypeBuilder MarshallTypeBuilderCreation(string name, Type parent, Type[] interfaces);
	}
}
