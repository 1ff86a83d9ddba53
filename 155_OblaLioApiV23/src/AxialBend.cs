using OblaLio.Api.V23.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.Commands.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// An occurrence of a bent sheet metal face.
    /// </summary>
    public class AxialBend : Bend, IAxialBend
    {
        /// <summary>
        /// Wrappers are built through the Creator below from the subject's extension type, so code
        /// should obtain them via Wrap rather than calling this constructor directly.
        /// </summary>
        internal AxialBend(ISheetMetalJunction subject)
            : base(subject)
        {
        }

        private ISheetMetalJunction Subject
        {
            // Unwrap validates the wrapper and yields the live subject, so every access goes
            // through the same check that public arguments get.
            get { return (ISheetMetalJunction)Unwrap("this", this); }
        }

        internal static new AxialBend Wrap(ISheetMetalJunction subject)
        {
            // The cast holds because Bend.Wrap picks the Creator registered for the subject's
            // type, which for ISheetMetalJunction builds an AxialBend.
            return (AxialBend)Bend.Wrap(subject);
        }

        internal static ICollection<AxialBend> Wrap(ICollection<ISheetMetalJunction> subjects)
        {
            // Passes the single-subject Wrap as a converter, so each element is wrapped the same
            // way; the result is a new array, not a view of the input.
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<AxialBend> Wrap(IList<ISheetMetalJunction> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new ISheetMetalJunction Unwrap(string argName, AxialBend wrapper)
        {
            return (ISheetMetalJunction)Bend.Unwrap(argName, wrapper);
        }

        /// <inheritdoc />
        public new Moniker<AxialBend> Moniker
        {
            get { return Moniker<AxialBend>.GetMoniker(Subject); }
        }

        Moniker<IAxialBend> IAxialBend.Moniker
        {
            get { return Moniker<IAxialBend>.GetMoniker(Subject); }
        }

        AxialBend IAxialBend.Master
        {
            // A master bend is its own master and has no original; occurrences in assemblies
            // answer these differently.
            get { return this; }
        }

        IAxialBend IAxialBend.Original
        {
            get { return null; }
        }

        /// <inheritdoc />
        public new IAxialBend GetOccurrence(IList<Instance> instancePath)
        {
            return (IAxialBend)base.GetOccurrence(instancePath);
        }

        /// <inheritdoc />
        public new IAxialBend GetOccurrence(Instance instance)
        {
            return (IAxialBend)base.GetOccurrence(instance);
        }

        /// <inheritdoc />
        public new IAxialBend GetOccurrence(IDocObject companionOcc)
        {
            return (IAxialBend)base.GetOccurrence(companionOcc);
        }

        /// <inheritdoc />
        public Line Axis
        {
            get
            {
                // Reads may run on any thread; the delegate runs under read access so the geometry
                // is not changed while it is being queried.
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        OblaLio.Geometry.ILine result;
                        // The axis is taken in the bend direction, so its orientation follows the
                        // bend; a junction without usable geometry throws instead of returning
                        // null.
                        if (!GetJunctionGeometry().TryGetAxisInBendDirection(out result))
                            throw new InvalidOperationException("Could not find bend axis.");
                        return Line.Wrap(result);
                    });
            }
        }

        /// <inheritdoc />
        public IList<BendStep> BendSteps
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        IList<OblaLio.SheetMetal.SheetMetalBendStep> bendSteps = Subject.BendSteps;
                        // An empty list from the subject means a single undivided bend, reported
                        // as one step carrying the whole angle and allowance, for example (1, 1,
                        // 1).
                        if (bendSteps.Count > 0)
                        {
                            return bendSteps.Select(step =>
                                new BendStep(step.ShareOfAngle, step.ShareOfAllowance, step.Order)).ToArray();
                        }
                        return
                            new[]
                            {
                                new BendStep(1, 1, 1)
                            };
                    });
            }
            set
            {
                // Writes are forced onto the main thread because the unfold update below changes
                // the model.
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Main,
                    delegate
                    {
                        // The caller's steps are copied into new subject step objects; a null
                        // value throws when Select is called.
                        Subject.BendSteps = value.Select(step =>
                            new OblaLio.SheetMetal.SheetMetalBendStep(step.ShareOfAngle, step.ShareOfAllowance, step.Order)).ToArray();
                        // The flat unfold is refreshed only when this option is on; otherwise the
                        // new steps stay stored until something else recomputes the unfold.
                        if (IncubatorOptions.BendStepsUnfold)
                        {
                            // The dictionary holds just this junction, mapped to null, so only
                            // this bend is unfolded.
                            SheetMetalUnfoldUpdater.ApplyUpdate(Subject, new Dictionary<ISheetMetalBase, double?>() { { Subject, null } }, SheetMetalUnfoldMode.Flat, false);
                        }
                    });
            }
        }

        ICollection<ISheetMetalCorner> IAxialBend.Corners
        {
            // The explicit interface member copies the same corners into an array typed by the
            // interface.
            get { return CollectionHelper.ToArray(Corners); }
        }

        /// <inheritdoc />
        public ICollection<SheetMetalCorner> Corners
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        return SheetMetalCorner.Wrap(Subject.CornerReliefs);
                    });
            }
        }


        /// <inheritdoc />
        public override double BendAllowance
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        double result, radius;
                        // The radius is also produced by this call but is not used here; a failed
                        // computation throws rather than returning a default allowance.
                        if (!SheetMetalBendGeometry.TryComputeBendAllowance(Subject, out result, out radius))
                            throw new InvalidOperationException("Could not compute bend allowance.");
                        return result;
                    });
            }
        }

        /// <inheritdoc />
        public override double? BendAllowanceOverride
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        // Null means there is no override and the computed allowance applies.
                        return Subject.OverrideBendAllowance;
                    });
            }
            set
            {
                // Unlike the bend steps setter, this write is allowed on any thread and runs no
                // unfold update.
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        Subject.OverrideBendAllowance = value;
                    });
            }
        }

        /// <inheritdoc />
        public double Angle
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        BendProperties bendProperties = GetJunction().GetBendProperties();
                        // Missing bend properties are reported as a failure instead of as an angle
                        // of zero.
                        if (bendProperties == null)
                            throw new InvalidOperationException("Could not compute bend angle.");
                        return bendProperties.Angle;
                    });
            }
        }
    }

    /// <summary>
    /// Bend description.
    /// </summary>
    [Serializable]
    public struct BendStep
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shareOfAngle">Share of angle</param>
        /// <param name="shareOfAllowance">Share of allowance</param>
        /// <param name="order">Order</param>
        public BendStep(double shareOfAngle, double shareOfAllowance, int order) : this()
        {
            ShareOfAngle = shareOfAngle;
            ShareOfAllowance = shareOfAllowance;
            Order = order;
        }

        /// <summary>
        /// Share of angle
        /// </summary>
        public double ShareOfAngle { get; set; }

        /// <summary>
        /// Share of allowance
        /// </summary>
        public double ShareOfAllowance { get; set; }

        /// <summary>
        /// Order
        /// </summary>
        public int Order { get; set; }
    }
}
