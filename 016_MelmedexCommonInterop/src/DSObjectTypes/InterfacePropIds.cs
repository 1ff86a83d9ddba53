/*
 * Five consecutive property ids, 987 to 991; none is zero, so default(InterfacePropIds) has no
 * name.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum InterfacePropIds
	{
		INTERFACEPROPID_CAD = 987,
		INTERFACEPROPID_CommandEditor = 988,
		INTERFACEPROPID_EDA = 989,
		INTERFACEPROPID_ContactReactions = 990,
		INTERFACEPROPID_ResultTable = 991
	}
}
