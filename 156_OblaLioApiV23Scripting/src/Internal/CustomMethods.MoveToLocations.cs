/*
 * Moves chosen vertices of a subdivision body to new positions. The body is resolved to its
 * master, and inside a "Move to Location" command, SubDivHelper.TransformVertices receives the
 * vertex indices, the unwrapped points and a tracker on the master body. Bodies that are not
 * subdivision bodies are left alone and no command runs.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Collections.Generic;

    using SG = OblaLio.Geometry;
    using SM = OblaLio.Modeler;
    using OblaLio.Commands;
    using OblaLio.Modeler;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;
    using OblaLio;
    using System.Collections;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using OblaLio.Api.V23.Geometry;
    using IDesignBody = OblaLio.Api.V23.IDesignBody;

    public static partial class CustomMethods
    {
        // Move nominal subD points of each vertex to new locations
        public static void MoveToLocations(IDesignBody designBody, IList<int> vertexIds, IList<Point> newLocations)
        {
            OblaLio.INominalBody body = DesignBodyGeneral.Unwrap("designBody", designBody);
            OblaLio.INominalBody nomBodyMaster = OblaLio.Occurrence.GetMaster<OblaLio.INominalBody>(body);
            OblaLio.Modeler.ISolidBody solidBody = nomBodyMaster.Form.Body;

            var subDivBody = solidBody as OblaLio.Modeler.ISubDivBody;
            if (subDivBody != null)
            {
                OblaLio.UserInterface.Session.Current.ExecuteCommand("Move to Location", delegate
                {
                    OblaLio.Modeler.ITracker tracker = new OblaLio.BodyTracker(nomBodyMaster);
                    // Both inputs are copied into new lists in their given order before being
                    // handed to TransformVertices.
                    List<int> ids = new List<int>(vertexIds);
                    List<SG.Point3D> locations = new List<SG.Point3D>(Point.Unwrap("points", newLocations));

                    OblaLio.Commands.SubDivHelper.TransformVertices(subDivBody, ids, locations, tracker);

                });
            }
        }
    }
}
