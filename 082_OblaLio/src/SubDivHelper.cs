using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Helpers for subdivision (SubD) bodies.
    /// </summary>
    public static class SubDivHelper
    {
        /// <summary>
        /// Converts a SubD design body to a CAD body (its faces as stitched patches) in the same part,
        /// with the SubD body's name, layer and appearance. With deleteSubDBody the SubD body is
        /// deleted afterwards; otherwise both stay. False, with no body, when the body is no SubD body
        /// or the conversion gives nothing.
        /// </summary>
        public static bool ConvertSubDBodyToCAD(INominalBody subDBody, out INominalBody cadBody, bool deleteSubDBody)
        {
            cadBody = null;
            var subDivBody = ((IBodyForm)subDBody.Form).Body as ISubDivBody;
            if (subDivBody == null)
            {
                return false;
            }

            ICollection<ISolidBody> cadBodies = subDivBody.ConvertToCAD(null, null, null, true);
            if (cadBodies == null || cadBodies.Count == 0)
            {
                return false;
            }

            cadBody = NominalBody.CreateComplete(subDBody, cadBodies.First());
            if (deleteSubDBody)
            {
                subDBody.Delete();
            }

            return true;
        }
    }
}
