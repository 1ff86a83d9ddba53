/*
 * Mesh operation error: a settable type and a list of body and optional-point locations, in the
 * same shape that AddLocation takes.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    public interface IMeshModelerError
    {
        MeshModelerErrorType Type { get; set; }

	void AddLocation(IMeshBody body, Point3D? point);
	LazyList<Pair<IMeshBody, Point3D?>> Locations { get; set; }
    }
}
