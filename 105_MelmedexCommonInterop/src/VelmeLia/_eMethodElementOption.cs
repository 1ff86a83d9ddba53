namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Values 0 to 2 in declaration order.
/// </summary>
public enum _eMethodElementOption
{
    kSolidShellElement,
    kSolidElement,
    kGasketElement
}
