/*
 * Bundles a Point3D with an IEvaluation into one internal value type nested in BodyDisplay.
 */
#region Using directives

using System;

using OblaLio.Geometry;
using OblaLio.Modeler;

#endregion

namespace OblaLio.UserInterface
{
    public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay, IBodyDisplayBase, IBodyFaceting, ISelectable, IDisposable, IBounded
    {
        internal struct PointAndEval
        {
            internal Point3D point;
            /// <summary>
            /// Null in a default-initialized instance until assigned.
            /// </summary>
            internal IEvaluation eval;
        }
    }
}
