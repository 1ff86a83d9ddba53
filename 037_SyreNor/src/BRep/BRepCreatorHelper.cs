/*
 * Caches the shells, faces and bounding box of bodies and the faces of shells, so repeated
 * requests for the same Body or Shell are answered from a dictionary instead of querying the
 * object again. Each getter works the same way: look up the key, and on a miss read the property
 * or compute the box, store the result and return it. Nothing is ever removed, so entries live as
 * long as the helper instance.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using System.Collections.Generic;

namespace SyreNor.BRep
{
    public class BRepCreatorHelper
    {
        public BRepCreatorHelper()
        {
            _bodyToShellsMap = new Dictionary<Body, ICollection<Shell>>();
            _shellToFacesMap = new Dictionary<Shell, ICollection<Face>>();
            _bodyToFacesMap = new Dictionary<Body, ICollection<Face>>();
            _bodyToBoundingBoxMap = new Dictionary<Body, Box>();
        }

        private IDictionary<Body, ICollection<Shell>> _bodyToShellsMap;

        private IDictionary<Shell, ICollection<Face>> _shellToFacesMap;

        private IDictionary<Body, ICollection<Face>> _bodyToFacesMap;

        private IDictionary<Body, Box> _bodyToBoundingBoxMap;

        /// <summary>
        /// On the first call for a body this reads body.Shells once; later calls return the stored
        /// collection without reading the property again.
        /// </summary>
        public ICollection<Shell> Get_Shells(Body body)
        {
            if (!_bodyToShellsMap.TryGetValue(body, out ICollection<Shell> shells))
            {
                shells = body.Shells;
                _bodyToShellsMap.Add(body, shells);
            }

            return shells;
        }

        public ICollection<Face> Get_Faces(Shell shell)
        {
            if (!_shellToFacesMap.TryGetValue(shell, out ICollection<Face> faces))
            {
                faces = shell.Faces;
                _shellToFacesMap.Add(shell, faces);
            }

            return faces;
        }

        /// <summary>
        /// Body-level faces are cached in their own map, apart from the per-shell faces above, so
        /// the two overloads never share entries.
        /// </summary>
        public ICollection<Face> Get_Faces(Body body)
        {
            if (!_bodyToFacesMap.TryGetValue(body, out ICollection<Face> faces))
            {
                faces = body.Faces;
                _bodyToFacesMap.Add(body, faces);
            }

            return faces;
        }

        /// <summary>
        /// The box is computed once per body with the identity transform and then reused.
        /// </summary>
        public Box Get_BoundingBox(Body body)
        {
            if (!_bodyToBoundingBoxMap.TryGetValue(body, out Box box))
            {
                box = body.GetBoundingBox(Matrix.Identity);
                _bodyToBoundingBoxMap.Add(body, box);
            }

            return box;
        }
    }
}
