/*
 * Holds an ordered list of components as a typed selection of component items. Factory methods
 * build it from a single component, a sequence, an array or script smart variables. Each filter
 * walks the stored component collection, keeps those that pass a body, face, edge, area or volume
 * test, and returns a new selection, leaving this one unchanged. Tail gives the selection one step
 * further along the item list, or null at its last item.
 */
namespace OblaLio.Api.V23.Scripting.Selection
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using OblaLio.Api.V23.Scripting.Extensions;
  using OblaLio.Commands;
  using OblaLio.Commands.ScriptObject;
  using OblaLio.Scripting;

  public class ComponentSelection : TypedSelection<IComponentItem, IComponentSelection>, IComponentSelection
  {
    /// <summary>
    /// Raw components behind the items; the filters read this collection, not the item list. The
    /// constructor that takes only items and an index leaves it unset.
    /// </summary>
    private readonly ICollection<IComponent> _components;

    /// <summary>
    /// Each component becomes one item, in order, and the selection starts at index 0.
    /// </summary>
    internal ComponentSelection(ICollection<IComponent> components) : base(components.Select(f => (IComponentItem)new ComponentItem(f)).ToList(), 0)
    {
      _components = components;
    }

    internal ComponentSelection(IList<IComponentItem> items, int index) : base(items, index)
    { }

    private ComponentSelection(IList<IComponentItem> items, int index, ICollection<IComponent> components) : base(items, index)
    {
      _components = components;
    }

    [CanRenderPrimitiveMethod]
    public static ComponentSelection Create(IComponent components)
    {
      return new ComponentSelection(new List<IComponent>()
      {
        components
      });
    }

    [CanRenderPrimitiveMethod]
    public static ComponentSelection Create(IEnumerable<IComponent> components)
    {
      return new ComponentSelection(components.ToList());
    }

    [CanRenderPrimitiveMethod]
    public static ComponentSelection Create(params IComponent[] componentObjects)
    {
      return new ComponentSelection(componentObjects);
    }

    [CanRenderPrimitiveMethod]
    public static ComponentSelection Create(params ISmartVariableWrapper[] smartVariableWrappers)
    {
      // Unwraps each wrapper's smart variable and forwards to the smart-variable overload.
      return Create(smartVariableWrappers.Select(s => s.SmartVariable).ToArray());
    }

    [CanRenderPrimitiveMethod]
    public static ComponentSelection Create(params IScriptSmartVariable[] smartVariables)
    {
      List<IComponent> components = new List<IComponent>();
      // Each variable is resolved under a fresh search context, and the caller's context is
      // restored in finally, even when a throw leaves the loop early.
      ISmartVariableSearchContext currentContext = SmartVariableResolveManager.Instance.CurrentContext;
      try
      {
        SmartVariableResolveManager.Instance.CurrentContext = new SearchContext();
        foreach (IScriptSmartVariable smartVariable in smartVariables)
        {
          object obj = ((IScriptObjectIntellisense)smartVariable).Item;
          // A variable may resolve to one component or to a collection of them, and collections
          // are flattened in order. For example, variables resolving to [A, B] and C give A, B, C.
          if (obj is ICollection collection)
          {
            foreach (object o in collection)
            {
              if (!(o is IComponent item))
              {
                // Any element that is not a component throws EmptySelectionException, so one wrong
                // entry fails the whole call.
                throw new EmptySelectionException();
              }
              components.Add(item);
            }
            continue;
          }
          if (!(obj is IComponent component))
          {
            throw new EmptySelectionException();
          }
          components.Add(component);
        }
      }
      finally
      {
        SmartVariableResolveManager.Instance.CurrentContext = currentContext;
      }
      return new ComponentSelection(components);
    }

    public ICollection<IComponent> Components
    {
      get { return _components; }
    }

    public IComponentSelection FilterByNumberBodies(int min, int? max)
    {
      List<IComponent> matched = new List<IComponent>();

      foreach (IComponent comp in _components)
      {
        if (comp.GetAllBodies() != null)
        {
          // Bounds are inclusive, and a null max leaves the range open above. The lifted Count <=
          // max is false when max is null, so !max.HasValue supplies that case. With min 2 and max
          // null, 5 bodies pass; with max 4 they fail. Components whose GetAllBodies is null are
          // never kept.
          if (comp.GetAllBodies().Count >= min && (comp.GetAllBodies().Count <= max || !max.HasValue))
          {
            matched.Add(comp);
          }
        }
      }

      return new ComponentSelection(matched);
    }

    public IComponentSelection FilterByNumberFaces(int min, int? max)
    {
      List<IComponent> matched = new List<IComponent>();

      foreach (var comp in _components)
      {
        if (Selection.DoNumFaces(comp, min, max))
        {
          matched.Add(comp);
        }
      }

      return new ComponentSelection(matched);
    }

    public IComponentSelection FilterByNumberEdges(int min, int? max)
    {
      List<IComponent> matched = new List<IComponent>();

      foreach (var comp in _components)
      {
        if (Selection.DoNumEdges(comp, min, max))
        {
          matched.Add(comp);
        }
      }

      return new ComponentSelection(matched);
    }

    public IComponentSelection FilterBySurfaceArea(double min, double? max)
    {
      List<IComponent> matched = new List<IComponent>();

      foreach (var comp in _components)
      {
        if (SurfaceAreaMethods.FilterSurf(comp, min, max))
        {
          matched.Add(comp);
        }
      }

      return new ComponentSelection(matched);
    }

    public IComponentSelection FilterMaxSurfaceArea()
    {
      // Components are upcast to IDocObject for the shared surface-area helper and cast back, so
      // every returned object must be a component or Cast throws.
      return new ComponentSelection(SurfaceAreaMethods.MaxSurf(_components.ToList<IDocObject>()).Cast<IComponent>().ToList());
    }

    public IComponentSelection FilterMinSurfaceArea()
    {
      return new ComponentSelection(SurfaceAreaMethods.MinSurf(_components.ToList<IDocObject>()).Cast<IComponent>().ToList());
    }

    public IComponentSelection FilterByVolume(double min, double? max)
    {
      List<IComponent> matched = new List<IComponent>();

      foreach (var comp in _components)
      {
        if (VolumeMethods.FilterVol(comp, min, max))
        {
          matched.Add(comp);
        }
      }

      return new ComponentSelection(matched);
    }

    public IComponentSelection FilterMaxVolume()
    {
      // Same upcast and cast-back pattern as the surface-area extremes, using the shared volume
      // helper.
      return new ComponentSelection(VolumeMethods.MaxVol(_components.ToList<IDocObject>()).Cast<IComponent>().ToList());
    }

    public IComponentSelection FilterMinVolume()
    {
      return new ComponentSelection(VolumeMethods.MinVol(_components.ToList<IDocObject>()).Cast<IComponent>().ToList());
    }

    public override IComponentSelection Tail 
    { 
      get
      {
        // A tail exists only when another item follows the current index. With 3 items, index 1
        // gives a tail and index 2 gives null.
        if (list.Count > index + 1)
        {
          // The tail reuses the same item list object with the index moved on by one.
          return new ComponentSelection(list, index + 1, _components.Skip(1).ToList());
        }
        return null;
      }
    }
  }
}
