namespace Melmedex.Common.Interop.ComDefinedInterfacesLib
{
    public interface IAnsStream
    {
        void Read(out byte pv, uint cb, out uint pcbRead);
        void Seek(long dlibMove, long dwOrigin, out ulong plibNewPosition);
        void Stat(out Ans.ComponentSystem.Interop.ANSSTATSTG statStg, [System.Runtime.InteropServices.In] uint grfStatFlag);
    }
}
