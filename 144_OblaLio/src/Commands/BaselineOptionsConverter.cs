using System.ComponentModel;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts BaselineOptions to and from the labels the baseline combo box shows (the member
    /// names), and reads the option a relationship stands at for one of its faces.
    /// </summary>
    public class BaselineOptionsConverter : EnumConverter
    {
        public BaselineOptionsConverter()
            : base(typeof(BaselineOptions))
        {
        }

        /// <summary>
        /// The baseline of the relationship as seen from the face: ThisFace when the face is the
        /// baseline, OtherFace when the other face is, Center for the midplane, else None.
        /// </summary>
        public static BaselineOptions GetBaselineOptionsFromRelationship(IOffsetRelationship relationship, INominalFace face)
        {
            if (relationship == null)
                return BaselineOptions.None;
            if (relationship.Baseline == OffsetRelationshipBaseline.Center)
                return BaselineOptions.Center;
            INominalFace baselineFace = relationship.BaselineFace;
            if (baselineFace == null || face == null)
                return BaselineOptions.None;
            INominalFace master = Occurrence.GetMaster(face);
            return baselineFace == master ? BaselineOptions.ThisFace : BaselineOptions.OtherFace;
        }
    }
}
