using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Represents a symbol definition placed in a drawing sheet or a datum plane. Created with the
  /// member <c>SymbolInsert.Create()</c> method.
  /// </summary>
  public class SymbolInsert : Instance, ISymbolInsert
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    internal SymbolInsert(IBlockInstance subject)
      : base(subject)
    {
    }

    /// <summary>
    /// Resolves the wrapped block instance on each access, so every member below fails the same way
    /// once the wrapper no longer maps to a live subject.
    /// </summary>
    private IBlockInstance Subject
    {
      get { return Unwrap("this", this); }
    }

    #region internal methods

    /// <summary>
    /// Goes through the shared wrapper lookup, so the cast holds only because the Creator below
    /// builds a SymbolInsert for every IBlockInstance.
    /// </summary>
    internal static SymbolInsert Wrap(IBlockInstance subject)
    {
      return (SymbolInsert)Wrap((IEvaluation)subject);
    }
    /// <summary>
    /// Returns an array copy, so later changes to the source collection are not reflected in the
    /// result.
    /// </summary>
    internal static ICollection<SymbolInsert> Wrap(ICollection<IBlockInstance> subjects)
    {
      return CollectionHelper.ToArray(subjects, subject => Wrap(subject));
    }
    internal static IList<SymbolInsert> Wrap(IList<IBlockInstance> subjects)
    {
      return CollectionHelper.ToArray(subjects, subject => Wrap(subject));
    }

    /// <summary>
    /// The argument name is passed through so that a failure names the caller's parameter, as
    /// Subject does with "this".
    /// </summary>
    internal static IBlockInstance Unwrap(string argName, SymbolInsert wrapper)
    {
      return (IBlockInstance)Unwrap(argName, (DocObject)wrapper);
    }
    internal static ICollection<IBlockInstance> Unwrap(string argName, ICollection<SymbolInsert> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    internal static IList<IBlockInstance> Unwrap(string argName, IList<SymbolInsert> wrappers)
    {
      return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    #endregion

    /// <summary>
    /// Hides the base moniker so callers get a typed moniker without casting; both monikers are
    /// built from the same subject.
    /// </summary>
    public new Moniker<SymbolInsert> Moniker
    {
      get { return Moniker<SymbolInsert>.GetMoniker(Subject); }
    }

    Moniker<ISymbolInsert> ISymbolInsert.Moniker
    {
      get { return Moniker<ISymbolInsert>.GetMoniker(Subject); }
    }

    /// <summary>
    /// This wrapper is always the master, so Master returns itself and Original is always null.
    /// </summary>
    SymbolInsert ISymbolInsert.Master
    {
      get { return this; }
    }

    ISymbolInsert ISymbolInsert.Original
    {
      get { return null; }
    }

    /// <summary>
    /// Each overload only narrows the base result to ISymbolInsert; the cast relies on the base
    /// returning an occurrence of this same kind.
    /// </summary>
    public new ISymbolInsert GetOccurrence(IList<Instance> instancePath)
    {
      return (ISymbolInsert)base.GetOccurrence(instancePath);
    }

    public new ISymbolInsert GetOccurrence(Instance instance)
    {
      return (ISymbolInsert)base.GetOccurrence(instance);
    }

    public new ISymbolInsert GetOccurrence(IDocObject companionOcc)
    {
      return (ISymbolInsert)base.GetOccurrence(companionOcc);
    }

    #region static accessors

    /// <summary>
    /// Creation goes through one shared static helper, created lazily on first use.
    /// </summary>
    private static SymbolInsertStatic Static
    {
      get { return SymbolInsertStatic.Instance; }
    }

    #endregion static accessors

    /// <summary>
    /// Returns the children of this symbol insert instance.
    /// </summary>
    /// <param name="childType">The type of children to return.</param>
    /// <returns>An array containing the children of this symbol insert instance.</returns>
    /// <exception cref="System.ArgumentException">
    /// The <paramref name="childType"/> is not <c>ISymbol</c>.
    /// </exception>
    protected override IDocObject[] GetChildren(Type childType)
    {
      // Only symbol children come from Content; every other child type goes to the base class.
      if (TypeHelper.IsType<ISymbol>(childType))
        return DocObjectHelper.Filter(CollectionHelper.Collection(Content), childType);
      return base.GetChildren(childType);
    }

    #region generated methods

    /// <summary>
    /// Creates a symbol insert.
    /// </summary>
    /// <param name="parent">The drawing sheet in which to place the symbol insert.</param>
    /// <param name="template">The symbol definition for this symbol insert.</param>
    /// <param name="location">The 2D location of the symbol insert.</param>
    /// <returns>The new symbol insert instance.</returns>
    public static SymbolInsert Create(DrawingSheet parent, Symbol template, PointUV location)
    {
      return Static.Create(parent, template, location);
    }

    /// <summary>
    /// Creates a symbol insert.
    /// </summary>
    /// <param name="parent">The datum plane in which to place the symbol insert.</param>
    /// <param name="template">The symbol definition for this symbol insert.</param>
    /// <param name="location">The 2D location of the symbol insert.</param>
    /// <returns>The new symbol insert instance.</returns>
    public static SymbolInsert Create(DatumPlane parent, Symbol template, PointUV location)
    {
      return Static.Create(parent, template, location);
    }

    /// <summary>
    /// Gets or sets the size of this symbol insert. A symbol insert can be sized by scale or it
    /// can be sized by height.
    /// </summary>
    /// <returns>
    /// A structure containing the size of this symbol insert and the means by which it is sized.
    /// </returns>
    /// <remarks>
    /// To set the size of this symbol insert to a specific height, set the <c>Type</c> property
    /// to <c>SymbolSizeType.Height</c> and set the <c>Size</c> property to the desired height. To
    /// size this symbol insert by scale, set the <c>Type</c> property to
    /// <c>SymbolSizeType.Scale</c> and set the <c>Size</c> property to the desired scale factor.
    /// </remarks>
    /// <exception cref="System.ArgumentOutOfRangeException">
    /// The <c>Style.Size</c> property is set to a value that is less than or equal to zero.
    /// </exception>
    /// <exception cref="System.InvalidOperationException">
    /// Setting <c>Style.Size.Type</c> to <c>SymbolSizeType.Scale</c> when the underlying symbol
    /// definition is sized by height.
    /// </exception>
    public SymbolSize Size
    {
        // Reports Height whenever the definition carries a text height and ignores the instance
        // scale in that case. For example, a definition with a text height of 5 reads back as (5,
        // Height) even if the instance scale is 2.
        get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { var subject = Subject; var textHeight = subject.Definition.TextHeight; if (textHeight == null) return new SymbolSize(subject.Scale, SymbolSizeType.Scale); return new SymbolSize(textHeight.Value, SymbolSizeType.Height);; }); }
        // Any type other than Height is written as a scale. The size itself was already checked as
        // positive when the SymbolSize was built or its Size was set.
        set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { var type = value.Type; if (type == SymbolSizeType.Height) Subject.TextHeight = value.Size; else Subject.Scale = value.Size;; }); }
    }

    /// <summary>
    /// Gets the parent container for this symbol insert.
    /// </summary>
    /// <exception cref="System.InvalidOperationException">
    /// This symbol insert has been deleted.
    /// </exception>
    public new IAnnotationParentMaster Parent
    {
      // The cast assumes a symbol insert's parent is always an annotation parent master, that is,
      // a drawing sheet or a datum plane from Create.
      get { return (IAnnotationParentMaster)base.Parent; }
    }

    IAnnotationParent ISymbolInsert.Parent
    {
      get { return Parent; }
    }

    /// <summary>
    /// Returns the symbol inside the symbol insert.
    /// </summary>
    public new ISymbol Content
    {
        // Narrows the base content to ISymbol, which GetChildren relies on when it filters for
        // symbols.
        get { return (ISymbol)base.Content; }
    }

    /// <summary>
    /// Gets the symbol definition that this symbol insert represents.
    /// </summary>
    /// <returns>The symbol definition that this symbol insert represents.</returns>
    public new Symbol Template
    {
      get { return (Symbol)base.Template; }
    }

    /// <summary>
    /// Gets or sets the 2D location of this symbol insert.
    /// </summary>
    /// <exception cref="System.InvalidOperationException">
    /// This symbol insert has been deleted.
    /// </exception>
    public PointUV Location
    {
        // The location is the UV parameter of the insert's frame origin projected onto the parent
        // plane, not a stored value.
        get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SymbolInsertHelper.GetLocation(Subject)); }
        // Replaces the whole evaluated frame with a new child frame at the new point, so the
        // location is rebuilt rather than nudged.
        set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => SymbolInsertHelper.SetLocation(Subject, PointUV.Unwrap("value", value))); }
    }

    /// <summary>
    /// Gets or sets the rotation angle, in radians, for this symbol insert.
    /// </summary>
    /// <exception cref="System.InvalidOperationException">
    /// This symbol insert has been deleted.
    /// </exception>
    public double Angle
    {
        // Angle is stored on the subject as Rotation, in radians.
        get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Rotation); }
        set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.Rotation = value; }); }
    }

    /// <summary>
    /// Gets the current scale factor of the symbol insert.
    /// </summary>
    public double Scale
    {
        // Read-only. It returns the raw instance scale even when Size reports the symbol as sized
        // by height.
        get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Scale); }
    }

    /// <summary>
    /// Gets or sets the reversal status of this instance. A value of <c>true</c> represents reversed
    /// orientation. A value of <c>false</c> represents normal orientation.
    /// </summary>
    /// <exception cref="System.InvalidOperationException">
    /// This instance has been deleted.
    /// </exception>
    public bool IsReversed
    {
        // IsReversed maps to the subject's Flipped flag.
        get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Flipped); }
        set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.Flipped = value; }); }
    }
    #endregion methods

    #region nested types

    /// <summary>
    /// Registers this creator for IBlockInstance, so Wrap always produces a SymbolInsert for these
    /// subjects.
    /// </summary>
    [Extension(typeof(IBlockInstance))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new SymbolInsert((IBlockInstance)subject);
      }
    }
    #endregion
  }
}
