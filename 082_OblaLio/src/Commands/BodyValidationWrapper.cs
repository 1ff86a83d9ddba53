/*
 * Captures a snapshot of a modeler body so that it can be serialized and later compared with
 * another snapshot of the same kind. The snapshot holds the caption name, face and edge counts,
 * closedness, layer, fill style, colour and an optional analysis mesh. Compare checks every field
 * and ranks differences: name, counts, closedness and presence of a mesh are Primary, while layer,
 * fill style and colour are Secondary. When both bodies carry a mesh, the mesh comparison writes
 * its differences into the same MatchResult.
 */
#pragma warning disable 618
namespace OblaLio.Commands
{
    using System;
    using System.Drawing;
    using System.Linq;
    using OblaLio.Modeler;
    using OblaLio.Properties;
    using OblaLio.UserInterface;

    [Serializable]
    public class BodyValidationWrapper : ValidationWrapper
    {
        [ValidationProperty]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [ValidationProperty]
        public int FaceCount
        {
            get { return faceCount; }
            set { faceCount = value; }
        }

        [ValidationProperty]
        public int EdgeCount
        {
            get { return edgeCount; }
            set { edgeCount = value; }
        }

        [ValidationProperty]
        public bool IsClosedBody
        {
            get { return isClosedBody; }
            set { isClosedBody = value; }
        }

        [ValidationProperty]
        public string LayerName
        {
            get { return layerName; }
            set { layerName = value; }
        }

        [ValidationProperty]
        public FillStyle FillStyle
        {
            get { return fillStyle; }
            set { fillStyle = value; }
        }

        /// <summary>
        /// The colour is kept as a Color but exposed as an invariant-culture string, so the
        /// serialized form is culture-independent text. The setter parses that text back into a
        /// Color.
        /// </summary>
        [ValidationProperty]
        public string Color
        {
            get { return color.ConvertToInvariantString(); }
            set { color = value.ConvertFromInvariantStringTo<Color>(); }
        }

        /// <summary>
        /// This is null when the body had no analysis mesh at capture time. Compare relies on that
        /// null to tell "no mesh" apart from "different mesh".
        /// </summary>
        [ValidationProperty]
        public AnalysisMeshBodyNestedValidationWrapper AnalysisMesh
        {
            get { return analysisMeshWrapper; }
            set { analysisMeshWrapper = value; }
        }
        private string name;
        private int faceCount;
        private int edgeCount;
        private bool isClosedBody;
        private string layerName;
        private FillStyle fillStyle;
        private Color color;
        private AnalysisMeshBodyNestedValidationWrapper analysisMeshWrapper;

        public BodyValidationWrapper() { }

        public BodyValidationWrapper(INominalBody nomBody) : base(nomBody)
        {
            ICaption caption = CaptionHelper.GetCaption(nomBody);
            name = caption.Name;
            faceCount = nomBody.Faces.Count;
            edgeCount = nomBody.Edges.Count;
            // The layer and the closed-body flag come from interfaces that INominalBody itself
            // does not expose. The explicit casts therefore require the body to implement
            // IHasLayer and its form body to implement IBodyWithFacesInternal; otherwise they
            // throw InvalidCastException.
            layerName = ((IHasLayer)nomBody).Layer.Name;
            isClosedBody = ((IBodyWithFacesInternal)nomBody.Form.Body).IsClosedBody;
            fillStyle = AppearanceHelper.GetFillStyle(nomBody, null);
            color = AppearanceHelper.GetColor(nomBody, null);
            // Only the first analysis-mesh aspect is used. The null-conditional yields null both
            // when there is no such child and when the aspect has no mesh body, and in either case
            // no nested wrapper is built.
            IMelmedexBodyMesh AnalysisMesh = nomBody.GetChildren<IAnalysisMeshAspect>().FirstOrDefault()?.MeshBody;
            if (AnalysisMesh != null)
            {
                this.analysisMeshWrapper = new AnalysisMeshBodyNestedValidationWrapper(AnalysisMesh, nomBody);
            }
            else
            {
                this.analysisMeshWrapper = null;
            }
        }

        #region ValidationWrapper Members

        public override string Label
        {
            get { return Resources.ValidationBodyLabel; }
        }

        public override string LabelPlural
        {
            get { return Resources.ValidationBodiesLabel; }
        }

        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {

            BodyValidationWrapper other = otherWrapper as BodyValidationWrapper;
            if (other == null)//Preconditions are identical in this method, so no need to check for a null other wrapper.
                throw new NotPossibleException();
            MatchResult result = new MatchResult();

            if (name != other.name)
                result.AddDifference("Name", PropertyDifference.Type.Primary);

            if (faceCount != other.faceCount)
                result.AddDifference("FaceCount", PropertyDifference.Type.Primary);

            if (edgeCount != other.edgeCount)
                result.AddDifference("EdgeCount", PropertyDifference.Type.Primary);

            if (isClosedBody != other.isClosedBody)
                result.AddDifference("IsClosedBody", PropertyDifference.Type.Primary);

            if (layerName != other.layerName)
                result.AddDifference("LayerName", PropertyDifference.Type.Secondary);

            if (fillStyle != other.fillStyle)
                result.AddDifference("FillStyle", PropertyDifference.Type.Secondary);

            // Colours go through EqualColors rather than the != operator used for the other
            // fields.
            if (!EqualColors(color, other.color))
                result.AddDifference("Color", PropertyDifference.Type.Secondary);

            // With both meshes present, the differences are recorded under the "AnalysisMesh"
            // prefix at Normal tolerance, whatever tolerance was passed in. With exactly one
            // present, a single Primary difference is recorded. With neither present, the two
            // nulls compare equal and nothing is added.
            if (this.analysisMeshWrapper != null && other.analysisMeshWrapper != null)
            {
                analysisMeshWrapper.CompareNested(result,"AnalysisMesh", other.analysisMeshWrapper, CompareTolerance.Normal);
            }
            else if (this.analysisMeshWrapper != other.analysisMeshWrapper)//Dif because only one is null
            {
                result.AddDifference("AnalysisMesh", PropertyDifference.Type.Primary);
            }

            return result;
        }
        #endregion
    }
}
