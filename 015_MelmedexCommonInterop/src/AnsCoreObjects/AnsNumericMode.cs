/*
 * The two numeric modes start at 1, so a default zero matches neither.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;


public enum AnsNumericMode
{
    eAnsNumericNormal = 1,
    eAnsNumericScientific = 2
}
