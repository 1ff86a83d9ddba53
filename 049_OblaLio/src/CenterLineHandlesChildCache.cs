/*
 * Keeps one CenterLineExtensionHandle child for each offset type that
 * CenterLine.GetFixedEvaluations reports for the parent center line.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    internal abstract class CenterLineHandlesChildCache : ImplicitChildCache<ICenterLine, ICenterLineExtensionHandle, CenterLineOffsetType>
    {
        public CenterLineHandlesChildCache(ICenterLine parent)
            : base(parent)
        {
        }

        protected override IEnumerable<CenterLineOffsetType> GetChildData(ICenterLine parent)
        {
            return CenterLine.GetFixedEvaluations(parent);
        }

        /// <summary>
        /// Children are matched to the reported data by their offset type alone.
        /// </summary>
        protected override bool ChildDataEqual(ICenterLineExtensionHandle child, CenterLineOffsetType data)
        {
            return child.OffsetType == data;
        }

        /// <summary>
        /// A new handle is bound to the parent and to the single offset type it represents.
        /// </summary>
        protected override ICenterLineExtensionHandle GetNewChild(ICenterLine parent, CenterLineOffsetType data)
        {
            return new CenterLineExtensionHandle(parent, data);
        }

    }
}
