namespace Melmedex.Common.Interop.AnsHelper
{
    public class _DispHelperClass
    {
    }
}
