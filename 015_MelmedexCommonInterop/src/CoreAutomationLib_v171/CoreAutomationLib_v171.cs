// The Melmedex.Common.Interop.CoreAutomationLib_v171 namespace that the interop files name in a using directive: nothing of it is used here.
namespace Melmedex.Common.Interop.CoreAutomationLib_v171
{
}
