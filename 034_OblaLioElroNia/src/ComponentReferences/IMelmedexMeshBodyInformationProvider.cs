/*
 * Returns the connected meshes for one evaluation, taking a second list of evaluations as mesh
 * points.
 */
using System.Collections.Generic;
using OblaLio.ElroNia.BRep;

namespace OblaLio.ElroNia.ComponentReferences
{
    public  interface IMelmedexMeshBodyInformationProvider
    {
        List<IMelmedexConnectedMesh> GetConnectedMesh(IEvaluation eval, List<IEvaluation> nsMeshPoints);
    }
}
