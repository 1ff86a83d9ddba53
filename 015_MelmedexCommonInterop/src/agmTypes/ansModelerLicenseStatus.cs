namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// License status enum to represent if 
    /// Modeler is licensed and if the license is
    /// expired
    /// </summary>
    public enum ansModelerLicenseStatus
    {
        /// <summary>
        /// Zero, the default, means not licensed, so an unset status never reads as licensed.
        /// </summary>
        ANS_MODELER_NOT_LICENSED = 0,               //Modeler is not licensed for any operation
        ANS_MODELER_LICENSED = 1,                   //Modeler license is acquired 
        ANS_MODELER_LICENSE_EXPIRED = 2,            //Modeler base license is expired
        ANS_MODELER_PELRAVEX_LICENSE = 3,               //It means Modeler license is a Design Modeler(PELRAVEX) license
        ANS_MODELER_BLADEEDITOR_LOCKED = 4,         //Modeler license is a BladeEditor ripcords locked feature license
    }
}
