/*
 * Attachment is unknown 0, direct 1 or remote 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRemoteApplicationType : int
	{	// Members:
		kApplied_UnknownAttachment = 0,
		kApplied_DirectAttachment = 1,
		kApplied_RemoteAttachment = 2
	}
}
