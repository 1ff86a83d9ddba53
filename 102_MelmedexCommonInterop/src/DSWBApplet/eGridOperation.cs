/*
 * Gives six grid operations explicit integer values from 0 to 5, so reordering members leaves each
 * value unchanged.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    public enum eGridOperation {
        
        kGridFill = 0,
        
        kGridCheckout = 1,
        
        kGridCancel = 2,
        
        kGridPreferences = 3,
        
        kGridCachePrefs = 4,
        
        kGridSavePrefCache = 5,
    }
}
