/*
 * Presents a sheet metal joggle as a public JoggleBend that reports its angles, height, inner
 * radius and bend allowance. Reads go through static SheetMetalJoggle helpers or the subject
 * itself, inside RemoteObject read delegates. Setting the inner radius runs a
 * ModifySheetMetalJoggleCommand on the main thread, and TryConvertToCylindrical explodes the
 * joggle into two junctions wrapped as cylindrical bends. Wrap and Unwrap cast what Bend.Wrap and
 * Bend.Unwrap return, and the object is its own master. JoggleAngles carries the two axes and two
 * angles as one value.
 */
using OblaLio.Api.V19.Geometry;
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// An occurrence of a jogged sheet metal face.
    /// </summary>
    public class JoggleBend : Bend, IJoggleBend
    {
        internal JoggleBend(ISheetMetalJoggle subject)
            : base(subject)
        {

        }

        /// <summary>
        /// Uses the typed Unwrap below, so no further cast is needed here.
        /// </summary>
        private ISheetMetalJoggle Subject
        {
            get { return Unwrap("this", this); }
        }
        /// <summary>
        /// Hides Bend.Wrap; the cast throws if the base does not produce a JoggleBend for this
        /// joggle.
        /// </summary>
        internal static new JoggleBend Wrap(ISheetMetalJoggle subject)
        {
            return (JoggleBend)Bend.Wrap(subject);
        }

        internal static ICollection<JoggleBend> Wrap(ICollection<ISheetMetalJoggle> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<JoggleBend> Wrap(IList<ISheetMetalJoggle> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <summary>
        /// Hides Bend.Unwrap and narrows its result to ISheetMetalJoggle by casting.
        /// </summary>
        internal static new ISheetMetalJoggle Unwrap(string argName, JoggleBend wrapper)
        {
            return (ISheetMetalJoggle)Bend.Unwrap(argName, wrapper);
        }

        internal static ICollection<ISheetMetalJoggle> Unwrap(string argName, ICollection<JoggleBend> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<ISheetMetalJoggle> Unwrap(string argName, IList<JoggleBend> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <inheritdoc />
        public new Moniker<JoggleBend> Moniker
        {
            get { return Moniker<JoggleBend>.GetMoniker(Subject); }
        }

        Moniker<IJoggleBend> IJoggleBend.Moniker
        {
            get { return Moniker<IJoggleBend>.GetMoniker(Subject); }
        }

        /// <summary>
        /// This wrapper acts as its own master, and the matching Original returns null.
        /// </summary>
        JoggleBend IJoggleBend.Master
        {
            get { return this; }
        }

        IJoggleBend IJoggleBend.Original
        {
            get { return null; }
        }

        /// <inheritdoc />
        public new IJoggleBend GetOccurrence(IList<Instance> instancePath)
        {
            return (IJoggleBend)base.GetOccurrence(instancePath);
        }

        /// <inheritdoc />
        public new IJoggleBend GetOccurrence(Instance instance)
        {
            return (IJoggleBend)base.GetOccurrence(instance);
        }

        /// <inheritdoc />
        public new IJoggleBend GetOccurrence(IDocObject companionOcc)
        {
            return (IJoggleBend)base.GetOccurrence(companionOcc);
        }

        /// <inheritdoc />
        public bool TryConvertToCylindrical(out CylindricalBend bendA, out CylindricalBend bendB)
        {
            // Local copies are needed because an anonymous method cannot use the out parameters
            // directly; they are copied out only after the delegate reports success.
            CylindricalBend resultA = null;
            CylindricalBend resultB = null;
            // The read runs on the main thread and yields true only when the joggle has been split
            // into two junctions.
            if (RemoteObject.Result(
                RemoteObject.Access.Read,
                RemoteObject.UseThread.Main,
                delegate
                {
                    ISheetMetalJunction junctionA;
                    ISheetMetalJunction junctionB;
                    if (!ExplodeSheetMetalJogglesCommand.TryExplodeJoggle(Subject, out junctionA, out junctionB))
                        return false;
                    resultA = CylindricalBend.Wrap(junctionA);
                    resultB = CylindricalBend.Wrap(junctionB);
                    return true;
                }))
            {
                bendA = resultA;
                bendB = resultB;
                return true;
            }
            // On failure, TryGetHelper.Failed assigns both out parameters and supplies the return
            // value.
            return TryGetHelper.Failed(out bendA, out bendB);
        }

        /// <inheritdoc />
        public JoggleAngles Angles
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        OblaLio.Geometry.ILine axisA;
                        double angleA;
                        OblaLio.Geometry.ILine axisB;
                        double angleB;
                        // Both axes and both angles come from one call, and a failure throws
                        // Error.OperationFailed.
                        if (!SheetMetalJoggle.TryGetJoggleAngles(Subject, out axisA, out angleA, out axisB, out angleB))
                            throw Error.OperationFailed;
                        // The struct is fully qualified from global so that it refers to this
                        // namespace's JoggleAngles; both internal lines are wrapped.
                        return new global::OblaLio.Api.V19.JoggleAngles(Line.Wrap(axisA), angleA, Line.Wrap(axisB), angleB);
                    });
            }
        }

        /// <inheritdoc />
        public double? Height
        {
            get
            {
                // The explicit double? type argument lets the delegate return both null and a
                // plain double.
                return RemoteObject.Result<double?>(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        double height;
                        // A height that cannot be found gives null rather than an exception,
                        // unlike Angles and InnerRadius.
                        if (!SheetMetalJoggle.TryGetJoggleHeight(Subject, out height))
                            return null;
                        return height;
                    });
            }
        }

        /// <inheritdoc />
        public double InnerRadius
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        double retval;
                        // A radius that cannot be read throws Error.OperationFailed.
                        if (!SheetMetalJoggle.TryGetJoggleRadius(Subject, out retval))
                            throw Error.OperationFailed;
                        return retval;
                    });
            }
            // The new radius is applied by running a joggle modify command on this single joggle
            // in the active window, on the main thread; the last two command arguments are passed
            // as null.
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Main,
                    delegate
                    {
                        ExecuteCommand(new ModifySheetMetalJoggleCommand(
                            InteractionWindow.ActiveWindow,
                            CollectionHelper.Collection(Subject),
                            value,
                            null,
                            null));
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
                        // The allowance is read straight from the joggle, where AxialBend computes
                        // it through SheetMetalBendGeometry.
                        return Subject.BendAllowance;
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
                        return Subject.BendAllowanceOverride;
                    });
            }
            set
            {
                // Like the AxialBend override setter, this write may run on any thread.
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        Subject.BendAllowanceOverride = value;
                    });
            }
        }

        /// <summary>
        /// Builds a JoggleBend from an evaluation; the cast throws if the subject is not an
        /// ISheetMetalJoggle.
        /// </summary>
        [Extension(typeof(ISheetMetalJoggle))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new JoggleBend((ISheetMetalJoggle)subject);
            }
        }
    }

    /// <summary>
    /// Encapsulates the axes and the angles of the joggle (joggled sheet metal face)
    /// </summary>
    [Serializable]
    public struct JoggleAngles
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="axisA">Axis A</param>
        /// <param name="angleA">Angle A</param>
        /// <param name="axisB">Axis B</param>
        /// <param name="angleB">Angle B</param>
        public JoggleAngles(global::OblaLio.Api.V19.Geometry.Line axisA, double angleA, global::OblaLio.Api.V19.Geometry.Line axisB, double angleB) : this()
        {
            // All four properties have private setters, so outside code cannot change a value
            // after construction.
            AxisA = axisA;
            AngleA = angleA;
            AxisB = axisB;
            AngleB = angleB;
        }

        /// <summary>
        /// Axis A
        /// </summary>
        public global::OblaLio.Api.V19.Geometry.Line AxisA { get; private set; }

        /// <summary>
        /// Axis B
        /// </summary>
        public global::OblaLio.Api.V19.Geometry.Line AxisB { get; private set; }

        /// <summary>
        /// Angle A
        /// </summary>
        public double AngleA { get; private set; }

        /// <summary>
        /// Angle B
        /// </summary>
        public double AngleB { get; private set; }
    }
}
