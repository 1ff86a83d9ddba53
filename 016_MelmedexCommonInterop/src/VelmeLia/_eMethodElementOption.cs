namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares three element options, numbered 0 (kSolidShellElement) to 2 (kGasketElement).
/// </summary>
public enum _eMethodElementOption
{
    kSolidShellElement,
    kSolidElement,
    kGasketElement
}
