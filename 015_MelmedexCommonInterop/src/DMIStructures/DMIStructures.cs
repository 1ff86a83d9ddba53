// The Melmedex.Common.Interop.DMIStructures namespace that the interop files name in a using directive: nothing of it is used here.
namespace Melmedex.Common.Interop.DMIStructures
{
}
