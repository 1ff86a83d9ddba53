/*
 * Declares ClearCache for types holding cached data.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using GeometrySurface = OblaLio.Geometry.ISurface;
namespace OblaLio{
    public partial interface IHasCachedData{
        void ClearCache();
    }
}
