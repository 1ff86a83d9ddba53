/*
 * Defines two enumerations used by the CustomGfx wrapper: _eWBPredefinedView is the type written
 * through View, and eTranslucencyMode is the type read and written through TranslucencyMode.
 */
namespace Melmedex.Common.Interop.CustomGfxObjects {
    using Melmedex.Common.Interop;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Enumeration eWBPredefinedView.
    /// </summary>
    public enum _eWBPredefinedView {
        
        /// <summary>
        /// Each value is set explicitly because it crosses COM as an integer, so renumbering would
        /// change which view the native side receives.
        /// </summary>
        kWBPredefinedViewFront = 0,
        
        kWBPredefinedViewBack = 1,
        
        kWBPredefinedViewRight = 2,
        
        kWBPredefinedViewLeft = 3,
        
        kWBPredefinedViewTop = 4,
        
        kWBPredefinedViewBottom = 5,
        
        kWBPredefinedViewIso = 6,
        
        kWBPredefinedViewFit = 7,
        
        kWBPredefinedViewLookAt = 8,
    }
    
    /// <summary>
    /// Enumeration eTranslucencyMode.
    /// </summary>
    public enum eTranslucencyMode {
        
        eTranslucencyModeSolid = 0,
        
        eTranslucencyModeTranslucent = 1,
    }
}
