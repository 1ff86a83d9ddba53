// Stand-in for the destruction of the JT toolkit object that 099's NativeHandle holds (ReleaseHandle hands its first
// eight bytes here). The toolkit is not here and its stand-in counts no references (NativeModule.AddRef), so nothing
// is destroyed: the object is left as it is.
internal partial class Module1
{
    internal static void DestroyNativeObject(long nativeObject)
    {
    }
}
