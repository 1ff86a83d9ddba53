/*
 * Holds one geometry object so that a using block can release it on exit, but only if the object
 * is disposable and DefaultModeler.IsParasolid is true.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;

namespace OblaLio.CyroTra.BRep
{
    class GeomGuard : IDisposable
    {
        private IGeometry item;
        public GeomGuard(IGeometry c)
        {
            item = c;
        }
        public IGeometry Geom
        {
            get
            {
                return item;
            }
        }
        public void Dispose()
        {
            // If either check fails, Dispose returns without touching the wrapped geometry.
            if (item is IDisposable && DefaultModeler.IsParasolid)
            {
                (item as System.IDisposable).Dispose();
            }
        }
    }
}
