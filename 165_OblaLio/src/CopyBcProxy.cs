/*
 * Captures the type, name and value of a boundary condition in a serializable object so it can
 * later be rebuilt as a new solution item. The base class stores only the name and type, and its
 * two virtual members throw until overridden. CopyBcProxy adds either a scalar or a vector value
 * taken from the source, allows every paste, and rebuilds an item of the stored type carrying that
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    public class CopyBcProxyBase: ICopyBcProxy
    {
        protected ExtensibleEnum<BoundaryConditionType> bcType;
        public BoundaryConditionType BcType
        {
            get { return (BoundaryConditionType)bcType; }
        }

        protected string name;

        public virtual bool CanPaste(IPart rootPart, ISpecialResultsSolution targetSolution)
        {
            throw new NotImplementedException();
        }

        protected CopyBcProxyBase()
        { }

        public CopyBcProxyBase(INominalBoundaryCondition origBc)
        {
            name = origBc.Name;
            // Insulated faces are stored as heat flux, so a pasted copy of an insulated face
            // becomes a heat flux condition.
            bcType = origBc.Type == BoundaryConditionType.InsulatedFace ?
                    BoundaryConditionType.HeatFlux : origBc.Type;
        }


        public virtual IApolloSolutionItem CreateNewSolutionItem()
        {
            throw new NotImplementedException();
        }
    }

    [Serializable]
    public class CopyBcProxy: CopyBcProxyBase
    {
        protected double? bcValue = null;
        protected Vector? bcVector = null;

        // protected constructor for deserialization purposes
        protected CopyBcProxy()
        { }
        /// <summary>
        /// Initializes proxy from a boundary condition, which can be copied
        /// </summary>
        /// <param name="origBc"></param>
        public CopyBcProxy(INominalBoundaryCondition origBc): base(origBc)
        {
            // No-value conditions leave both bcValue and bcVector null.
            if (origBc.IsNoValueBC)
                return;

            if (origBc.IsVectorBC)
                bcVector = origBc.VectorValue;
            else
                bcValue = origBc.Value;
        }

        public override bool CanPaste(IPart rootPart, ISpecialResultsSolution targetSolution)
        {
            return true;
        }

        public override IApolloSolutionItem CreateNewSolutionItem()
        {
            IApolloSolutionItem item = ApolloSolutionItem.CreateNewSolutionItem(bcType.Value);
            item.Name = name;
            // When no vector was captured, the scalar is written. A no-value source yields 0 here,
            // because GetValueOrDefault returns 0 for null.
            if (bcVector.HasValue)
                item.TrySetVectorSolutionItemValue(bcVector.Value);
            else
                item.TrySetScalarSolutionItemValue(bcValue.GetValueOrDefault());
            return item;
        }
    }
}
