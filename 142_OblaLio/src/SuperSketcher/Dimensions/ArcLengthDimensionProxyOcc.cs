/*
 * Presents an arc length dimension proxy as an occurrence under a transform instance, casting the
 * base class's Definition, Original and Master to arc-length types; a wrong runtime type makes a
 * cast throw InvalidCastException.
 */
using OblaLio.Sketch;

namespace OblaLio.SuperSketcher.Dimensions
{
    public class ArcLengthDimensionProxyOcc : SketchDimensionProxyOcc, IArcLengthDimensionProxyOcc
    {
        public ArcLengthDimensionProxyOcc(ITransformInstance instance, IArcLengthDimensionProxy original)
            : base(instance, original)
        {
        }

        public IMoniker<IArcLengthDimensionProxy> Moniker
        {
            get
            {
                // Resolves the moniker against this occurrence's own Context rather than a
                // caller-supplied one.
                return this.GetMoniker<IArcLengthDimensionProxy>(this.Context);
            }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence as the new one's original, so occurrences can be nested.
            return new ArcLengthDimensionProxyOcc((ITransformInstance)instance, this);
        }

        public new IArcLengthDimensionProxyDef Definition
        {
            get
            {
                return (IArcLengthDimensionProxyDef)base.Definition;
            }
        }

        public new IArcLengthDimensionProxy Original
        {
            get
            {
                return (IArcLengthDimensionProxy)base.Original;
            }
        }

        public new IArcLengthDimensionProxy Master
        {
            get
            {
                return (IArcLengthDimensionProxy)base.Master;
            }
        }
    }
}
