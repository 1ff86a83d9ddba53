// The Melmedex.Core.Interop namespace that the interop files name in a using directive: nothing of it is used here.
namespace Melmedex.Core.Interop
{
}
