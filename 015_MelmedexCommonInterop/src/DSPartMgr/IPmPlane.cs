namespace Melmedex.Common.Interop.DSPartMgr
{
    public interface IPmPlane
    {
        /// <summary>
        /// The plane's name as shown (CyroTra's part manager dumper, 035, lists planes by it).
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// A point of the plane.
        /// </summary>
        Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector Origin { get; set; }

        /// <summary>
        /// The plane's normal.
        /// </summary>
        Melmedex.Common.Interop.DSPartMgrTypes.AnsPlaneVector Normal { get; set; }

        /// <summary>
        /// The key the plane is persisted under (the modeling engine's CreatePlane takes it).
        /// </summary>
        string PersistenceKey { get; set; }
    }
}
