/*
 * Answers plane questions for plane references through a raw COM plane query taken from the
 * MelmedexPlaneQuery given at construction. Both methods first unwrap the reference to its COM
 * plane and return a neutral value (0 or null) when it is missing, and the owner's COM reference
 * is rewrapped by MelmedexReferenceManagerFactory.
 */
using WelsaFen.ReferenceManager.COM;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;

namespace OblaLio.CyroTra
{
    public class MelmedexPlaneQuery : OblaLio.ElroNia.IMelmedexPlaneQuery
    {
        private ICyroTraQuery _modelManagerQuery;
        /// <summary>
        /// The COM query this query wraps (another query of this kind takes it from this one).
        /// </summary>
        internal WelsaFen.Engine.COM.IAnsPlaneQueryCOM RawPlaneQuery
        {
            get { return _planeQueryCOM; }
        }

        private WelsaFen.Engine.COM.IAnsPlaneQueryCOM _planeQueryCOM;
        private OblaLio.ElroNia.IMelmedexPlaneQuery _planeQuery;

        public MelmedexPlaneQuery(OblaLio.ElroNia.IMelmedexPlaneQuery planeQuery, ICyroTraQuery modelManagerQuery)
        {
            _planeQuery = planeQuery;
            _modelManagerQuery = modelManagerQuery;
            // The given query must be a MelmedexPlaneQuery; otherwise the cast yields null and
            // reading RawPlaneQuery throws.
            OblaLio.CyroTra.MelmedexPlaneQuery melmedexPlaneQuery = _planeQuery as OblaLio.CyroTra.MelmedexPlaneQuery;
            _planeQueryCOM = melmedexPlaneQuery.RawPlaneQuery;
        }

        public uint GetPlaneId(IMelmedexPlaneReference planeReference)
        {
            // A reference of another implementation, or one without a COM plane, gives 0 without
            // reaching COM.
            MelmedexPlaneReference melmedexPlaneReference = planeReference as MelmedexPlaneReference;
            if (melmedexPlaneReference == null)
            {
                return 0;
            }

            IMelvirenModelerReferenceCOM nativePlane = melmedexPlaneReference.PlaneReferenceCOM;
            if (nativePlane == null)
            {
                return 0;
            }

            return _planeQueryCOM.GetPlaneId(nativePlane);
        }

        public IMelmedexComponentReference GetOwnerComponent(IMelmedexPlaneReference planeReference)
        {
            MelmedexPlaneReference melmedexPlaneReference = planeReference as MelmedexPlaneReference;
            if (melmedexPlaneReference == null)
            {
                return null;
            }

            IMelvirenModelerReferenceCOM rawPlaneReference = melmedexPlaneReference.PlaneReferenceCOM;
            if (rawPlaneReference == null)
            {
                return null;
            }
            // The factory wraps only part and assembly owners and returns null for an owner of any
            // other family, so callers must handle null even for a valid plane.
            return MelmedexReferenceManagerFactory.CreateComponentReference(_modelManagerQuery, _planeQueryCOM.GetOwnerComponent(rawPlaneReference));
        }
    }
}
