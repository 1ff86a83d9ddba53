/*
 * Presents an angle dimension proxy as an occurrence under a transform instance, casting the base
 * class's Definition, Original and Master to angle-dimension types. The two direction-inversion
 * flags hold no state here: both read and write through to Master, viewed as an
 * IInvertableSketchDimensionProxy.
 */
using OblaLio.Sketch;

namespace OblaLio.SuperSketcher.Dimensions
{
    public class AngleDimensionProxyOcc : SketchDimensionProxyOcc, IAngleDimensionProxyOcc
    {
        public AngleDimensionProxyOcc(ITransformInstance instance, IAngleDimensionProxy original)
            : base(instance, original)
        {
        }

        public IMoniker<IAngleDimensionProxy> Moniker
        {
            get
            {
                // Resolves the moniker against this occurrence's own Context.
                return this.GetMoniker<IAngleDimensionProxy>(this.Context);
            }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws InvalidCastException.
            return new AngleDimensionProxyOcc((ITransformInstance)instance, this);
        }

        public new IAngleDimensionProxyDef Definition
        {
            get
            {
                return (IAngleDimensionProxyDef)base.Definition;
            }
        }

        public bool StartDirInverted
        {
            get
            {
                return ((IInvertableSketchDimensionProxy)this.Master).StartDirInverted;
            }
            // Setting the flag changes the master itself, so anything else reading that master
            // sees the new value.
            set
            {
                ((IInvertableSketchDimensionProxy)this.Master).StartDirInverted = value;
            }
        }

        public bool EndDirInverted
        {
            get
            {
                return ((IInvertableSketchDimensionProxy)this.Master).EndDirInverted;
            }
            // Like StartDirInverted, this writes to the master, not to this occurrence.
            set
            {
                ((IInvertableSketchDimensionProxy)this.Master).EndDirInverted = value;
            }
        }

        public new IAngleDimensionProxy Original
        {
            get
            {
                return (IAngleDimensionProxy)base.Original;
            }
        }

        public new IAngleDimensionProxy Master
        {
            get
            {
                return (IAngleDimensionProxy)base.Master;
            }
        }
    }
}
