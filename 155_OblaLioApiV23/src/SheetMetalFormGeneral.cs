using System;
using System.AddIn;
using System.Collections.Generic;
using SC = OblaLio.Api.V23;
using SW = OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence-side wrapper for formed features; the Creator below picks a more specific subtype
    /// from the form type.
    /// </summary>
    internal class SheetMetalFormGeneral : SheetMetalFeatureGeneral, ISheetMetalForm
    {
        internal SheetMetalFormGeneral(ISheetMetalFormOcc subject)
            : base(subject)
        { }

        /// <summary>
        /// One shared creator per form kind, so dispatch does not allocate a creator for each
        /// wrapped subject.
        /// </summary>
        private static readonly WrapperCreator<IEvaluation, IDocObject> cupFormCreator = new CupFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> cutoutFormCreator = new CutoutFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> extrusionFormCreator = new ExtrusionFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> knockoutFormCreator = new KnockoutFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> countersinkFormCreator = new CountersinkFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> raisedCountersinkFormCreator = new RaisedCountersinkFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> threadPunchFormCreator = new ThreadPunchFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> bridgeFormCreator = new BridgeFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> cardGuideFormCreator = new CardGuideFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> louverFormCreator = new LouverFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> roundedLouverFormCreator = new RoundedLouverFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> bossFormCreator = new BossFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> dimpleFormCreator = new DimpleFormGeneral.Creator();
        private static readonly WrapperCreator<IEvaluation, IDocObject> customFormCreator = new CustomFormGeneral.Creator();

        [Extension(typeof(ISheetMetalFormOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Dispatches on the form type to a specialized wrapper; subjects that are not forms,
            /// or whose type has no case here, fall back to this generic wrapper.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                var sheetMetalForm = subject as OblaLio.SheetMetal.ISheetMetalForm;
                if (sheetMetalForm != null)
                {
                    switch (sheetMetalForm.Type)
                    {
                        // Both cutout variants share a single wrapper type.
                        case SheetMetalFormType.CutoutLocalPlane:
                        case SheetMetalFormType.CutoutLocalModel:
                            return cutoutFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.Countersink:
                            return countersinkFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.Knockout:
                            return knockoutFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.Extrusion:
                            return extrusionFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.Cup:
                            return cupFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.RaiseCountersink:
                            return raisedCountersinkFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.ThreadPunch:
                            return threadPunchFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.Bridge:
                            return bridgeFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.CardGuide:
                            return cardGuideFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.Louver:
                            return louverFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.RoundedLouver:
                            return roundedLouverFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.Boss:
                            return bossFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.Dimple:
                            return dimpleFormCreator.CreateWrapper(sheetMetalForm);
                        case SheetMetalFormType.Custom:
                            return customFormCreator.CreateWrapper(sheetMetalForm);
                    }
                }
                // The fallback cast assumes the subject is an occurrence; a non-occurrence subject
                // throws InvalidCastException here.
                return new SheetMetalFormGeneral((ISheetMetalFormOcc) subject);
            }
        }

        private ISheetMetalFormOcc Subject
        {
            get { return (ISheetMetalFormOcc) Unwrap("this", this); }
        }

        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, ISheetMetalForm wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalForm) SheetMetalFeatureGeneral.Unwrap(argName, wrapper);
        }
        public new Moniker<ISheetMetalForm> Moniker
        {
            get { return Moniker<ISheetMetalForm>.GetMoniker(this.Subject); }
        }
        public new ISheetMetalForm Original
        {
            get { return (ISheetMetalForm) base.Original; }
        }
        public new SheetMetalForm Master
        {
            get { return (SheetMetalForm) base.Master; }
        }
        public new ISheetMetalForm GetOccurrence(IList<Instance> instancePath)
        {
            return (ISheetMetalForm) base.GetOccurrence(instancePath);
        }

        public new ISheetMetalForm GetOccurrence(Instance instance)
        {
            return (ISheetMetalForm) base.GetOccurrence(instance);
        }

        public new ISheetMetalForm GetOccurrence(IDocObject companionOcc)
        {
            return (ISheetMetalForm) base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// The copy is made on the master and then mapped back to this occurrence, so the frame
        /// given in occurrence space is first moved into master space.
        /// </summary>
        public ISheetMetalForm Copy(IDesignFace substrate, SW.Frame frame)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            // TransformToMaster is applied before the frame so the placement stays correct when
            // this occurrence is itself transformed.
            return Master.Copy(substrate.Master, TransformToMaster * frame).GetOccurrence(this);
        }

        public IDesignFace Substrate
        {
            // The master's substrate is resolved in the context of this occurrence, so callers get
            // the occurrence face and not the master face.
            get { return Master.Substrate.GetOccurrence(this); }
        }


        public SW.Profile Profile
        {
            // The profile comes straight from the master with no occurrence transform applied, so
            // it is expressed in master coordinates.
            get { return Master.Profile; }
        }
    }
}
