namespace Melmedex.Common.Interop.DSPartMgrTypes
{
    /// <summary>
    /// Which parts IPmAssembly.GetPartIds gives: all of them (1, the value the block modeler also passes as a
    /// plain number).
    /// </summary>
    public enum GeomOutpuFlag
    {
        eGeomAll = 1
    }
}
