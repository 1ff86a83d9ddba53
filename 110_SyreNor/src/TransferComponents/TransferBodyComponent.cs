using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.Api.V23;

namespace SyreNor.TransferComponents
{
  /// <summary>
  /// Base for body components: a name, a colour, a thickness, and flags that default to false.
  /// </summary>
  internal abstract class TransferBodyComponent : TransferComponent
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="TransferBodyComponent"/> class.
    /// </summary>   
    protected TransferBodyComponent(ITransferComponent parentComponent)
      : base(parentComponent)
    {
    }

    /// <summary>
    /// Gets the full body name for this body. (ex: Component_Body)
    /// </summary>
    /// <value>The full body name.</value>
    public abstract string FullBodyName { get; }

    /// <summary>
    /// Defaults to false; subclasses override it to mark baffle systems.
    /// </summary>
    public virtual bool IsBaffleSystem
    {
      get { return false; }
    }

    public virtual bool IsEnclosure
    {
      get { return false; }
    }

    /// <summary>
    /// Only subclasses can set the thickness.
    /// </summary>
    public double BodyThickness { get; protected set; }

    /// <summary>
    /// Where the body's thickness lies about its surface (the mid-surface offset type); set with
    /// the thickness.
    /// </summary>
    public MidSurfaceOffsetType SurfaceOffsetType { get; protected set; }

    /// <summary>
    /// Gets the color of the body which will be the layer color.
    /// </summary>
    public abstract IAnsDoubleColl Color { get; }
  }
}
