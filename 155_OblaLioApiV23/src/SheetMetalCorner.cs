namespace OblaLio.Api.V23
{
    using OblaLio.Collections;
    using OblaLio.Commands.SheetMetal;
    using OblaLio.SheetMetal;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Master wrapper for a corner relief between two bends. Setters rebuild the relief info and go
    /// through the modify-relief command instead of editing the subject directly.
    /// </summary>
    public class SheetMetalCorner : SheetMetalFeature, ISheetMetalCorner
    {
        internal SheetMetalCorner(OblaLio.SheetMetal.ISheetMetalCornerRelief subject) : base(subject)
        {
        }

        internal static SheetMetalCorner Wrap(OblaLio.SheetMetal.ISheetMetalCornerRelief subject) =>
            ((SheetMetalCorner) SheetMetalFeature.Wrap(subject));

        internal static ICollection<SheetMetalCorner> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalCornerRelief> subjects) =>
            CollectionHelper.ToArray<OblaLio.SheetMetal.ISheetMetalCornerRelief, SheetMetalCorner>(subjects, new Converter<OblaLio.SheetMetal.ISheetMetalCornerRelief, SheetMetalCorner>(Wrap));

        internal static OblaLio.SheetMetal.ISheetMetalCornerRelief Unwrap(string argName, SheetMetalCorner wrapper) =>
            ((OblaLio.SheetMetal.ISheetMetalCornerRelief) SheetMetalFeature.Unwrap(argName, wrapper));

        public ISheetMetalCorner GetOccurrence(IList<Instance> instancePath) =>
            ((ISheetMetalCorner) base.GetOccurrence(instancePath));

        public ISheetMetalCorner GetOccurrence(Instance instance) =>
            ((ISheetMetalCorner) base.GetOccurrence(instance));

        public ISheetMetalCorner GetOccurrence(IDocObject companionOcc) =>
            ((ISheetMetalCorner) base.GetOccurrence(companionOcc));

        /// <summary>
        /// The bends are always the two junctions the command derives from this relief object.
        /// </summary>
        public ICollection<AxialBend> Bends =>
            RemoteObject.Result<ICollection<AxialBend>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => AxialBend.Wrap(ModifySheetMetalReliefCommand.GetTwoBendsFromCornerReliefObject(this.Subject)));

        ICollection<IAxialBend> ISheetMetalCorner.Bends =>
            this.Bends.ToArray<AxialBend>();

        /// <summary>
        /// Each relief type reads only the parameters its shape uses. A type not listed here yields
        /// null. GetParameter throws if the expected numeric parameter is absent.
        /// </summary>
        public CornerRelief Relief
        {
            get
            {
                return RemoteObject.Result<CornerRelief>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => {
                    OblaLio.SheetMetal.ISheetMetalCornerRelief subject = this.Subject;
                    switch (subject.Type)
                    {
                        case SheetMetalCornerReliefType.Circular:
                            return new CircularRelief(subject.GetParameter(SheetMetalCornerReliefParameterType.Radius));

                        case SheetMetalCornerReliefType.LaserEdge:
                            return new LaserEdgeRelief(subject.GetParameter(SheetMetalCornerReliefParameterType.Radius));

                        case SheetMetalCornerReliefType.LaserSymmetric:
                            return new LaserSymmetricRelief(subject.GetParameter(SheetMetalCornerReliefParameterType.Radius));

                        case SheetMetalCornerReliefType.Oblong:
                            return new OblongRelief(subject.GetParameter(SheetMetalCornerReliefParameterType.Radius));

                        case SheetMetalCornerReliefType.Smooth:
                            return new SmoothRelief(subject.GetParameter(SheetMetalCornerReliefParameterType.Radius));

                        case SheetMetalCornerReliefType.Square:
                            return new SquareRelief(subject.GetParameter(SheetMetalCornerReliefParameterType.Width));

                        case SheetMetalCornerReliefType.Diagonal:
                            return new DiagonalRelief(subject.GetParameter(SheetMetalCornerReliefParameterType.Width), subject.GetParameter(SheetMetalCornerReliefParameterType.Height));

                        case SheetMetalCornerReliefType.Rectangular:
                            return new RectangularRelief(subject.GetParameter(SheetMetalCornerReliefParameterType.Width), subject.GetParameter(SheetMetalCornerReliefParameterType.Height));

                        case SheetMetalCornerReliefType.Triangular:
                            return new TriangularRelief(subject.GetParameter(SheetMetalCornerReliefParameterType.Width), subject.GetParameter(SheetMetalCornerReliefParameterType.Height));
                    }
                    return null;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                    OblaLio.SheetMetal.ISheetMetalCornerRelief subject = this.Subject;
                    OblaLio.SheetMetal.SheetMetalCornerReliefInfo relief;
                    // Null is accepted and means the relief type None, which removes the relief
                    // shape while keeping the corner.
                    if (value != null)
                    {
                        relief = value.ReliefInfo;
                    }
                    else
                    {
                        relief = new OblaLio.SheetMetal.SheetMetalCornerReliefInfo(new OblaLio.SheetMetal.SheetMetalCornerReliefType?(OblaLio.SheetMetal.SheetMetalCornerReliefType.None));
                    }
                    // The current placement is copied onto the new info so that changing the shape
                    // never moves the relief.
                    relief.ReferenceType = new OblaLio.SheetMetal.SheetMetalReliefReferenceType?(subject.Reference);
                    relief.Offset = new double?(subject.Offset);
                    ICollection<OblaLio.SheetMetal.ISheetMetalJunction> bends = ModifySheetMetalReliefCommand.GetTwoBendsFromCornerReliefObject(subject);
                    ModifySheetMetalReliefCommand.DoModifySheetMetalRelief(relief, bends, subject, null);
                });
            }
        }

        public CornerReliefPlacement Placement
        {
            get
            {
                return RemoteObject.Result<CornerReliefPlacement>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new CornerReliefPlacement(CornerReliefPositionHelper.ToExternal(this.Subject.Reference), this.Subject.Offset));
            }
            set
            {
                // Null is rejected because placement, unlike the shape, has no empty meaning.
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => {
                    OblaLio.SheetMetal.ISheetMetalCornerRelief subject = this.Subject;
                    // The info starts from the subject's current settings, so only position and
                    // offset change and the shape stays the same.
                    OblaLio.SheetMetal.SheetMetalCornerReliefInfo relief = new OblaLio.SheetMetal.SheetMetalCornerReliefInfo(subject) {
                        ReferenceType = new OblaLio.SheetMetal.SheetMetalReliefReferenceType?(CornerReliefPositionHelper.ToInternal(value.Position)),
                        Offset = new double?(value.Offset)
                    };
                    ICollection<OblaLio.SheetMetal.ISheetMetalJunction> bends = ModifySheetMetalReliefCommand.GetTwoBendsFromCornerReliefObject(subject);
                    ModifySheetMetalReliefCommand.DoModifySheetMetalRelief(relief, bends, subject, null);
                });
            }
        }

        /// <summary>Whether the corner relief is made as a 2D corner; an unset flag reads as false.</summary>
        public bool Is2D
        {
            get
            {
                return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => this.Subject.Is2DCorner == true);
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => this.Subject.Is2DCorner = value);
            }
        }

        public Moniker<SheetMetalCorner> Moniker =>
            Moniker<SheetMetalCorner>.GetMoniker(this.Subject);

        Moniker<ISheetMetalCorner> ISheetMetalCorner.Moniker =>
            Moniker<ISheetMetalCorner>.GetMoniker(this.Subject);

        SheetMetalCorner ISheetMetalCorner.Master =>
            this;

        ISheetMetalCorner ISheetMetalCorner.Original =>
            null;

        /// <summary>
        /// Unwraps through the typed helper, so a wrapper without a valid subject reports it under
        /// the argument name "this".
        /// </summary>
        private OblaLio.SheetMetal.ISheetMetalCornerRelief Subject =>
            Unwrap("this", this);

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalCornerRelief))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject) =>
                new SheetMetalCorner((OblaLio.SheetMetal.ISheetMetalCornerRelief) subject);
        }
    }
}
