/*
 * Sorts the children of a part shown in a structure view by name, as a command run through
 * Prepare, Apply, Complete and Finally. The initializer builds the command from a view, an
 * evaluation and an arrange type. Apply finds the part behind the evaluation and sorts its design
 * bodies, components, reference images and meshes in four separate passes, one Alphabetizer per
 * type. The tree is invalidated only when a pass reordered something. Complete always records an
 * undo action, and that action's Apply only invalidates the tree again, as does its redo.
 */
#region Using directives

using OblaLio;
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.Structure.Nodes;
using System.Windows.Forms;

#endregion

namespace OblaLio.Commands
{
  /// <summary>
  /// Captures the view, evaluation and arrange type so that GetCommand can build a fresh command
  /// each time it is called.
  /// </summary>
  public class ArrangeStructureTreeCommandInitializer : CommandInitializer
  {
    public IStructureView StructureView;
    public IEvaluation Eval;
    public ArrangeStructureTreeType ArrangeType;

    private ArrangeStructureTreeCommand _command;

    public ArrangeStructureTreeCommandInitializer(IStructureView structureView, IEvaluation eval, ArrangeStructureTreeType arrangeType)
    {
      this.StructureView = structureView;
      this.Eval = eval;
      this.ArrangeType = arrangeType;
    }

    public override ICommand GetCommand()
    {
      _command = new ArrangeStructureTreeCommand(StructureView, Eval, ArrangeType);

      return _command;
    }
  }

  /// <summary>
  /// Ascending shares the value of SortAscending, so every switch case on SortAscending also
  /// handles it.
  /// </summary>
  public enum ArrangeStructureTreeType
  {
    SortAscending,
    SortDescending,
    InsertBefore,
    InsertAfter,
    // The V23 scripting's spelling of SortAscending.
    Ascending = SortAscending
  }

  /// <summary>
  /// This undo entry changes no data: applying it, or the redo built from it, only forces the view
  /// to rebuild its tree.
  /// </summary>
  public class ArrangeStructureTreeCommandUndoAction : IUndoAction
  {
    private readonly IStructureView structureView;

    public ArrangeStructureTreeCommandUndoAction(IStructureView structureView)
    {
      this.structureView = structureView;
    }

    /// <summary>
    /// Returns a new action over the same view, so undo and redo alternate between identical
    /// refresh steps.
    /// </summary>
    public IUndoAction GetRedoAction()
    {
      return new ArrangeStructureTreeCommandUndoAction(this.structureView);
    }

    public void Apply()
    {
      this.structureView.InvalidateTree(true, true);
    }
  }

  public class ArrangeStructureTreeCommand : ICommand
  {
    private readonly ArrangeStructureTreeType arrangeType;
    private readonly IStructureView structureView;
    private readonly IEvaluation eval;
    private ArrangeStructureTreeCommandInitializer _initializer;

    public ArrangeStructureTreeCommand(IStructureView structureView, IEvaluation eval, ArrangeStructureTreeType arrangeType)
    {
      this.structureView = structureView;
      this.eval = eval;
      this.arrangeType = arrangeType;
    }

    /// <summary>
    /// Builds and keeps a new initializer from this command's own arguments; GetExecutableCommand
    /// returns null until this has run.
    /// </summary>
    public IHasExecutableCommand StartExecutableCommand()
    {
      _initializer = new ArrangeStructureTreeCommandInitializer(this.structureView, this.eval, this.arrangeType);

      return _initializer;
    }

    public IHasExecutableCommand GetExecutableCommand()
    {
      return _initializer;
    }

    /// <summary>
    /// Comparer that Array.Sort uses over one child type; order is 1 for ascending and -1 for
    /// descending, and it flips only the name comparison.
    /// </summary>
    class Alphabetizer<T> : IComparer where T : class, IEvaluation
    {
        IPart part;
        int order;
        IStructureView structureView;

        public Alphabetizer(IStructureView structureView, IPart part, bool ascending)
        {
            this.structureView = structureView;
            this.part = part;
            this.order = ascending ? 1 : -1;
        }

        /// <summary>
        /// Returns true whenever the part has at least one child of type T, even if sorting left
        /// the order unchanged; an empty list returns false and reorders nothing.
        /// </summary>
        public bool Sort()
        {
            bool didSort = false;
            IList<T> children = part.GetChildren<T>();
            if (children.Count > 0)
            {
                var array = new T[children.Count];
                children.CopyTo(array, 0);
                Array.Sort(array, this);
                part.ReorderChildren(array);
                didSort = true;
            }
            return didSort;
        }

        /// <summary>
        /// Ties are broken by the master's Id, so an occurrence sorts by the item it was made from.
        /// This tie-break is not multiplied by order, so equal names keep ascending Id order in
        /// both directions.
        /// </summary>
        int CompareEvals<E>(E a, E b) where E : class, IEvaluation
        {
            return Occurrence.GetMaster(a).Id.CompareTo(Occurrence.GetMaster(b).Id);
        }

        int CompareNames(IDesignBody a, IDesignBody b)
        {
            string aName;
            string bName;
            string unused;
            bool hasInvalidCharacters;
            BodyNodeHelper.GetName(a, out aName, out unused, out hasInvalidCharacters);
            BodyNodeHelper.GetName(b, out bName, out unused, out hasInvalidCharacters);

            // Example: descending gives order -1, so a name comparison of 1 becomes -1 and b sorts
            // before a; only a result of 0 falls through to the Id tie-break.
            int result = order * StringLogicalComparer.Compare(aName, bName);
            if (result == 0)
                result = CompareEvals(a, b);
            return result;
        }


        int CompareNames(IComponent a, IComponent b)
        {
            string aName;
            string bName;
            string unused;
            // A component with no source occurrence gets NotLoadedComponentName, so all such
            // components share one name and are ordered among themselves by master Id.
            if (a.SourceOccurrence != null)
                Part.TryGetPartName(a.SourceOccurrence, out aName, out unused);
            else
                aName = Component.NotLoadedComponentName;
            if (b.SourceOccurrence != null)
                Part.TryGetPartName(b.SourceOccurrence, out bName, out unused);
            else
                bName = Component.NotLoadedComponentName;

            int result = order * StringLogicalComparer.Compare(aName, bName);
            if (result == 0)
                result = CompareEvals(a, b);
            return result;
        }

        int CompareNames(IRefImage a, IRefImage b)
        {
            string aName;
            RefImageNodeHelper.GetName(a, out aName);
            string bName;
            RefImageNodeHelper.GetName(b, out bName);
            int result = order * StringLogicalComparer.Compare(aName, bName);
            if (result == 0)
                result = CompareEvals(a, b);
            return result;
        }

        int CompareNames(IMesh a, IMesh b)
        {
            string aName;
            MeshNodeHelper.GetName(a, out aName);
            string bName;
            MeshNodeHelper.GetName(b, out bName);
            int result = order * StringLogicalComparer.Compare(aName, bName);
            if (result == 0)
                result = CompareEvals(a, b);
            return result;
        }



        /// <summary>
        /// Dispatches on the type of x only and casts y with as, so both must be of the same kind.
        /// The checks run in this order, so an object that is both a design body and a component is
        /// compared as a body. Any other type compares equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            if (x is IDesignBody)
                return CompareNames(x as IDesignBody, y as IDesignBody);
            if (x is IComponent)
                return CompareNames(x as IComponent, y as IComponent);
            if (x is IRefImage)
                return CompareNames(x as IRefImage, y as IRefImage);
            if (x is IMesh)
                return CompareNames(x as IMesh, y as IMesh);
            return 0;
        }

    }



    /// <summary>
    /// Takes the part from a component's source occurrence, or uses the evaluation when it is
    /// itself a part; if neither yields a part, nothing is sorted and false is returned.
    /// </summary>
    bool Alphabetize(IStructureView structureView, bool ascending)
    {
        bool didSort = false;
        IPart part;
        if (eval is IComponent)
        {
            var comp = eval as IComponent;
            part = comp.SourceOccurrence;
        }
        else
            part = eval as IPart;
        if (part != null)
        {
            var bodyAlpha = new Alphabetizer<IDesignBody>(structureView, part, ascending);
            // The |= on bool does not short-circuit, so all four passes run whatever the earlier
            // ones returned.
            didSort |= bodyAlpha.Sort();
            var compAlpha = new Alphabetizer<IComponent>(structureView, part, ascending);
            didSort |= compAlpha.Sort();
            var imageAlpha = new Alphabetizer<IRefImage>(structureView, part, ascending);
            didSort |= imageAlpha.Sort();
            var meshAlpha = new Alphabetizer<IMesh>(structureView, part, ascending);
            didSort |= meshAlpha.Sort();
            PartDisplay partDisplay;
            // The part's display mesh is disposed whenever a part was found, whether or not any
            // pass reordered children.
            if (GraphicsSceneContext.PartDisplays.TryGetValue(part, out partDisplay))
            {
                partDisplay.DisposePartMesh();
            }
        }
        return didSort;
    }

    /// <summary>
    /// Only the two sort types have a resource name; InsertBefore, InsertAfter and any other value
    /// give an empty string.
    /// </summary>
    public string Name
    {
        get
        {
            switch (this.arrangeType)
            {
                case ArrangeStructureTreeType.SortAscending:
                return Resources.ArrangeStructureTreeNodesAscendingCommandName;
                case ArrangeStructureTreeType.SortDescending:
                return Resources.ArrangeStructureTreeNodesDescendingCommandName1;
                default:
                return string.Empty;
            }
        }
    }

    public void Prepare()
    {
    }

    /// <summary>
    /// Only the two sort types call Alphabetize; for any other type didSort stays false and the
    /// view is left as it is.
    /// </summary>
    public void Apply()
    {
      bool didSort = false;
      switch (this.arrangeType)
      {
          case ArrangeStructureTreeType.SortAscending:
              didSort = Alphabetize(this.structureView, true);
              break;
          case ArrangeStructureTreeType.SortDescending:
              didSort = Alphabetize(this.structureView, false);
              break;
      }

      if (didSort)
          this.structureView.InvalidateTree(true, true);
    }

    /// <summary>
    /// Records the undo action on every completion, including when Apply sorted nothing.
    /// </summary>
    public void Complete()
    {
      UndoManagerBase.Instance.AddUndoAction(new ArrangeStructureTreeCommandUndoAction(structureView), UndoActionType.Edit);
    }

    public void Finally(bool succeeded)
    {
    }

    public bool IsAborted { get { return false; } }
  }
}
