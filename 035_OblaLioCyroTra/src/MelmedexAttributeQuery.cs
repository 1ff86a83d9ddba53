/*
 * Answers questions about attribute references (owner component, id, type, name, value and
 * topology) by unwrapping each reference to its COM reference and calling a COM attribute query.
 * Component and topology results are wrapped again with the model manager query, so they can be
 * used like other references. A reference that is not a MelmedexAttributeReference gets a fixed
 * fallback in each method: null, 0, the unknown type, an empty string or false.
 */
using WelsaFen.Engine.COM;
using WelsaFen.ReferenceManager.COM;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Modeling.ModelManager;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using IMelmedexComponentReference = OblaLio.ElroNia.ComponentReferences.IMelmedexComponentReference;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;
using OblaLio.ElroNia.SupplementalDataReferences;
using System;

namespace OblaLio.CyroTra
{
    public class MelmedexAttributeQuery : OblaLio.ElroNia.IMelmedexAttributeQuery
    {
        #region Fields
        private OblaLio.ElroNia.IMelmedexAttributeQuery _attributeQuery;
        /// <summary>
        /// The COM query this query wraps (another query of this kind takes it from this one).
        /// </summary>
        internal IAnsAttributeQueryCOM RawAttributeQuery
        {
            get { return _attributeQueryCOM; }
        }

        private IAnsAttributeQueryCOM _attributeQueryCOM;
        /// <summary>
        /// Handed to the factory and to the topology wrapper so the references they build can reach
        /// the model manager.
        /// </summary>
        private ICyroTraQuery _modelManagerQuery;
        #endregion

        public MelmedexAttributeQuery(OblaLio.ElroNia.IMelmedexAttributeQuery attributeQuery,
                                   ICyroTraQuery modelManagerQuery)
        {
            _attributeQuery = attributeQuery;
            _modelManagerQuery = modelManagerQuery;

            // Needs the concrete MelmedexAttributeQuery to reach the raw COM query; any other
            // implementation makes the cast null and the next line throws.
            OblaLio.CyroTra.MelmedexAttributeQuery actualAttributeQuery = attributeQuery as OblaLio.CyroTra.MelmedexAttributeQuery;
            _attributeQueryCOM = actualAttributeQuery.RawAttributeQuery;
        }

        /// <summary>
        /// The owner comes from the COM query and is turned into a component reference by the
        /// factory; null is returned when the reference is of another type or has no COM reference.
        /// </summary>
        public IMelmedexComponentReference GetOwnerComponentRef(IMelmedexAttributeReference attributeReference)
        {
            MelmedexAttributeReference attributeReferenceObj = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceObj == null)
            {
                return null;
            }
            IMelvirenModelerReferenceCOM attributeReferenceCOM = attributeReferenceObj.AttributeReferenceCOM;
            if (attributeReferenceCOM == null)
            {
                return null;
            }

            IMelvirenModelerReferenceCOM componentReferenceCOM = _attributeQueryCOM.GetComponentReference(attributeReferenceCOM);
            return MelmedexReferenceManagerFactory.CreateComponentReference(_modelManagerQuery, componentReferenceCOM);
        }

        /// <summary>
        /// Returns 0 as "not found" when the reference is of another type or has no COM reference;
        /// otherwise the COM id is cast to uint.
        /// </summary>
        public uint GetAttributeId(IMelmedexAttributeReference attributeReference)
        {
            MelmedexAttributeReference attributeReferenceObj = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceObj == null)
            {
                return 0;
            }
            IMelvirenModelerReferenceCOM attributeReferenceCOM = attributeReferenceObj.AttributeReferenceCOM;
            if (attributeReferenceCOM == null)
            {
                return 0;
            }

            return (uint)_attributeQueryCOM.GetAttributeId(attributeReferenceCOM);
        }

        public ePMAttributeType GetAttributeType(IMelmedexAttributeReference attributeReference)
        {
            MelmedexAttributeReference attributeReferenceObj = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceObj == null)
            {
                return ePMAttributeType.kpmAttriType_UNKNOWN;
            }
            return _attributeQueryCOM.GetAttributeType(attributeReferenceObj.AttributeReferenceCOM);
        }

        public string GetAttributeName(IMelmedexAttributeReference attributeReference)
        {
            MelmedexAttributeReference attributeReferenceObj = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceObj == null)
            {
                return String.Empty;
            }

            return _attributeQueryCOM.GetName(attributeReferenceObj.AttributeReferenceCOM);
        }

        /// <summary>
        /// For a reference of another type the result is the boxed value false, which looks the
        /// same as an attribute whose value is false.
        /// </summary>
        public object GetAttributeValue(IMelmedexAttributeReference attributeReference)
        {
            MelmedexAttributeReference attributeReferenceObj = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceObj == null)
            {
                return false;
            }

            return _attributeQueryCOM.GetValue(attributeReferenceObj.AttributeReferenceCOM);
        }

        /// <summary>
        /// A new MelmedexTopologyReference wrapper is built around the COM topology reference on
        /// each call; null comes back when the reference is of another type or the COM query
        /// returns no topology.
        /// </summary>
        public IMelmedexTopologyReference GetTopology(IMelmedexAttributeReference attributeReference)
        {
            MelmedexAttributeReference attributeReferenceObj = attributeReference as MelmedexAttributeReference;
            if (attributeReferenceObj == null)
            {
                return null;
            }

            IMelvirenModelerReferenceCOM componentReferenceCOM = _attributeQueryCOM.GetTopologyReference(attributeReferenceObj.AttributeReferenceCOM);

            if (componentReferenceCOM != null)
            {
                return new MelmedexTopologyReference(_modelManagerQuery, componentReferenceCOM);
            }
            else
            {
                return null;
            }
        }
    }
}
