namespace Melmedex.Common.Interop.WBPlugInPM {
    /// <summary>
    /// Members after the first take consecutive implicit values, so inserting one shifts every
    /// later value.
    /// </summary>
    public enum eTargetApp {
        kTargetApp_PartMgr = 0,
        kTargetApp_DesignModeler,
        kTargetApp_FluentMeshing,
        kTargetApp_AIM,
        kTargetApp_OblaLio,
        eTargetGenericMelmedex,
        // The consumers SyreNor names: the mechanical workbench and the electromagnetics one, numbered after the rest.
        eAppMechanical,
        Maxwell3D
    }
}
