/*
 * Answers assembly-tree questions about component references. It unwraps each reference to its COM
 * reference, asks a COM assembly query, and wraps the COM results back into component references
 * through the reference manager factory. The COM query is taken from another instance of this same
 * class, so an instance shares the COM query of the one it is built from. Child lookups return
 * only direct children unless the recursive path is chosen. A reference of an unexpected type
 * yields 0 or an empty list rather than an exception.
 */
using WelsaFen.Engine.COM;
using WelsaFen.ReferenceManager.COM;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Modeling.ModelManager;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using IMelmedexComponentReference = OblaLio.ElroNia.ComponentReferences.IMelmedexComponentReference;
using OblaLio.CyroTra.ComponentReferences;
using System.Collections.Generic;

namespace OblaLio.CyroTra
{
    public class MelmedexAssemblyQuery : OblaLio.ElroNia.IMelmedexAssemblyQuery
    {
        #region Fields
        private OblaLio.ElroNia.IMelmedexAssemblyQuery _assemblyQuery;

        /// <summary>
        /// Passed to the factory so that the references it converts can refer back to the model
        /// manager query.
        /// </summary>
        private readonly ICyroTraQuery _modelManagerQuery;

        /// <summary>
        /// The COM query this query wraps (another query of this kind takes it from this one).
        /// </summary>
        internal IAnsAssemblyQueryCOM RawAssemblyQuery
        {
            get { return _assemblyQueryCOM; }
        }

        /// <summary>
        /// Set once in the constructor and used by every lookup below; it is shared with the
        /// wrapped query, not created here.
        /// </summary>
        private IAnsAssemblyQueryCOM _assemblyQueryCOM;
        #endregion

        public MelmedexAssemblyQuery(OblaLio.ElroNia.IMelmedexAssemblyQuery assemblyQuery,
                                  ICyroTraQuery modelManagerQuery)
        {
            _assemblyQuery = assemblyQuery;
            _modelManagerQuery = modelManagerQuery;

            // The wrapper must be the concrete MelmedexAssemblyQuery to reach its raw COM query; any
            // other implementation makes this cast null and the next line throws.
            OblaLio.CyroTra.MelmedexAssemblyQuery actualAssemblyQuery = _assemblyQuery as OblaLio.CyroTra.MelmedexAssemblyQuery;
            _assemblyQueryCOM = actualAssemblyQuery.RawAssemblyQuery;
        }

        /// <summary>
        /// Returns 0 when the reference is not an MelmedexAssemblyReference or has no COM reference,
        /// so 0 also means not found.
        /// </summary>
        public uint GetAssemblyId(IMelmedexAssemblyReference assemblyReference)
        {
            MelmedexAssemblyReference assemblyReferenceObj = assemblyReference as MelmedexAssemblyReference;
            if (assemblyReferenceObj == null)
            {
                return 0;
            }
            IMelvirenModelerReferenceCOM assemblyReferenceCOM = assemblyReferenceObj.AssemblyReferenceCOM;
            if (assemblyReferenceCOM == null)
            {
                return 0;
            }

            return (uint)_assemblyQueryCOM.GetAssemblyId(assemblyReferenceCOM);
        }        

        /// <summary>
        /// Walks the whole subtree depth first and adds each child before its own descendants: if A
        /// has children B and C, and B has child D, the result for A is B, D, C.
        /// </summary>
        public ICollection<IMelmedexAssemblyReference> GetAllChildAssemblyReferences(IMelmedexAssemblyReference assemblyReference)
        {
            return GetChildAssemblyReferences(assemblyReference, true);
        }

        public ICollection<IMelmedexAssemblyReference> GetChildAssemblyReferences(IMelmedexAssemblyReference assemblyReference)
        {
            return GetChildAssemblyReferences(assemblyReference, false);
        }

        /// <summary>
        /// Only direct children are checked, and each is kept only if it is a part reference; child
        /// assemblies are skipped and their parts are not searched.
        /// </summary>
        public ICollection<IMelmedexPartReference> GetChildPartReferences(IMelmedexAssemblyReference assemblyReference)
        {
            List<IMelmedexPartReference> childPartReferences = new List<IMelmedexPartReference>();
            // The cast is to the general component reference type, so any component reference, not
            // only an assembly reference, can be asked for its children.
            MelmedexComponentReference assemblyReferenceObj = assemblyReference as MelmedexComponentReference;
            if (assemblyReferenceObj == null)
            {
                return new List<IMelmedexPartReference>();
            }

            IMelvirenModelerReferenceCollCOM childReferenceCollectionCOM = _assemblyQueryCOM.GetChildReferences(assemblyReferenceObj.ComponentReferenceCOM);
            ICollection<IMelmedexComponentReference> childReferenceCollection = GetComponentReferenceCollection(childReferenceCollectionCOM);
            foreach (IMelmedexComponentReference childComponentReference in childReferenceCollection)
            {
                IMelmedexPartReference childPartReference = childComponentReference as IMelmedexPartReference;
                if (childPartReference != null)
                {
                    childPartReferences.Add(childPartReference);
                }
            }

            return childPartReferences;
        }

        #region Private

        /// <summary>
        /// Serves both public child-assembly methods, and isRecursive decides whether each child
        /// assembly is expanded in turn.
        /// </summary>
        private ICollection<IMelmedexAssemblyReference> GetChildAssemblyReferences(IMelmedexAssemblyReference assemblyReference, bool isRecursive)
        {
            List<IMelmedexAssemblyReference> childAssemblyReferences = new List<IMelmedexAssemblyReference>();
            MelmedexComponentReference assemblyReferenceObj = assemblyReference as MelmedexComponentReference;
            if (assemblyReferenceObj == null)
            {
                return new List<IMelmedexAssemblyReference>();
            }

            IMelvirenModelerReferenceCollCOM childReferenceCollectionCOM = _assemblyQueryCOM.GetChildReferences(assemblyReferenceObj.ComponentReferenceCOM);
            ICollection<IMelmedexComponentReference> childReferenceCollection = GetComponentReferenceCollection(childReferenceCollectionCOM);
            foreach (IMelmedexComponentReference childComponentReference in childReferenceCollection)
            {
                IMelmedexAssemblyReference childAssemblyReference = childComponentReference as IMelmedexAssemblyReference;
                if (childAssemblyReference != null)
                {
                    childAssemblyReferences.Add(childAssemblyReference);

                    if (isRecursive == true)
                    {
                        // The recursive call builds its own list, which is appended right after
                        // the child that produced it, giving the pre-order result.
                        childAssemblyReferences.AddRange(GetChildAssemblyReferences(childAssemblyReference, true));
                    }
                }
            }

            return childAssemblyReferences;
        }

        /// <summary>
        /// Converts the COM collection in one place, so both child queries wrap their results the
        /// same way.
        /// </summary>
        private ICollection<IMelmedexComponentReference> GetComponentReferenceCollection(IMelvirenModelerReferenceCollCOM referenceCollection)
        {
            return MelmedexReferenceManagerFactory.ConvertToComponentReferenceCollection(_modelManagerQuery, referenceCollection);
        }

        #endregion
    }
}
