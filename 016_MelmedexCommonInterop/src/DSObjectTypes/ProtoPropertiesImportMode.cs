/*
 * Two explicit codes, kImport at 0 and kResume at 1, so the default is kImport.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum ProtoPropertiesImportMode
	{
		kImport = 0,
		kResume = 1
	}
}
