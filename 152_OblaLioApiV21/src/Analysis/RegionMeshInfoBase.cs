/*
 * Abstract generic base that hands its subject to Base and exposes Id, NodeCount and NumNodes as
 * T, with explicit non-generic IRegionMeshInfo members returning the same values as object.
 */
using System;

namespace OblaLio.Api.V21.Analysis
{
    #region mesh info class
    public abstract class RegionMeshInfoBase<T> : Base, IRegionMeshInfo<T>, IRegionMeshInfo
    {
        #region constructors
        /// <summary>
        /// The internal constructor limits derivation to this assembly.
        /// </summary>
        internal RegionMeshInfoBase(T subject) : base((Object)subject) { }
        #endregion

        #region IRegionMeshInfo<T> Members

        public T Id => Id;

        /// <summary>
        /// The non-generic member reads the typed member and boxes it when T is a value type.
        /// </summary>
        object IRegionMeshInfo.Id => Id;

        public T NodeCount => NodeCount;

        object IRegionMeshInfo.NodeCount => NodeCount;

        public T NumNodes() => NumNodes();

        object IRegionMeshInfo.NumNodes() => NumNodes();

        #endregion


    }
    #endregion
}
