// The Melmedex.Common.Interop.CommonUI namespace that the interop files name in a using directive: nothing of it is used here.
namespace Melmedex.Common.Interop.CommonUI
{
}
