using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Scripting wrapper around a sheet-metal hem definition; it exposes its shape and bend
  /// allowance.
  /// </summary>
  public class HemBend : Bend, IHemBend
  {
    #region Custom
    internal HemBend(ISheetMetalHem subject) : base(subject) { }
    #endregion
    #region Properties
    #region Subject
    private ISheetMetalHem Subject
    { get { return Unwrap("this", this); } }

    #endregion
    #region Wrap
    #endregion
    #region Unwrap
    internal static new ISheetMetalHem Unwrap(string argName, HemBend wrapper)
    {
      return (ISheetMetalHem)Bend.Unwrap(argName, wrapper);
    }
    #endregion
    #region Moniker
    public new OblaLio.Api.V23.Moniker<HemBend> Moniker
    { get { return OblaLio.Api.V23.Moniker<HemBend>.GetMoniker(this.Subject); } }

    OblaLio.Api.V23.Moniker<IHemBend> IHemBend.Moniker
    { get { return OblaLio.Api.V23.Moniker<IHemBend>.GetMoniker(this.Subject); } }
    #endregion
    #region Master
    /// <summary>Gets the hem bend which represents the central definition of this hem.</summary>
    /// <value>The <see cref="HemBend"/>.</value>
    /// <seealso cref="OblaLio.Api.V23.IDocObject.Original" />
    HemBend IHemBend.Master { get { return this ; } }
    #endregion

    #region Original
    /// <summary>
    /// A hem definition is its own master, so it has no original occurrence and this is always
    /// null.
    /// </summary>
    IHemBend IHemBend.Original { get { return null ; } }
    #endregion
    #region IHemBend methods
    public new IHemBend GetOccurrence(IList<Instance> instancePath)
    {
      return (IHemBend)base.GetOccurrence(instancePath);
    }

    public new IHemBend GetOccurrence(Instance instance)
    {
      return (IHemBend)base.GetOccurrence(instance);
    }

    public new IHemBend GetOccurrence(IDocObject companionOcc)
    {
      return (IHemBend)base.GetOccurrence(companionOcc);
    }
    #endregion
    /// <summary>
    /// The getter needs every parameter of the shape; if one is missing or not numeric, it throws
    /// rather than returning partial sizes.
    /// </summary>
    public HemStyle Style
    {
      get
      {
        return RemoteObject.Result<HemStyle>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
        {
          ISheetMetalHem iHem = Subject;
          double value;
          switch (iHem.Type)
          {
            default:
              throw Error.OperationFailed;

            case SheetMetalHemType.Closed:
              if (!TryGetParameter(iHem, SheetMetalHemParameterType.Length, out value))
              {
                throw Error.OperationFailed;
              }

              return new ClosedHem(value);

            case SheetMetalHemType.Open:
              if (!TryGetParameter(iHem, SheetMetalHemParameterType.Length, out value))
              {
                throw Error.OperationFailed;
              }

              double gap;
              if (!TryGetParameter(iHem, SheetMetalHemParameterType.Gap, out gap))
              {
                throw Error.OperationFailed;
              }

              return new OpenHem(value, gap);

            case SheetMetalHemType.Teardrop:
              if (!TryGetParameter(iHem, SheetMetalHemParameterType.Length, out value))
              {
                throw Error.OperationFailed;
              }

              double height;
              if (!TryGetParameter(iHem, SheetMetalHemParameterType.Height, out height))
              {
                throw Error.OperationFailed;
              }

              return new TeardropHem(value, height);

            case SheetMetalHemType.Rolled:
              double diameter;
              if (!TryGetParameter(iHem, SheetMetalHemParameterType.Diameter, out diameter))
              {
                throw Error.OperationFailed;
              }

              // The stored Diameter is converted to an inner radius; for example, a diameter of 4
              // gives a RolledHem with an InnerRadius of 2, the inverse of the doubling done in
              // GetTypeAndParameters.
              return new RolledHem(diameter/2.0);
          }
        });
      }
      set
      {
        Argument.ObjectIsNotNull("value", value);

        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
        {
          IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters;
          // Sizes are checked against the parent sheet's thickness before the hem is modified, so
          // an out-of-range style leaves the hem unchanged.
          SheetMetalHemType type = GetTypeAndParameters(value, "value", Parent.SheetMetal.Thickness, out parameters);
          ModifySheetMetalHemCommand.ModifyHem(Subject, type, parameters);
        });
      }
    }
    #endregion
    #region GetTypeAndParameters
    /// <summary>
    /// Checks the style against the thickness and fills only the parameters its hem type uses; it
    /// throws ArgumentOutOfRangeException under argName when a size is too small.
    /// </summary>
    internal static SheetMetalHemType GetTypeAndParameters(HemStyle style, string argName, double thickness, out IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters)
    {
      parameters = new LittleDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue>();

      // The minimum margin is ten times the length accuracy; every lower bound adds it so that
      // sizes at the limit are rejected.
      double KMin = Accuracy.LengthAccuracy * 10.0;

      ClosedHem closed = style as ClosedHem;
      if (closed != null)
      {
        // Worked example with thickness 1 and KMin k: the length must be at least 1 + 2k, because
        // KMin is added twice.
        double minLength = KMin + thickness;
        if (closed.Length < minLength + KMin)
        {
          throw new ArgumentOutOfRangeException(argName, "Length is too small.");
        }

        parameters[SheetMetalHemParameterType.Length] = new SheetMetalObjectLengthParameterValue(closed.Length);

        return SheetMetalHemType.Closed;
      }

      OpenHem open = style as OpenHem;
      if (open != null)
      {
        // The gap must be checked first because it feeds the length bound; for example, with gap 2
        // and thickness 1, the length must be at least 2 + KMin.
        if (open.Gap < KMin)
        {
          throw new ArgumentOutOfRangeException(argName, "Gap is too small.");
        }

        double minLength = open.Gap/2.0 + thickness;
        if (open.Length < minLength + KMin)
        {
          throw new ArgumentOutOfRangeException(argName, "Length is too small.");
        }

        parameters[SheetMetalHemParameterType.Length] = new SheetMetalObjectLengthParameterValue(open.Length);
        parameters[SheetMetalHemParameterType.Gap] = new SheetMetalObjectLengthParameterValue(open.Gap);

        return SheetMetalHemType.Open;
      }

      TeardropHem teardrop = style as TeardropHem;
      if (teardrop != null)
      {
        // The height must exceed twice the thickness, and the length must then exceed the height,
        // so both margins add up.
        if (teardrop.Height < (2.0 * thickness + KMin))
        {
          throw new ArgumentOutOfRangeException(argName, "Height is too small.");
        }

        if (teardrop.Length < (teardrop.Height + KMin))
        {
          throw new ArgumentOutOfRangeException(argName, "Length is too small.");
        }

        parameters[SheetMetalHemParameterType.Length] = new SheetMetalObjectLengthParameterValue(teardrop.Length);
        parameters[SheetMetalHemParameterType.Height] = new SheetMetalObjectLengthParameterValue(teardrop.Height);

        return SheetMetalHemType.Teardrop;
      }

      RolledHem rolled = style as RolledHem;
      if (rolled != null)
      {
        if (rolled.InnerRadius < KMin)
        {
          throw new ArgumentOutOfRangeException(argName, "InnerRadius is too small.");
        }

        // The inner radius is doubled and stored as the diameter parameter, which the getter
        // halves again.
        parameters[SheetMetalHemParameterType.Diameter] = new SheetMetalObjectLengthParameterValue(2.0 * rolled.InnerRadius);

        return SheetMetalHemType.Rolled;
      }

      throw Error.OperationFailed;
    }

    /// <summary>
    /// Returns false when the parameter is missing or not numeric, and never throws for either
    /// case.
    /// </summary>
    private static bool TryGetParameter(ISheetMetalHem subject, SheetMetalHemParameterType type, out double value)
    {
      ISheetMetalObjectParameterValue parameterValue;
      if (!subject.TryGetParameter(type, out parameterValue))
      {
        return TryGetHelper.Failed(out value);
      }

      ISheetMetalObjectNumericParameterValue numericParameterValue = parameterValue as ISheetMetalObjectNumericParameterValue;
      if (numericParameterValue == null)
      {
        return TryGetHelper.Failed(out value);
      }

      value = numericParameterValue.Value;

      return true;
    }
    #endregion

    public override double BendAllowance
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
        {
          return Subject.BendAllowance;
        });
      }
    }

    public override double? BendAllowanceOverride
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
        {
          return Subject.BendAllowanceOverride;
        });
      }
      set
      {
        // Unlike Style, this write is not limited to the main thread.
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
        {
          Subject.BendAllowanceOverride = value;
        });
      }
    }

    #region Wrapper
    /// <summary>
    /// Registers this factory for hem definitions so that Bend.Wrap gives back a HemBend.
    /// </summary>
    [Extension(typeof(ISheetMetalHem))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      ///<inheritdoc/>
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new HemBend((ISheetMetalHem)subject);
      }
    }
    #endregion
  }
}
