#region using clauses
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using Melmedex.Common.Interop.DSPartMgrTypes;
using System.Linq;

using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;
using WelsaFen.ReferenceManager;
using WelsaFen.Engine.COM;

using WelsaFen.ReferenceManager.COM;
#endregion

namespace OblaLio.CyroTra
{
    /// <summary>
    /// Provides methods to retrieve component information.
    /// </summary>
    public class MelmedexComponentQuery : IMelmedexComponentQuery
    {
        /// <summary>
        /// The COM query this query wraps (another query of this kind takes it from this one).
        /// </summary>
        internal IMimeLixonentQueryCOM RawComponentQuery
        {
            get { return _componentQueryCOM; }
        }

        IMimeLixonentQueryCOM _componentQueryCOM;

        /// <summary>
        /// The model manager query defines what views are supported by the model manager
        /// </summary>
        readonly ICyroTraQuery _modelManagerQuery;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="rawComponentQuery">The underlying component query.</param>
        /// <param name="modelManagerQuery">The model manager query.</param>
        public MelmedexComponentQuery(OblaLio.ElroNia.IMelmedexComponentQuery rawComponentQuery, ICyroTraQuery modelManagerQuery)
        {
            // The argument must be the concrete OblaLio.CyroTra.MelmedexComponentQuery,
            // because only that type exposes the COM query. Any other implementation, or null,
            // leaves this cast null, and the next line then throws.
            OblaLio.CyroTra.MelmedexComponentQuery streamlinedIf = rawComponentQuery as OblaLio.CyroTra.MelmedexComponentQuery;
            _componentQueryCOM = streamlinedIf.RawComponentQuery;

            // Kept only to hand to each MelmedexAssemblyReference built in GetParentReference.
            _modelManagerQuery = modelManagerQuery;

        }

        /// <summary>
        /// Gets the component type of a given component reference.
        /// </summary>
        /// <param name="compReference">The component identifier.</param>
        /// <returns>The component type.</returns>
        public mimeLixonentType GetComponentType(IMelmedexComponentReference compReference)
        {
            // References from another implementation carry no COM handle, so they cannot be passed
            // to the COM query. Those and null get the Unknown type instead of an exception.
            MelmedexComponentReference componentReference = compReference as MelmedexComponentReference;
            if (componentReference == null)
            {
                return mimeLixonentType.COMP_TYPE_UNKNOWN;
            }
            else
            {
                return _componentQueryCOM.GetComponentType(componentReference.ComponentReferenceCOM);
            }
        }

        /// <summary>
        /// Gets the current state of a given component.
        /// </summary>
        /// <param name="componentReference"></param>
        /// <returns>The component state.</returns>
        public eEntityState GetComponentState(IMelmedexComponentReference componentReference)
        {
            // A null or foreign reference gives UNKNOWN, never DELETED. IsComponentDeleted
            // therefore reports false for such input.
            MelmedexComponentReference _ComponentReferenceStreamlinedInterface = componentReference as MelmedexComponentReference;
            if (_ComponentReferenceStreamlinedInterface == null)
            {
                return eEntityState.eEntityState_UNKNOWN;
            }
            else
            {
                return _componentQueryCOM.GetComponentState(_ComponentReferenceStreamlinedInterface.ComponentReferenceCOM);
            }
        }

        /// <summary>
        /// Gets the parent reference of a given component reference.
        /// </summary>
        /// <param name="componentReference">The component reference.</param>
        /// <returns>The parent reference.</returns>
        public IMelmedexAssemblyReference GetParentReference(IMelmedexComponentReference componentReference)
        {
            // A null result has two causes: a reference that is not an MelmedexComponentReference, or
            // a component for which the COM query returns no parent. Callers cannot tell these
            // apart.
            MelmedexComponentReference _ComponentReferenceStreamlinedInterface = componentReference as MelmedexComponentReference;

            if (_ComponentReferenceStreamlinedInterface == null)
            {
                return null;
            }
            else
            {
                IMelvirenModelerReferenceCOM parentReference = _componentQueryCOM.GetParentReference(_ComponentReferenceStreamlinedInterface.ComponentReferenceCOM);
                if (parentReference == null)
                {
                    return null;
                }
                else
                {
                    // Each call wraps the COM parent in a new MelmedexAssemblyReference, so two calls
                    // for the same component return different wrapper objects.
                    return new MelmedexAssemblyReference(_modelManagerQuery, parentReference);
                }
            }
        }

        /// <summary>
        /// Check whether the given component is set to be deleted.
        /// </summary>
        /// <param name="componentReference"></param>
        /// <returns></returns>
        public bool IsComponentDeleted(IMelmedexComponentReference componentReference)
        {
            // Only the DELETED state counts. An unknown state, including one from an unsupported
            // reference, counts as not deleted.
            return (GetComponentState(componentReference) == eEntityState.eEntityState_DELETED);
        }

        /// <summary>
        /// Gets the transformation definition of a given component reference.
        /// </summary>
        /// <param name="componentReference">The component reference.</param>
        /// <returns>The transformation definition.</returns>
        public IMelmedexTransformationDefinition GetComponentTransform(IMelmedexComponentReference componentReference)
        {
            MelmedexComponentReference _componentReferenceStreamlinedInterface = componentReference as MelmedexComponentReference;
            if (_componentReferenceStreamlinedInterface == null)
            {
                return null;
            }
            else
            {
                // The COM transform is wrapped without a null check, so whatever GetTransform
                // returns goes into the wrapper as is.
                return new MelmedexTransformationDefinition(_componentQueryCOM.GetTransform(_componentReferenceStreamlinedInterface.ComponentReferenceCOM));
            }
        }

        /// <summary>
        /// Gets the display name of a given component reference.
        /// </summary>
        /// <param name="componentReference">The component reference.</param>
        /// <returns>The display name.</returns>
        public string GetComponentDisplayName(IMelmedexComponentReference componentReference)
        {
            MelmedexComponentReference _componentReferenceStreamlinedInterface = componentReference as MelmedexComponentReference;
            if (_componentReferenceStreamlinedInterface == null)
            {
                // An unsupported reference gives an empty name rather than null. An empty result
                // can therefore mean either an unsupported reference or a component whose COM name
                // is empty.
                return string.Empty;
            }
            else
            {
                return _componentQueryCOM.GetName(_componentReferenceStreamlinedInterface.ComponentReferenceCOM);
            }
        }

        /// <summary>
        /// Gets the parameter reference with the given name from a component.
        /// </summary>
        /// <param name="componentReference">The component reference.</param>
        /// <param name="name">The parameter name.</param>
        /// <returns>The parameter reference.</returns>
        public IMelmedexParameterReference GetParameterByName(IMelmedexComponentReference componentReference, string name)
        {
            MelmedexComponentReference _componentReferenceStreamlinedInterface = componentReference as MelmedexComponentReference;
            if (_componentReferenceStreamlinedInterface == null)
            {
                return null;
            }
            else
            {
                // The name goes to COM unchanged, and a wrapper is always built even if COM finds
                // no parameter of that name. The source is left null here.
                return new MelmedexParameterReference(_componentQueryCOM.GetParameterReference(_componentReferenceStreamlinedInterface.ComponentReferenceCOM, name), /* source = */ null);
            }
        }
    }
}
