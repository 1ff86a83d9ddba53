using System.Collections.Generic;
using SyreNor.TransferObjects;
using OblaLio.Api.V23;

namespace SyreNor.TransferComponents
{
  /// <summary>
  /// Basic Component
  /// </summary>
  internal class TransferComponent : ITransferComponent
  {
    #region Data Members
    private ITransferComponent _parentComponent;
    private List<ITransferComponent> _childComponents;
    protected string _name;
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="TransferComponent" /> class.
    /// </summary>
    /// <param name="parentComponent">The parent component.</param>
    public TransferComponent(ITransferComponent parentComponent)
    {
      // The parent may be null, as for a root.
      _parentComponent = parentComponent;
      _childComponents = new List<ITransferComponent>();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets the parent component of this component
    /// </summary>
    /// <value>The parent component.</value>
    public ITransferComponent ParentComponent
    {
      get { return _parentComponent; }
      // Public setter, so AddChild can reparent a child without removing it from its old parent's
      // list.
      set { _parentComponent = value; }
    }

    /// <summary>
    /// Gets the child components.
    /// </summary>
    /// <value>The child component.</value>
    public List<ITransferComponent> ChildComponents
    {
      // Returns the live list, so callers can change it without going through AddChild.
      get { return _childComponents; }
    }

    /// <summary>
    /// Gets/Sets the component name
    /// </summary>
    /// <value>The component name.</value>
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Gets the material.
    /// </summary>
    /// <value>The material.</value>
    public TransferMaterial TransferMaterial { get; set; }

    /// <summary>
    /// Gets or sets the progress metric.
    /// </summary>
    /// <value>The progress metric.</value>
    public virtual uint ProgressMetric { get; set; }

    /// <summary>
    /// Gets the SC DocObject Associated to this object.
    /// </summary>
    /// <value>The doc object.</value>
    public virtual IDocObject DocObject { get; set; }

    /// <summary>
    /// Gets the component depth.
    /// </summary>
    /// <value>The depth.</value>
    public virtual uint Depth { get { return 0; } }

    /// <summary>
    /// Gets or Sets the Component's using inherited name prop.
    /// </summary>
    /// <value>The inherited name.</value>
    public virtual bool UseInheritedNaming { get; set; }

    #endregion

    #region Methods
    /// <summary>
    /// Adds a child after setting the child's parent.
    /// </summary>
    /// <param name="component">The component.</param>
    public void AddChild(ITransferComponent component)
    {
      // The parent is set before the child is added. Adding the same child twice lists it twice.
      component.ParentComponent = this;
      _childComponents.Add(component);
    }
    #endregion
  }
}
