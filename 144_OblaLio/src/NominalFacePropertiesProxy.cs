using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected faces as the properties panel shows them. The
    /// categories are the groups the selection tool's expanded options sort the face properties into.
    /// A value that differs between the faces is shown empty.
    /// </summary>
    public class NominalFacePropertiesProxy : DynamicPropertyList
    {
        readonly IList<INominalFace> faces;

        public static string FaceTypeGroup { get { return "Face Type"; } }
        public static string AppearanceGroup { get { return "Appearance"; } }
        public static string AnalysisGroup { get { return "Analysis"; } }
        public static string MidSurfaceGroup { get { return "Mid-Surface"; } }
        public static string ThinGroup { get { return "Thin"; } }
        public static string FaceCurvatureMaxGroup { get { return "Face Curvature Max"; } }
        public static string EdgeDihedralMinGroup { get { return "Edge Dihedral Min"; } }
        public static string IcePakGroup { get { return "IcePak"; } }
        public static string CrossHatchGroup { get { return "Cross-Hatch"; } }
        public static string MiscGroup { get { return "Misc"; } }

        public static string ChamferJournalName { get { return "Chamfer"; } }
        public static string RoundJournalName { get { return "Round"; } }

        public NominalFacePropertiesProxy(ISession session, IList<INominalFace> faces, bool hasAdditionalFaces)
        {
            // The live list is kept, so faces added to it later show too. The session and whether
            // bodies were picked as well change none of the properties written here.
            this.faces = faces;

            Properties.Add(new PropertyData
            {
                Name = "Area",
                CategoryAttribute = MiscGroup,
                TypeName = typeof(double).AssemblyQualifiedName,
                JournalName = "Area",
                GetterDelegate = () =>
                {
                    var values = this.faces.Where(f => f != null).Select(f => f.Area).Distinct().ToArray();
                    return values.Length == 1 ? (object) values[0] : null;
                }
            });
        }

        public override string JournalIdentifier
        {
            get { return "Face"; }
        }
    }
}
