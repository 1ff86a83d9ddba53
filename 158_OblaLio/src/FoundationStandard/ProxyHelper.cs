/*
 * Holds one registered IProxyMarshall in a static field and forwards assembly-creation and
 * type-building calls to it. RegisterMarshall must run first: until then, or after registering
 * null, each forwarding method throws NotImplementedException. A later registration replaces the
 * earlier one.
 */
using System;
using System.Reflection.Emit;

namespace FoundationStandard
{
	public static class ProxyHelper
	{
		private static IProxyMarshall _proxyMarshall;

		public static void RegisterMarshall(IProxyMarshall proxyMarshall)
		{
			_proxyMarshall = proxyMarshall;
		}

		public static bool MarshallCreateAssembly()
		{
			if (_proxyMarshall == null)
			{
				throw new NotImplementedException();
			}

			return _proxyMarshall.MarshallCreateAssebly();
		}

		public static Type MarshallTypeCreation(TypeBuilder typeBuilder)
		{
			if (_proxyMarshall == null)
			{
				throw new NotImplementedException();
			}

			return _proxyMarshall.MarshallTypeCreation(typeBuilder);
		}

		public static TypeBuilder MarshallTypeBuilderCreation(string name, Type parent, Type[] interfaces)
		{
			if (_proxyMarshall == null)
			{
				throw new NotImplementedException();
			}

			return _proxyMarshall.MarshallTypeBuilderCreation(name, parent, interfaces);
		}
	}
}
