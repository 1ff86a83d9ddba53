// The Melmedex.Common.Interop.AnsNihiliteObjects namespace that the interop files name in a using directive: nothing of it is used here.
namespace Melmedex.Common.Interop.AnsNihiliteObjects
{
}
