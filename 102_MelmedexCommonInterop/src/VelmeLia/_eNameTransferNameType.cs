/*
 * Name transfer targets: named selection 0, body 1, part 2.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eNameTransferNameType
	{
		kNameTransferNamedSelection = 0,
		kNameTransferBody,
		kNameTransferPart
	}
}
