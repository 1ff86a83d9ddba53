/*
 * Wraps a derived torus geometry and reports its MinorRadius as a nullable double for each
 * evaluation context. Create turns an evaluation into that geometry and gives null when the
 * evaluation is not geometric or holds no torus. GetValue resolves the torus per context, and
 * GetValueInfo returns a single shared descriptor labelled from the resources.
 */
namespace OblaLio
{
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.Properties;
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class TorusMinorDiameterDerivedValue : GeometryDerivedValue<ITorus>
    {
        private TorusMinorDiameterDerivedValue()
        {
        }

        public TorusMinorDiameterDerivedValue(IDerivedGeometry<ITorus> derivedSurface) : base(derivedSurface)
        {
        }

        public TorusMinorDiameterDerivedValue(GeometryDerivedValue<ITorus> other, IDerivedGeometry<ITorus> derivedSurface) : base(other, derivedSurface)
        {
        }

        public static TorusMinorDiameterDerivedValue Create(IEvaluation evaluation)
        {
            // An evaluation that is not IGeometric fails the cast and makes Create return null, so
            // callers must check the result.
            IGeometric geometric = evaluation as IGeometric;
            if (geometric == null)
            {
                return null;
            }
            IDerivedGeometry<ITorus> derivedSurface = GeometryOfGeometric<ITorus>.Create(geometric);
            if (derivedSurface == null)
            {
                return null;
            }
            return new TorusMinorDiameterDerivedValue(derivedSurface);
        }

        /// <summary>
        /// The base class uses this to rebind the value to new geometry, and the current instance
        /// is passed to the constructor as other.
        /// </summary>
        protected override IDerivedValue<double> Clone(IDerivedGeometry<ITorus> newValue)
        {
            return new TorusMinorDiameterDerivedValue(this, newValue);
        }

        public override double? GetValue(IEvalContext context)
        {
            // The torus is fetched again on every call, so the result follows the context given;
            // an unresolved torus makes the value null.
            ITorus derivedGeometry = base.DerivedGeometry.GetDerivedGeometry(context, false);
            if (derivedGeometry == null)
            {
                return null;
            }
            return new double?(derivedGeometry.MinorRadius);
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return TorusMinorDiameterValueInfo.Instance;
        }

        private class TorusMinorDiameterValueInfo : DiameterValueInfo
        {
            /// <summary>
            /// One static descriptor serves every instance, so GetValueInfo returns it whatever the
            /// context.
            /// </summary>
            public static readonly TorusMinorDiameterDerivedValue.TorusMinorDiameterValueInfo Instance = new TorusMinorDiameterDerivedValue.TorusMinorDiameterValueInfo();

            public override string LongName
            {
                get
                {
                    return Resources.MinorDiameter;
                }
            }
        }
    }
}
