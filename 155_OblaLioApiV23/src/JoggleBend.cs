using OblaLio.Api.V23.Geometry;
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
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

        private ISheetMetalJoggle Subject
        {
            get { return Unwrap("this", this); }
        }

        internal static new ISheetMetalJoggle Unwrap(string argName, JoggleBend wrapper)
        {
            return (ISheetMetalJoggle)Bend.Unwrap(argName, wrapper);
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
                        // Both axes and angles come from one call; if any of them cannot be found
                        // the whole read fails.
                        if (!SheetMetalJoggle.TryGetJoggleAngles(Subject, out axisA, out angleA, out axisB, out angleB))
                            throw Error.OperationFailed;
                        return new global::OblaLio.Api.V23.JoggleAngles(Line.Wrap(axisA), angleA, Line.Wrap(axisB), angleB);
                    });
            }
        }

        /// <inheritdoc />
        public double? Height
        {
            get
            {
                return RemoteObject.Result<double?>(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        double height;
                        // A height that cannot be computed is returned as null rather than as an
                        // error, unlike the angles and the radius.
                        if (!SheetMetalJoggle.TryGetJoggleHeight(Subject, out height))
                            return null;
                        return height;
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
                        // The joggle reports its own allowance, so no geometry computation or
                        // failure check happens here, unlike AxialBend.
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
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    delegate
                    {
                        Subject.BendAllowanceOverride = value;
                    });
            }
        }

        [Extension(typeof(ISheetMetalJoggle))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Registered for ISheetMetalJoggle, the master type; the occurrence type uses
                // JoggleBendGeneral.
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
        public JoggleAngles(global::OblaLio.Api.V23.Geometry.Line axisA, double angleA, global::OblaLio.Api.V23.Geometry.Line axisB, double angleB) : this()
        {
            AxisA = axisA;
            AngleA = angleA;
            AxisB = axisB;
            AngleB = angleB;
        }

        /// <summary>
        /// Axis A
        /// </summary>
        public global::OblaLio.Api.V23.Geometry.Line AxisA { get; private set; }

        /// <summary>
        /// Axis B
        /// </summary>
        public global::OblaLio.Api.V23.Geometry.Line AxisB { get; private set; }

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
