using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Commands.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Scripting wrapper around a sheet-metal gusset; reads go through RemoteObject on any thread,
  /// while style changes run as a command on the main thread.
  /// </summary>
  public class Gusset : SheetMetalFeature, IGusset
  {
    #region Custom
    internal Gusset(ISheetMetalGusset subject) : base(subject) { }
    #endregion
    #region Properties
    #region Subject
    /// <summary>
    /// Resolves the wrapped gusset each time it is read, so every access goes through the same
    /// unwrap checks as an outside argument.
    /// </summary>
    private ISheetMetalGusset Subject
    { get { return Unwrap("this", this); } }

    #endregion
    #region Wrap
    #endregion
    #region Unwrap
    internal static new ISheetMetalGusset Unwrap(string argName, Gusset wrapper)
    {
      return (ISheetMetalGusset)SheetMetalFeature.Unwrap(argName, wrapper);
    }
    #endregion
    #region Moniker
    public new OblaLio.Api.V23.Moniker<Gusset> Moniker
    { get { return OblaLio.Api.V23.Moniker<Gusset>.GetMoniker(this.Subject); } }

    OblaLio.Api.V23.Moniker<IGusset> IGusset.Moniker
    { get { return OblaLio.Api.V23.Moniker<IGusset>.GetMoniker(this.Subject); } }
    #endregion
    #region Master
    /// <summary>Gets the gusset which represents the central definition of this gusset.</summary>
    /// <value>The <see cref="Gusset"/>.</value>
    /// <seealso cref="OblaLio.Api.V23.IDocObject.Original" />
    Gusset IGusset.Master { get { return this ; } }
    #endregion

    #region Original
    /// <summary>
    /// A gusset wrapper is its own master, so it has no original occurrence and this is always
    /// null.
    /// </summary>
    IGusset IGusset.Original { get { return null ; } }
    #endregion
    #region IGusset methods
    public new IGusset GetOccurrence(IList<Instance> instancePath)
    {
      return (IGusset)base.GetOccurrence(instancePath);
    }

    public new IGusset GetOccurrence(Instance instance)
    {
      return (IGusset)base.GetOccurrence(instance);
    }

    public new IGusset GetOccurrence(IDocObject companionOcc)
    {
      return (IGusset)base.GetOccurrence(companionOcc);
    }

    #endregion

    /// <summary>
    /// Reading maps the stored gusset type to a style object, and writing runs a modify command
    /// with the new shape.
    /// </summary>
    public GussetStyle Style
    {
      get
      {
        return RemoteObject.Result<GussetStyle>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
        {
          ISheetMetalGusset iGusset = Subject;
          double? width = iGusset.Width;
          double? depth = iGusset.Depth;
          double? angle = iGusset.Angle;
          double? radius = iGusset.RoundRadius;

          // Any type other than Flat, Round or Unknown throws instead of returning a partial
          // style.
          switch (iGusset.Type)
          {
            default:
              throw Error.OperationFailed;

            case SheetMetalGussetType.Flat:
              // Width and depth feed the constructor, so both must be present; angle and radius
              // are optional and otherwise keep the RegularGusset defaults of PI/4 and 0.
              if (!width.HasValue || !depth.HasValue)
              {
                throw Error.OperationFailed;
              }

              FlatGusset flat = new FlatGusset(width.Value, depth.Value);
              if (angle.HasValue)
              {
                flat.Angle = angle.Value;
              }

              if (radius.HasValue)
              {
                flat.RoundRadius = radius.Value;
              }

              return flat;

            case SheetMetalGussetType.Round:
              if (!width.HasValue || !depth.HasValue)
              {
                throw Error.OperationFailed;
              }

              RoundGusset round = new RoundGusset(width.Value, depth.Value);
              if (angle.HasValue)
              {
                round.Angle = angle.Value;
              }

              if (radius.HasValue)
              {
                round.RoundRadius = radius.Value;
              }

              return round;

            case SheetMetalGussetType.Unknown:
              return new UnknownGusset();
          }
        });
      }
      // A null style is rejected here, before any work is sent to the main thread.
      set
      {
        Argument.ObjectIsNotNull("value", value);

        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
        {
          // Goes through a command on the active window so the change is applied the same way as
          // an interactive edit.
          ExecuteCommand(new ModifySheetMetalGussetCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection<IEvaluation>(Subject), CreateGussetInfo(value)));
        });
      }
    }
    #endregion
    #region CreateGussetInfo
    /// <summary>
    /// Flat styles pass their Width in the width slot, while Round styles pass half their Width in
    /// the next slot and leave width null; for example, a round Width of 10 is sent as 5.
    /// </summary>
    private static SheetMetalGussetInfo CreateGussetInfo(GussetStyle style)
    {
      FlatGusset flat = style as FlatGusset;
      if (flat != null)
      {
        return new SheetMetalGussetInfo(SheetMetalGussetType.Flat, flat.Width, null, flat.Angle, flat.Depth, flat.RoundRadius);
      }

      RoundGusset round = style as RoundGusset;
      if (round != null)
      {
        // This halving is not undone when Style is read, since the getter builds the round style
        // straight from iGusset.Width.
        return new SheetMetalGussetInfo(SheetMetalGussetType.Round, null, round.Width/2.0, round.Angle, round.Depth, round.RoundRadius);
      }

      if (style is UnknownGusset)
      {
        return new SheetMetalGussetInfo(SheetMetalGussetType.Unknown, null, null, null, null, null);
      }

      // A GussetStyle subclass not listed above cannot be turned into gusset info.
      throw Error.OperationFailed;
    }
    #endregion

    #region Wrapper
    /// <summary>
    /// Registers this factory for ISheetMetalGusset so that SheetMetalFeature.Wrap gives back a
    /// Gusset.
    /// </summary>
    [Extension(typeof(ISheetMetalGusset))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      ///<inheritdoc/>
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new Gusset((ISheetMetalGusset)subject);
      }
    }
    #endregion
  }
}
