using SCG = System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Boss form on a master face. The outer circle comes from the profile, and the height and
    /// inner radius are stored as form parameters.
    /// </summary>
    public class BossForm : SheetMetalForm, IBossForm
    {
        internal BossForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject)
        {
        }

        private OblaLio.SheetMetal.ISheetMetalForm Subject
        {
            get { return Unwrap("this", this); }
        }

        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, BossForm wrapper)
        {
            return SheetMetalForm.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// Registered for master form subjects; occurrences use BossFormGeneral instead.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new BossForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
            }
        }

        public Moniker<BossForm> Moniker
        {
            get { return Moniker<BossForm>.GetMoniker(Subject); }
        }

        Moniker<IBossForm> IBossForm.Moniker
        {
            get { return Moniker<IBossForm>.GetMoniker(Subject); }
        }

        /// <summary>
        /// A master is its own master.
        /// </summary>
        BossForm IBossForm.Master
        {
            get { return this; }
        }

        IBossForm IBossForm.Original
        {
            // A master has no original, so this returns null.
            get { return null; }
        }

        public IBossForm GetOccurrence(SCG::IList<Instance> instancePath)
        {
            return (IBossForm)base.GetOccurrence(instancePath);
        }

        public IBossForm GetOccurrence(Instance instance)
        {
            return (IBossForm)base.GetOccurrence(instance);
        }

        public IBossForm GetOccurrence(IDocObject companionOcc)
        {
            return (IBossForm)base.GetOccurrence(companionOcc);
        }

        private static BossFormStatic factory;

        private static BossFormStatic Static
        {
            // Created on first use without locking; two threads racing here may each create a
            // factory, which is harmless because the factory holds no state.
            get { return factory ?? (factory = SingleCall.Create<BossFormStatic>()); }
        }

        public static BossForm Create(DesignFace substrate, Geometry.CircleProfile profile, double height, double innerRadius)
        {
            return Static.Create(substrate, profile, height, innerRadius);
        }

        public BossForm Copy(DesignFace substrate, Geometry.Frame frame)
        {
            // Re-creates the boss from this form's stored values, with the profile moved to the
            // new frame, so the copy runs the same checks as a fresh boss.
            return Create(substrate, GetTransToFrame(frame) * Profile, Height, InnerRadius);
        }

        protected override SheetMetalForm DoCopy(DesignFace substrate, Geometry.Frame frame)
        {
            return Copy(substrate, frame);
        }

        new public Geometry.CircleProfile Profile
        {
            get { return (Geometry.CircleProfile)base.Profile; }
        }

        public double Height
        {
            get
            {
                return Result(
                    Access.Read,
                    UseThread.Any,
                    delegate { return FormHelper.GetLengthParameter(SheetMetalFormParameterType.Height, Subject); });
            }
        }

        public double InnerRadius
        {
            get
            {
                // The parameter is stored as a diameter, so it is halved. Example: 6 stored gives
                // 3.
                return Result(
                    Access.Read,
                    UseThread.Any,
                    delegate { return FormHelper.GetLengthParameter(SheetMetalFormParameterType.InnerDiameter, Subject) / 2; });
            }
        }
    }
}
