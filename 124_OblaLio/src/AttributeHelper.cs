/*
 * Attaches identifier strings as attributes to the modeler body behind a nominal body, to the body
 * itself and to its faces and edges. The PName method takes each nominal entity's persistent id,
 * adds an optional suffix, and writes each kind of entity in one bulk call. The two Name methods
 * instead walk the modeler body's own faces or edges and write each design id as an invariant
 * string. The internal members give attribute access at the level of kernel entities, with one
 * native name string cached for each attribute type.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class AttributeHelper
    {
        /// <summary>
        /// Each PName value is the persistent id text plus the suffix, so the body, every face and
        /// every edge of one call share the same suffix.
        /// </summary>
        public static void AttachObjectIdsAsPNameAttributes(INominalBody targetNomBody, string index = "")
        {
            // An empty index adds nothing; any other index gets an underscore prefix, so index "3"
            // yields the suffix "_3".
            if (index != "")
            {
                index = "_" + index;
            }
            // body
            ISolidBody body = targetNomBody.Definition.RawFormTemplate.Body;
            // Every moniker read here must be a BasicMoniker; for any other kind the cast gives
            // null and reading Id throws.
            PersistentId nomBodyId = (targetNomBody.Moniker as BasicMoniker).Id;
            body.SetAttribute(AttributeType.PName, nomBodyId.ToString() + index);

            // faces
            var faceAttributes = new System.Collections.Generic.Dictionary<IFace, string>(body.Faces.Count);
            foreach (INominalFace nomFace in targetNomBody.Faces)
            {
                PersistentId id = (nomFace.Moniker as BasicMoniker).Id;
                // Keys are modeler faces, so if two nominal faces share one modeler face, the
                // later id overwrites the earlier.
                faceAttributes[nomFace.ModelerFace] = id.ToString() + index;
            }
            // All face attributes are written in one call after the whole map is built; the edge
            // block below follows the same pattern.
            body.SetFaceAttributes(AttributeType.PName, faceAttributes);

            // edges
            var edgeAttributes = new System.Collections.Generic.Dictionary<IEdge, string>(body.Edges.Count);
            foreach (INominalEdge nomEdge in targetNomBody.Edges)
            {
                PersistentId id = (nomEdge.Moniker as BasicMoniker).Id;
                edgeAttributes[nomEdge.ModelerEdge] = id.ToString() + index;
            }
            body.SetEdgeAttributes(AttributeType.PName, edgeAttributes);
        }
        /// <summary>
        /// Unlike the PName method, this walks the modeler body's faces directly and asks the
        /// template for each face's design id, so it covers every modeler face whether or not a
        /// nominal face refers to it.
        /// </summary>
        public static void AttachFaceObjectIDsAsNameAttributes(INominalBody targetNomBody)
        {
            var template = targetNomBody.Definition.RawFormTemplate;
            var body = template.Body;
            // The type converter for ObjectId turns each id into text that does not depend on the
            // current culture.
            var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(ObjectId));
            var faceAttributes = new System.Collections.Generic.Dictionary<IFace, string>(body.Faces.Count);
            foreach (IFace face in body.Faces)
            {
                var id = template.GetDesignFaceId(face);
                faceAttributes[face] = converter.ConvertToInvariantString(id);
            }
            body.SetFaceAttributes(AttributeType.Name, faceAttributes);
        }
        /// <summary>
        /// Edge counterpart of the face method above, walking the body's edges and writing Name
        /// attributes.
        /// </summary>
        public static void AttachEdgeObjectIDsAsNameAttributes(INominalBody targetNomBody)
        {
            var template = targetNomBody.Definition.RawFormTemplate;
            var body = template.Body;
            var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(ObjectId));
            var edgeAttributes = new System.Collections.Generic.Dictionary<IEdge, string>(body.Edges.Count);
            foreach (IEdge edge in body.Edges)
            {
                var id = template.GetDesignEdgeId(edge);
                edgeAttributes[edge] = converter.ConvertToInvariantString(id);
            }
            body.SetEdgeAttributes(AttributeType.Name, edgeAttributes);
        }

        // The members below are the ACIS wrappers' (003 Face, Edge, Body) access to attributes on
        // kernel entities. The native kernel is not present: what needs it raises
        // NotSupportedException, and a read finds no attribute, as an empty kernel has none.
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<AttributeType, IntPtr> attributeNames =
            new System.Collections.Concurrent.ConcurrentDictionary<AttributeType, IntPtr>();

        /// <summary>
        /// The kernel attribute name of the type: its member name as a native ANSI string, made
        /// once per type and kept for the life of the process.
        /// </summary>
        internal static unsafe sbyte* GetAttributeName(AttributeType type)
        {
            // The native name is the enum member's name, so AttributeType.PName is stored as the
            // ANSI text "PName".
            return (sbyte*)attributeNames.GetOrAdd(type, t => System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(t.ToString()));
        }

        internal static unsafe void SetAttribute(ENTITY* entity, sbyte* attributeName, string value)
        {
            throw new NotSupportedException("The ACIS kernel is not present.");
        }

        internal static unsafe string GetAttribute(ENTITY* entity, sbyte* attributeName)
        {
            return null;
        }

        internal static unsafe void RemoveAttributes(ENTITY* entity)
        {
            throw new NotSupportedException("The ACIS kernel is not present.");
        }

        internal static unsafe void RemoveBodyAttributes(BODY* body, bool recurse)
        {
            throw new NotSupportedException("The ACIS kernel is not present.");
        }
    }
}
