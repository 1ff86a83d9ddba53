// Stand-in for the JT Open toolkit's JtkString assignment and destructor, which 099's glue (JtkNativeLayouts.cs) reaches as
// NativeModule.CopyString and ReleaseString on its 8-byte JtkString. The stand-in allocates no string storage: a copy
// takes the source's 8 bytes, a release clears them. It also stands in for the toolkit calls 099's Writer reaches
// through it: AddRef (JtkRefCounted::ref, nothing counts here), GetNameFromPath (the file name without folder and
// extension) and NewPoint / NewLineCurve (the toolkit's constructors: a zeroed native block of the entity's size,
// which keeps no coordinates).
internal static unsafe partial class NativeModule
{
    internal static void CopyString(void* target, void* source)
    {
        *(long*)target = *(long*)source;
    }

    internal static void ReleaseString(void* target)
    {
        *(long*)target = 0;
    }

    internal static void AddRef(JtkRefCounted* target)
    {
    }

    internal static string GetNameFromPath(string path)
    {
        return System.IO.Path.GetFileNameWithoutExtension(path);
    }

    internal static JtkPoint* NewPoint(double x, double y, double z)
    {
        JtkPoint* point = (JtkPoint*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(JtkPoint));
        *point = default(JtkPoint);
        return point;
    }

    internal static JtkLineCurve* NewLineCurve(JtkPoint* startPoint, JtkPoint* endPoint)
    {
        JtkLineCurve* curve = (JtkLineCurve*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(JtkLineCurve));
        *curve = default(JtkLineCurve);
        return curve;
    }
}
