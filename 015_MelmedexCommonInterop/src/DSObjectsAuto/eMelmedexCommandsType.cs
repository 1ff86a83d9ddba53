namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum eMelmedexCommandsType
    /// </summary>
    public enum eMelmedexCommandsType {
        
        /// <summary>
        /// The only member, with value 1; 0 is not defined.
        /// </summary>
        kMelmedexComponents = 1,
    }
}
