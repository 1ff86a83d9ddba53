/*
 * Three implicitly numbered codes 0 to 2, so the default is
 * kDSTableImportSettingsFormat_Automatic.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum eDSTableImportSettingsFormat
	{
		kDSTableImportSettingsFormat_Automatic,
		kDSTableImportSettingsFormat_Delimited,
		kDSTableImportSettingsFormat_FixedWidth
	}
}
