// The Melmedex.common.interop.appcommunication namespace that the interop files name in a using directive: nothing of it is used here.
namespace Melmedex.common.interop.appcommunication
{
}
