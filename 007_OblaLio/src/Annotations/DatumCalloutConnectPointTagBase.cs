/*
 * Lets datum-callout connect-point tags answer the generic annotation connect-point queries. Each
 * method casts the parent annotation to IDatumCallout and fails the try-pattern when it is not
 * one. Otherwise it forwards to the IDatumCalloutConnectPointTag overload on this same instance.
 * Subclasses supply only equality here.
 */
#pragma warning disable 1591  // Ignore "Missing XML comment for publicly visible type or member"


using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public abstract class DatumCalloutConnectPointTagBase :
        IAnnotationConnectPointTag
    {
        #region IAnnotationConnectPointTag Members

        public abstract bool Equals(IAnnotationConnectPointTag other);

        public bool TryEvaluateOuterPoint(IAnnotation parent, out Point3D point)
        {
            IDatumCallout datumSymbol = parent as IDatumCallout;
            if (datumSymbol == null)
            {
                return TryGetHelper.Failed(out point);
            }
            // The cast means every concrete subclass must also implement
            // IDatumCalloutConnectPointTag; one that does not throws InvalidCastException here
            // instead of returning false.
            return ((IDatumCalloutConnectPointTag)this).TryEvaluateOuterPoint(datumSymbol, out point);
        }

        public bool TryEvaluateInnerPoint(IAnnotation parent, out Point3D point)
        {
            IDatumCallout datumSymbol = parent as IDatumCallout;
            if (datumSymbol == null)
            {
                return TryGetHelper.Failed(out point);
            }
            return ((IDatumCalloutConnectPointTag)this).TryEvaluateInnerPoint(datumSymbol, out point);
        }
        #endregion
    }
}
