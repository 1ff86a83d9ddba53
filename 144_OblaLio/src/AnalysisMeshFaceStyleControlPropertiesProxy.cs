using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected analysis mesh face style controls as the properties panel shows them, read only:
    /// method, mesh type, element size, divisions, faces. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class AnalysisMeshFaceStyleControlPropertiesProxy : SelectionPropertiesProxy<IAnalysisMeshFaceStyleControl>
    {

        protected override string Category { get { return "Face Style Control"; } }

        public AnalysisMeshFaceStyleControlPropertiesProxy(IAnalysisMeshFaceStyleControl[] items)
            : base(items)
        {
            Add("Method", "Method", typeof(string), x => x.Method);
            Add("Mesh Type", "MeshType", typeof(string), x => x.MeshType);
            Add("Element Size", "ElementSize", typeof(double), x => x.ElementSize);
            Add("Divisions", "NumberDivision", typeof(string), x => x.NumberDivision);
            Add("Faces", "FaceCount", typeof(string), x => x.Faces.Count);
        }

        public override string JournalIdentifier
        {
            get { return "FaceStyleControl"; }
        }
    }
}
