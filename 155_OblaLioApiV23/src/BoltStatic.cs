/*
 * Creates a bolt from public API arguments. The designFaces null check runs before the remote
 * call. Inside a write-access remote call, the faces, edge loops and points are unwrapped into
 * internal types and the properties are converted. Everything is then passed to the bolt-creation
 * command together with the active window's design context. Only the first created bolt is wrapped
 * and returned.
 */
namespace OblaLio.Api.V23
{
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;

    internal class BoltStatic : RemoteStatic
    {
        public OblaLio.Api.V23.Bolt Create(ICollection<OblaLio.Api.V23.IDesignFace> designFaces, BoltProperties boltProperties, OblaLio.Api.V23.Geometry.Point head, OblaLio.Api.V23.Geometry.Point tail, ICollection<OblaLio.Api.V23.IDesignEdge> headEdgeLoop, ICollection<OblaLio.Api.V23.IDesignEdge> tailEdgeLoop, bool isBlind, string name, string boltSourceName)
        {
            // Only designFaces is checked here; the edge loops, points and properties go into the
            // lambda as given.
            Argument.ObjectIsNotNull(nameof(designFaces), designFaces);
            // Write access is requested because the lambda runs a creation command rather than
            // only reading.
            return RemoteObject.Result(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () =>
                {
                    ICollection<INominalFace> faces = DesignFaceGeneral.Unwrap(nameof(designFaces), designFaces);
                    ICollection<INominalEdge> headLoop = DesignEdgeGeneral.Unwrap(nameof(headEdgeLoop), headEdgeLoop);
                    ICollection<INominalEdge> tailLoop = DesignEdgeGeneral.Unwrap(nameof(tailEdgeLoop), tailEdgeLoop);
                    // The context comes from whichever window is active when the lambda runs, not
                    // from the faces passed in.
                    IDesignContext context = InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>();
                    OblaLio.BoltPropertyPack propertyPack = BoltHelper.ConvertToInternalProperties(boltProperties);
                    Point3D internalHead = OblaLio.Api.V23.Geometry.Point.Unwrap(nameof(head), head);
                    Point3D internalTail = OblaLio.Api.V23.Geometry.Point.Unwrap(nameof(tail), tail);
                    System.Collections.Generic.ICollection<OblaLio.IBolt> bolts = CreateBoltsCommand.CreateBolts(context, faces, propertyPack, internalHead, internalTail, headLoop, tailLoop, isBlind, name, boltSourceName);
                    // FirstOrDefault yields null when no bolt comes back, so null reaches
                    // Bolt.Wrap in that case; any further bolts are dropped.
                    return Bolt.Wrap(bolts.FirstOrDefault());
                });
        }
    }

}
