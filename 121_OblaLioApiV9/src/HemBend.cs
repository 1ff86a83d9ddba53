using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A sheet-metal hem in a part: its shape (<see cref="HemStyle"/>) and its bend allowance.
    /// </summary>
    public class HemBend : Bend, IHemBend
    {
        internal HemBend(ISheetMetalHem subject) : base(subject) { }

        ISheetMetalHem Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static HemBend Wrap(ISheetMetalHem subject)
        {
            return (HemBend)Bend.Wrap(subject);
        }

        internal static ICollection<HemBend> Wrap(ICollection<ISheetMetalHem> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<HemBend> Wrap(IList<ISheetMetalHem> subjects)
        {
            return CollectionHelper.ToArray((ICollection<ISheetMetalHem>)subjects, Wrap);
        }

        internal static ISheetMetalHem Unwrap(string argName, HemBend wrapper)
        {
            return (ISheetMetalHem)Bend.Unwrap(argName, wrapper);
        }

        internal static ICollection<ISheetMetalHem> Unwrap(string argName, ICollection<HemBend> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(HemBend wrapper) { return Unwrap(argName, wrapper); });
        }

        internal static IList<ISheetMetalHem> Unwrap(string argName, IList<HemBend> wrappers)
        {
            return CollectionHelper.ToArray((ICollection<HemBend>)wrappers, delegate(HemBend wrapper) { return Unwrap(argName, wrapper); });
        }

        #endregion

        #region IHemBend Members

        public new Moniker<HemBend> Moniker { get { return Moniker<HemBend>.GetMoniker(Subject); } }

        Moniker<IHemBend> IHemBend.Moniker { get { return Moniker<IHemBend>.GetMoniker(Subject); } }

        /// <summary>
        /// A hem definition is its own master.
        /// </summary>
        HemBend IHemBend.Master { get { return this; } }

        /// <summary>
        /// A hem definition is no occurrence, so it has no original.
        /// </summary>
        IHemBend IHemBend.Original { get { return null; } }

        public new IHemBend GetOccurrence(IList<Instance> instancePath) { return (IHemBend)base.GetOccurrence(instancePath); }

        public new IHemBend GetOccurrence(Instance instance) { return (IHemBend)base.GetOccurrence(instance); }

        public new IHemBend GetOccurrence(IDocObject companionOcc) { return (IHemBend)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The shape of the hem. The getter needs every parameter its hem type uses and throws
        /// when one is missing or not numeric; the setter checks the sizes against the sheet
        /// thickness before the hem is changed.
        /// </summary>
        public HemStyle Style
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    ISheetMetalHem hem = Subject;
                    double length;
                    switch (hem.Type)
                    {
                        case SheetMetalHemType.Closed:
                            if (!TryGetParameter(hem, SheetMetalHemParameterType.Length, out length))
                                throw Error.OperationFailed;
                            return (HemStyle)new ClosedHem(length);

                        case SheetMetalHemType.Open:
                            double gap;
                            if (!TryGetParameter(hem, SheetMetalHemParameterType.Length, out length)
                                || !TryGetParameter(hem, SheetMetalHemParameterType.Gap, out gap))
                                throw Error.OperationFailed;
                            return new OpenHem(length, gap);

                        case SheetMetalHemType.Teardrop:
                            double height;
                            if (!TryGetParameter(hem, SheetMetalHemParameterType.Length, out length)
                                || !TryGetParameter(hem, SheetMetalHemParameterType.Height, out height))
                                throw Error.OperationFailed;
                            return new TeardropHem(length, height);

                        case SheetMetalHemType.Rolled:
                            double diameter;
                            if (!TryGetParameter(hem, SheetMetalHemParameterType.Diameter, out diameter))
                                throw Error.OperationFailed;
                            return new RolledHem(diameter / 2.0);

                        default:
                            throw Error.OperationFailed;
                    }
                });
            }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
                {
                    IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters;
                    SheetMetalHemType type = GetTypeAndParameters(value, "value", Parent.SheetMetal.Thickness, out parameters);
                    ModifySheetMetalHemCommand.ModifyHem(Subject, type, parameters);
                });
            }
        }

        #endregion

        /// <summary>
        /// Checks the style against the sheet thickness and fills only the parameters its hem type
        /// uses; throws ArgumentOutOfRangeException under argName when a size is too small. The
        /// margin is ten times the length accuracy.
        /// </summary>
        internal static SheetMetalHemType GetTypeAndParameters(HemStyle style, string argName, double thickness, out IDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue> parameters)
        {
            parameters = new LittleDictionary<SheetMetalHemParameterType, ISheetMetalObjectNumericParameterValue>();
            double kMin = Accuracy.LengthAccuracy * 10.0;

            ClosedHem closed = style as ClosedHem;
            if (closed != null)
            {
                if (closed.Length < thickness + kMin + kMin)
                    throw new ArgumentOutOfRangeException(argName, "Length is too small.");
                parameters[SheetMetalHemParameterType.Length] = new SheetMetalObjectLengthParameterValue(closed.Length);
                return SheetMetalHemType.Closed;
            }

            OpenHem open = style as OpenHem;
            if (open != null)
            {
                if (open.Gap < kMin)
                    throw new ArgumentOutOfRangeException(argName, "Gap is too small.");
                if (open.Length < open.Gap / 2.0 + thickness + kMin)
                    throw new ArgumentOutOfRangeException(argName, "Length is too small.");
                parameters[SheetMetalHemParameterType.Length] = new SheetMetalObjectLengthParameterValue(open.Length);
                parameters[SheetMetalHemParameterType.Gap] = new SheetMetalObjectLengthParameterValue(open.Gap);
                return SheetMetalHemType.Open;
            }

            TeardropHem teardrop = style as TeardropHem;
            if (teardrop != null)
            {
                if (teardrop.Height < 2.0 * thickness + kMin)
                    throw new ArgumentOutOfRangeException(argName, "Height is too small.");
                if (teardrop.Length < teardrop.Height + kMin)
                    throw new ArgumentOutOfRangeException(argName, "Length is too small.");
                parameters[SheetMetalHemParameterType.Length] = new SheetMetalObjectLengthParameterValue(teardrop.Length);
                parameters[SheetMetalHemParameterType.Height] = new SheetMetalObjectLengthParameterValue(teardrop.Height);
                return SheetMetalHemType.Teardrop;
            }

            RolledHem rolled = style as RolledHem;
            if (rolled != null)
            {
                if (rolled.InnerRadius < kMin)
                    throw new ArgumentOutOfRangeException(argName, "InnerRadius is too small.");
                parameters[SheetMetalHemParameterType.Diameter] = new SheetMetalObjectLengthParameterValue(2.0 * rolled.InnerRadius);
                return SheetMetalHemType.Rolled;
            }

            throw Error.OperationFailed;
        }

        /// <summary>
        /// False when the parameter is missing or not numeric.
        /// </summary>
        static bool TryGetParameter(ISheetMetalHem subject, SheetMetalHemParameterType type, out double value)
        {
            ISheetMetalObjectParameterValue parameterValue;
            if (!subject.TryGetParameter(type, out parameterValue))
                return TryGetHelper.Failed(out value);
            ISheetMetalObjectNumericParameterValue numeric = parameterValue as ISheetMetalObjectNumericParameterValue;
            if (numeric == null)
                return TryGetHelper.Failed(out value);
            value = numeric.Value;
            return true;
        }

        public override double BendAllowance
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.BendAllowance; }); }
        }

        public override double? BendAllowanceOverride
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.BendAllowanceOverride; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.BendAllowanceOverride = value; }); }
        }

        /// <summary>
        /// Builds the hem wrapper; SheetMetalFeature's creator hands hems to it.
        /// </summary>
        [Extension(typeof(ISheetMetalHem))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new HemBend((ISheetMetalHem)subject);
            }
        }
    }
}
