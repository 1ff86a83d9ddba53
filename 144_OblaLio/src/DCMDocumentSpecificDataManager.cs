/*
 * Keeps one document's lookup tables together with that document. The constructor stores the
 * document and creates every table empty, so no table is null right after construction. Each table
 * property has a public setter, so callers can replace a whole table, while Document is fixed once
 * the object is built. Several tables have nullable values, so a key can be present with no value
 * stored.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public class DCMDocumentSpecificDataManager
    {
        /// <summary>
        /// The document's tables, all empty.
        /// </summary>
        public DCMDocumentSpecificDataManager(IDocument document)
        {
            Document = document;
            InterProxyTable = new Association<IMoniker<IGenericSCProxy>, IGenericDCMProxy>();
            // Only the outer dictionary is created here; no inner association exists for any datum
            // until one is added.
            CurveProxyTable = new Dictionary<IMoniker<IDatum>, Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>>>();
            ShadowHelpPointTable = new Dictionary<IMoniker<IGenericConstraintProxy>, IList<Point3D?>>();
            ShadowCurveTable = new Dictionary<IMoniker<IGenericCurveProxy>, ITrimmedCurve>();
            ShadowPatternVectorTable = new Dictionary<Pair<IHasDCMPatternDirectionShadow, int?>, Vector?>();
            ShadowPatternAngleTable = new Dictionary<IHasDCMPatternAngleShadow, double?>();
            DimensionLabelCountTable = new Dictionary<IMoniker<IDatum>, int?>();
            // A multi-value dictionary, so one dimension key can map to several dimensions.
            DimensionDependencyTable = new MultiValueDictionary<IDimension, IDimension>();
        }

        /// <summary>
        /// Read-only after the constructor, unlike the table properties below.
        /// </summary>
        public IDocument Document { get; }
        public Association<IMoniker<IGenericSCProxy>, IGenericDCMProxy> InterProxyTable { get; set; }
        public Dictionary<IMoniker<IDatum>, Association<IMoniker<IHasCurveProxy>, IMoniker<IGenericCurveProxy>>> CurveProxyTable { get; set; }
        public Dictionary<IMoniker<IGenericConstraintProxy>, IList<Point3D?>> ShadowHelpPointTable { get; set; }
        public Dictionary<IMoniker<IGenericCurveProxy>, ITrimmedCurve> ShadowCurveTable { get; set; }
        public Dictionary<Pair<IHasDCMPatternDirectionShadow, int?>, Vector?> ShadowPatternVectorTable { get; set; }
        public Dictionary<IHasDCMPatternAngleShadow, double?> ShadowPatternAngleTable { get; set; }
        public Dictionary<IMoniker<IDatum>, int?> DimensionLabelCountTable { get; set; }
        public MultiValueDictionary<IDimension, IDimension> DimensionDependencyTable { get; set; }
    }
}
