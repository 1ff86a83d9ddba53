/*
 * Answers parameter-type questions by handing a parameter reference's COM reference to a raw COM
 * parameter query, which it takes from the MelmedexParameterQuery given at construction.
 */
using Melmedex.Common.Interop.DSPartMgrTypes;
using WelsaFen.Engine.COM;
using OblaLio.ElroNia;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;

namespace OblaLio.CyroTra
{
    public class MelmedexParameterQuery : OblaLio.ElroNia.IMelmedexParameterQuery
    {
        /// <summary>
        /// The COM query this query wraps (another query of this kind takes it from this one).
        /// </summary>
        internal IAnsParameterQueryCOM RawParameterQuery
        {
            get { return _parameterQueryCOM; }
        }

        private IAnsParameterQueryCOM _parameterQueryCOM;
        private OblaLio.ElroNia.IMelmedexParameterQuery _parameterQuery;
        private ICyroTraQuery _modelManagerQuery;

        public MelmedexParameterQuery(OblaLio.ElroNia.IMelmedexParameterQuery parameterQuery, ICyroTraQuery modelManagerQuery)
        {
            _modelManagerQuery = modelManagerQuery;
            _parameterQuery = parameterQuery;

            // The wrapped query must itself be a MelmedexParameterQuery; for any other
            // implementation the cast yields null and reading RawParameterQuery throws.
            OblaLio.CyroTra.MelmedexParameterQuery melmedexParameterQuery = parameterQuery as OblaLio.CyroTra.MelmedexParameterQuery;
            _parameterQueryCOM = melmedexParameterQuery.RawParameterQuery;
        }

        public eParameterType GetParameterType(IMelmedexParameterReference parameterReference)
        {
            // A reference of another implementation carries no COM reference, so the method
            // returns the enum's zero value instead of calling COM.
            MelmedexParameterReference melmedexParameterReference = parameterReference as MelmedexParameterReference;
            if (melmedexParameterReference == null)
            {
                return 0;
            }
            return _parameterQueryCOM.GetParameterType(melmedexParameterReference.ParameterReferenceCOM);
        }
    }
}
