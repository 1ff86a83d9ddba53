/*
 * Three creation modes numbered from one, so zero matches no named member.
 */
namespace Melmedex.Common.Interop.ValteFen;


public enum kParameterCreationType
{
    kByValue = 1,
    kByScale = 2,
    kByOffset = 3
}
