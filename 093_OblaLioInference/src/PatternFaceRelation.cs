/*
 * A face relation that also keeps the matching features and the body they were found on, always at
 * the default priority and without search info.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Inference {
    /// <summary>
    /// Extends the FaceInferredRelation class to add the MatchingFeature
    /// </summary>
    public class PatternFaceRelation : FaceInferredRelation {
        readonly private IList<MatchingFeature> features;
        readonly private INominalBody nomBody;

        #region Constructors...{P}

        public PatternFaceRelation(RelationType relationType, INominalFace face, ICollection<INominalFace> faces,
                                   INominalBody nomBody, IList<MatchingFeature> features)
            : base(relationType, face, faces, (SearchInfo)null, BaseInferredRelation.DefaultPriority) {
            // The list is stored as given, not copied, so changes the caller makes to it show
            // through Features.
            this.features = features;
            this.nomBody = nomBody;
        }

        #endregion

        #region Properties...{P}

        public INominalBody NomBody {
            get { return nomBody; }
        }

        public IList<MatchingFeature> Features {
            get { return features; }
        }

        #endregion
    }
} // namespace
