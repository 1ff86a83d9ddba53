using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A sheet-metal gusset: a stiffening rib pressed across a bend.
    /// </summary>
    public class Gusset : SheetMetalFeature, IGusset
    {
        internal Gusset(ISheetMetalGusset subject) : base(subject) { }

        ISheetMetalGusset Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static Gusset Wrap(ISheetMetalGusset subject)
        {
            // The cast holds while the ISheetMetalGusset creator below returns a Gusset.
            return (Gusset)SheetMetalFeature.Wrap(subject);
        }

        internal static ICollection<Gusset> Wrap(ICollection<ISheetMetalGusset> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Gusset> Wrap(IList<ISheetMetalGusset> subjects)
        {
            return CollectionHelper.ToArray((ICollection<ISheetMetalGusset>)subjects, Wrap);
        }

        internal static ISheetMetalGusset Unwrap(string argName, Gusset wrapper)
        {
            return (ISheetMetalGusset)SheetMetalFeature.Unwrap(argName, wrapper);
        }

        #endregion

        #region IGusset Members

        public new Moniker<Gusset> Moniker { get { return Moniker<Gusset>.GetMoniker(Subject); } }

        Moniker<IGusset> IGusset.Moniker { get { return Moniker<IGusset>.GetMoniker(Subject); } }

        Gusset IGusset.Master { get { return this; } }

        IGusset IGusset.Original { get { return null; } }

        public new IGusset GetOccurrence(IList<Instance> instancePath) { return (IGusset)base.GetOccurrence(instancePath); }

        public new IGusset GetOccurrence(Instance instance) { return (IGusset)base.GetOccurrence(instance); }

        public new IGusset GetOccurrence(IDocObject companionOcc) { return (IGusset)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The shape of the gusset. A flat or round gusset needs its width and depth; angle and
        /// round radius keep the style's defaults when the gusset has none.
        /// </summary>
        public GussetStyle Style
        {
            get
            {
                return RemoteObject.Result<GussetStyle>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    ISheetMetalGusset gusset = Subject;
                    double? width = gusset.Width;
                    double? depth = gusset.Depth;
                    double? angle = gusset.Angle;
                    double? radius = gusset.RoundRadius;

                    switch (gusset.Type)
                    {
                        default:
                            throw Error.OperationFailed;

                        case SheetMetalGussetType.Flat:
                            if (!width.HasValue || !depth.HasValue)
                                throw Error.OperationFailed;
                            FlatGusset flat = new FlatGusset(width.Value, depth.Value);
                            if (angle.HasValue)
                                flat.Angle = angle.Value;
                            if (radius.HasValue)
                                flat.RoundRadius = radius.Value;
                            return (GussetStyle)flat;

                        case SheetMetalGussetType.Round:
                            if (!width.HasValue || !depth.HasValue)
                                throw Error.OperationFailed;
                            RoundGusset round = new RoundGusset(width.Value, depth.Value);
                            if (angle.HasValue)
                                round.Angle = angle.Value;
                            if (radius.HasValue)
                                round.RoundRadius = radius.Value;
                            return round;

                        case SheetMetalGussetType.Unknown:
                            return new UnknownGusset();
                    }
                });
            }
            set
            {
                Argument.ObjectIsNotNull("value", value);

                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
                {
                    // Applied through the command on the active window, as an interactive edit is.
                    ExecuteCommand(new OblaLio.Commands.SheetMetal.ModifySheetMetalGussetCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection<IEvaluation>(Subject), CreateGussetInfo(value)));
                });
            }
        }

        #endregion

        /// <summary>
        /// A round gusset's info takes the radius, half its width.
        /// </summary>
        private static SheetMetalGussetInfo CreateGussetInfo(GussetStyle style)
        {
            FlatGusset flat = style as FlatGusset;
            if (flat != null)
                return new SheetMetalGussetInfo(SheetMetalGussetType.Flat, flat.Width, null, flat.Angle, flat.Depth, flat.RoundRadius);

            RoundGusset round = style as RoundGusset;
            if (round != null)
                return new SheetMetalGussetInfo(SheetMetalGussetType.Round, null, round.Width / 2.0, round.Angle, round.Depth, round.RoundRadius);

            if (style is UnknownGusset)
                return new SheetMetalGussetInfo(SheetMetalGussetType.Unknown, null, null, null, null, null);

            throw Error.OperationFailed;
        }

        [Extension(typeof(ISheetMetalGusset))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Gusset((ISheetMetalGusset)subject);
            }
        }
    }
}
