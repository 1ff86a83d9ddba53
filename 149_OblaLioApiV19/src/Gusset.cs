/*
 * Presents a sheet-metal gusset as a public API object and exposes two views of it: the pair of
 * bends it spans (Site) and its shape (Style). Reads run through RemoteObject.Result on any
 * thread. Style writes run on the main thread as a ModifySheetMetalGussetCommand built from the
 * style by CreateGussetInfo. The static Wrap and Unwrap overloads convert between internal
 * subjects and wrappers, singly or element by element, and delegate to SheetMetalFeature. The
 * nested Creator carries an Extension attribute for ISheetMetalGusset and builds a Gusset from
 * such a subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Commands.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
  public class Gusset : SheetMetalFeature, IGusset
  {
    #region Custom
    internal Gusset(ISheetMetalGusset subject) : base(subject) { }
    #endregion
    #region Properties
    #region Subject
    /// <summary>
    /// Recovers the typed subject through the static Unwrap, passing "this" as the argument name so
    /// that a failure is reported against the instance itself.
    /// </summary>
    private ISheetMetalGusset Subject
    { get { return Unwrap("this", this); } }
    #endregion
    #region Wrap
    internal static Gusset Wrap(ISheetMetalGusset subject)
    {
      // The cast depends on the base Wrap returning a Gusset for a gusset subject; any other
      // wrapper type makes it throw InvalidCastException.
      return (Gusset)SheetMetalFeature.Wrap(subject);
    }

    internal static ICollection<Gusset> Wrap(ICollection<ISheetMetalGusset> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static IList<Gusset> Wrap(IList<ISheetMetalGusset> subjects)
    {
      // The cast selects the ICollection overload of ToArray; the array it returns also implements
      // IList, which satisfies the declared return type.
      return ((ICollection<ISheetMetalGusset>)subjects).ToArray(Wrap);
    }
    #endregion
    #region Unwrap
    /// <summary>
    /// Hides the base Unwrap so that callers receive the gusset interface instead of the general
    /// feature type; argName is passed through for error reporting.
    /// </summary>
    internal static new ISheetMetalGusset Unwrap(string argName, Gusset wrapper)
    {
      return (ISheetMetalGusset)SheetMetalFeature.Unwrap(argName, wrapper);
    }

    internal static ICollection<ISheetMetalGusset> Unwrap(string argName, ICollection<Gusset> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<ISheetMetalGusset> Unwrap(string argName, IList<Gusset> wrappers)
    {
      return ((ICollection<Gusset>)wrappers).ToArray(wrapper => Unwrap(argName, wrapper));
    }
    #endregion
    #region Moniker
    /// <summary>
    /// The moniker is derived from the unwrapped subject, not from the wrapper instance.
    /// </summary>
    public new OblaLio.Api.V19.Moniker<Gusset> Moniker
    { get { return OblaLio.Api.V19.Moniker<Gusset>.GetMoniker(this.Subject); } }

    OblaLio.Api.V19.Moniker<IGusset> IGusset.Moniker
    { get { return OblaLio.Api.V19.Moniker<IGusset>.GetMoniker(this.Subject); } }
    #endregion
    #region Master
    /// <summary>Gets the gusset which represents the central definition of this gusset.</summary>
    /// <value>The <see cref="Gusset"/>.</value>
    /// <seealso cref="OblaLio.Api.V19.IDocObject.Original" />
    Gusset IGusset.Master { get { return this ; } }
    #endregion

    #region Original
    /// <summary>
    /// Returning null here, while Master returns this, marks this wrapper as the definition itself
    /// rather than an occurrence of one.
    /// </summary>
    IGusset IGusset.Original { get { return null ; } }
    #endregion
    #region IGusset methods
    /// <summary>
    /// Each GetOccurrence overload only re-types the base result, so a base result that is not an
    /// IGusset throws InvalidCastException.
    /// </summary>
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
    public GussetSite Site
    {
      get
      {
        return RemoteObject.Result<GussetSite>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
        {
          IFrame frame;
          IList<ISheetMetalJunction> junctions;
          // The helper supplies the junctions the gusset sits between; if it reports failure, the
          // read fails instead of returning a partial site.
          if (!ModifySheetMetalGussetCommand.GetGussetInformation(Subject, out frame, out junctions))
          {
            throw Error.OperationFailed;
          }

          ISheetMetalJunction junctionA;
          ISheetMetalJunction junctionB;
          // A site needs exactly two named junctions; when TryGetMembers cannot supply both, the
          // read fails.
          if (!CollectionHelper.TryGetMembers(junctions, out junctionA, out junctionB))
          {
            throw Error.OperationFailed;
          }

          // BendA and BendB follow the order in which TryGetMembers returned the two junctions.
          return new GussetSite() { BendA = AxialBend.Wrap(junctionA), BendB = AxialBend.Wrap(junctionB) };
        });
      }
    }

    public GussetStyle Style
    {
      get
      {
        return RemoteObject.Result<GussetStyle>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
        {
          // All four nullable values are read up front. Width and depth are required for both
          // regular types, while a missing angle or radius leaves the constructor defaults of π/4
          // and 0.
          ISheetMetalGusset iGusset = Subject;
          double? width = iGusset.Width;
          double? depth = iGusset.Depth;
          double? angle = iGusset.Angle;
          double? radius = iGusset.RoundRadius;

          switch (iGusset.Type)
          {
            // Any type value not listed below fails, so a new enum member must be added here
            // before it can be read.
            default:
              throw Error.OperationFailed;

            case SheetMetalGussetType.Flat:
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
              // An unknown gusset type carries no dimensions, so none of the values read above are
              // used.
              return new UnknownGusset();
          }
        });
      }
      set
      {
        // The null check runs before the remote call, so the exception is raised on the caller's
        // thread.
        Argument.ObjectIsNotNull("value", value);

        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
        {
          // The change is applied as a command on the active window that targets a one-element
          // collection holding only this gusset.
          ExecuteCommand(new ModifySheetMetalGussetCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection<IEvaluation>(Subject), CreateGussetInfo(value)));
        });
      }
    }
    #endregion
    #region CreateGussetInfo
    /// <summary>
    /// Maps a style back to the command's info record, testing the types in order: flat, then
    /// round, then unknown. Any other GussetStyle subclass fails. Flat passes Width in the second
    /// slot, while round leaves that slot null and passes half the width in the third.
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
        // Example: a RoundGusset with Width 20 is sent as 10 in the third slot, with Angle, Depth
        // and RoundRadius passed unchanged.
        return new SheetMetalGussetInfo(SheetMetalGussetType.Round, null, round.Width/2.0, round.Angle, round.Depth, round.RoundRadius);
      }

      if (style is UnknownGusset)
      {
        return new SheetMetalGussetInfo(SheetMetalGussetType.Unknown, null, null, null, null, null);
      }

      throw Error.OperationFailed;
    }
    #endregion

    #region Wrapper
    /// <summary>
    /// CreateWrapper casts the subject without a check, so it throws InvalidCastException if given
    /// anything other than an ISheetMetalGusset.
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
