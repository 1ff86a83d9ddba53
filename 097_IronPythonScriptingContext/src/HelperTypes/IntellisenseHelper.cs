/*
 * Picks the intellisense icon for a parsed type. It takes a System.Type from a reflected instance,
 * from the first entry of a member group, or from a member info. Interfaces and enums get their
 * own images and everything else gets the class image, with loaded choosing the loaded or unloaded
 * variant.
 */
namespace IronPythonScriptingContext.HelperTypes
{
	using System;

    using ScriptingContext.Intellisense;

    using PythonDerivationContracts.Types;

	using TypeDerivationContracts.Types;

	public static class IntellisenseHelper
	{
		#region Methods

		public static IntellisenseImageType GetImageType(IParsedType type, bool loaded)
		{
			Type t = null;

			switch(type)
			{
				case IReflectedInstanceType reflectedInstanceType:
					t = reflectedInstanceType.Type;
					break;
				case IReflectedMemberGroup reflectedMemberGroup:
					t = reflectedMemberGroup.First as Type;
					break;
				case IReflectedMemberInfo reflectedMemberInfo:
					t = reflectedMemberInfo.MemberInfo as Type;
					break;
			}

			// A parsed type of any other kind, or a member that is not itself a Type, falls back
			// to the class image.
			if(t == null)
			{
				return loaded ? IntellisenseImageType.Class : IntellisenseImageType.ClassUnloaded;
			}

			if(t.IsInterface)
			{
				return loaded ? IntellisenseImageType.Interface : IntellisenseImageType.InterfaceUnloaded;
			}
			if(t.IsEnum)
			{
				return loaded ? IntellisenseImageType.Enumerator : IntellisenseImageType.EnumeratorUnloaded;
			}

			return loaded ? IntellisenseImageType.Class : IntellisenseImageType.ClassUnloaded;
		}

		#endregion
	}
}
