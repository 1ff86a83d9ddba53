/*
 * Holds user detail settings that either belong to this object as an override or are inherited
 * from the settings of the parent's parent, which DetailSettingsHelper finds. Create builds a
 * definition under the parent's definition, with an optional override, and gets its evaluation in
 * the parent's context. EffectiveSettings returns the override when there is one and the inherited
 * settings otherwise. It caches that result until the document's update state changes, and each
 * setter here clears the cache as well. Writing UserSettings changes the override if one exists
 * and otherwise writes to the inherited source.
 */
using OblaLio.Serialization;
using System;

namespace OblaLio
{
    public class OverrideDetailSettings : ObjectDetailSettings, IOverrideDetailSettings, IObjectDetailSettings, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectDetailSettings>, IDetailSettings, IUserDetailSettings, IEquatable<IUserDetailSettings>, IHasDetailSettings<IObjectDetailSettings>, IHasDetailSettings, IHasMoniker<IOverrideDetailSettings>, IHasOverrideDetailSettings, IHasDetailSettings<IOverrideDetailSettings>, IHasObjectDetailSettings
    {
        /// <summary>
        /// Passes no override, so the result follows the inherited settings until an override is
        /// set.
        /// </summary>
        public static IOverrideDetailSettings Create(IEvaluation parent)
        {
            return Create(parent, (IUserDetailSettings)null);
        }

        /// <summary>
        /// Takes the override from another holder's settings. A null reference, a null
        /// DetailSettings or a missing override each lead to a result with no override.
        /// </summary>
        public static IOverrideDetailSettings Create(IEvaluation parent, IHasDetailSettings<IOverrideDetailSettings> reference)
        {
            IOverrideDetailSettings overrideDetailSettings = (reference == null ? null : reference.DetailSettings);
            IUserDetailSettings overrideSettings = (overrideDetailSettings == null ? null : overrideDetailSettings.OverrideSettings);
            return OverrideDetailSettings.Create(parent, overrideSettings);
        }

        /// <summary>
        /// The parent must be non-null and must itself hold override detail settings; any other
        /// parent type throws before a definition is built.
        /// </summary>
        public static IOverrideDetailSettings Create(IEvaluation parent, IUserDetailSettings overrideSettings)
        {
            Argument.IsNotNull("parent", parent);
            if (!(parent is IHasDetailSettings<IOverrideDetailSettings>))
            {
                throw Error.UnexpectedCaseException(string.Format("invalid type of parent: {0}", parent));
            }
            OverrideDetailSettingsDef evaluationDef = new OverrideDetailSettingsDef(parent.Definition, overrideSettings);
            return evaluationDef.GetEvaluation(parent.Context);
        }

        protected internal OverrideDetailSettings(IEvalContext context, IOverrideDetailSettingsDef def)
            : base(context, def)
        {
        }

        public new IMoniker<IOverrideDetailSettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IOverrideDetailSettings>(sourceContext);
        }

        public new IMoniker<IOverrideDetailSettings> Moniker
        {
            get
            {
                return base.GetMoniker<IOverrideDetailSettings>(base.Context);
            }
        }

        public new IOverrideDetailSettingsDef Definition
        {
            get
            {
                return (IOverrideDetailSettingsDef)base.Definition;
            }
        }

        /// <summary>
        /// Also folds in the update state of the inherited settings evaluation, so the recorded
        /// state tracks changes there too; nothing extra is added when the helper finds none.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            IObjectDetailSettings settingsEval;
            this.GetDeterminantDetailSettings(out settingsEval);
            if (settingsEval != null)
            {
                state.AddState(settingsEval.UpdateState);
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new OverrideDetailSettingsOcc(instance, this);
        }

        /// <summary>
        /// Each overload passes this to the same helper and asks for a different view of the
        /// inherited source: its holder, its evaluation, its settings, or all three at once.
        /// </summary>
        private void GetDeterminantDetailSettings(out IHasDetailSettings<IObjectDetailSettings> settingsParent)
        {
            DetailSettingsHelper.GetParentOfParentDetailSettingsData<IObjectDetailSettings>(this, out settingsParent);
        }

        private void GetDeterminantDetailSettings(out IObjectDetailSettings settingsEval)
        {
            DetailSettingsHelper.GetParentOfParentDetailSettingsData<IObjectDetailSettings>(this, out settingsEval);
        }

        private void GetDeterminantDetailSettings(out IDetailSettings settings)
        {
            DetailSettingsHelper.GetParentOfParentDetailSettingsData<IObjectDetailSettings>(this, out settings);
        }

        private void GetDeterminantDetailSettings(out IHasDetailSettings<IObjectDetailSettings> settingsParent, out IObjectDetailSettings settingsEval, out IDetailSettings settings)
        {
            DetailSettingsHelper.GetParentOfParentDetailSettingsData<IObjectDetailSettings>(this, out settingsParent, out settingsEval, out settings);
        }

        private IHasDetailSettings<IObjectDetailSettings> GetDeterminantDetailSettingsParent
        {
            get
            {
                IHasDetailSettings<IObjectDetailSettings> result;
                this.GetDeterminantDetailSettings(out result);
                return result;
            }
        }

        /// <summary>
        /// Reads give the effective value. Writes reject null, go to the override when one exists,
        /// and otherwise go to the inherited holder's DemandSettings, which changes what every
        /// object inheriting from it sees.
        /// </summary>
        public override IUserDetailSettings UserSettings
        {
            get
            {
                return this.EffectiveSettings;
            }
            set
            {
                Argument.IsNotNull("value", value);
                if (this.HasOverrideSettings)
                {
                    this.OverrideSettings = value;
                    return;
                }
                IHasDetailSettings<IObjectDetailSettings> settingsParent = this.GetDeterminantDetailSettingsParent;
                settingsParent.DemandSettings.UserSettings = value;
                // The inherited value has just changed, but the document update state may not have
                // moved yet, so the cache is cleared to force a fresh lookup.
                this.lastReturnedDetailSettings = null;
            }
        }

        public IUserDetailSettings OverrideSettings
        {
            get
            {
                return this.Definition.OverrideSettings;
            }
            set
            {
                this.Definition.OverrideSettings = value;
                this.lastReturnedDetailSettings = null;
            }
        }

        /// <summary>
        /// The cache is used only when it is non-null and the document update state still matches.
        /// Example: a read at state A computes and stores the value; a second read at A returns the
        /// stored value; a read after the state becomes B recomputes. A null result is stored but
        /// never counts as a hit, so it is recomputed on every read.
        /// </summary>
        public override IUserDetailSettings EffectiveSettings
        {
            get
            {
                ObjectId documentUpdateState = this.Definition.Document.UpdateState;
                if (this.lastReturnedDetailSettings != null && this.lastDocumentUpdateState == documentUpdateState)
                {
                    return this.lastReturnedDetailSettings;
                }
                IUserDetailSettings newResult = this.OverrideSettings;
                if (newResult == null)
                {
                    IDetailSettings determinantDetailSettings;
                    this.GetDeterminantDetailSettings(out determinantDetailSettings);
                    newResult = determinantDetailSettings;
                }
                this.lastReturnedDetailSettings = newResult;
                this.lastDocumentUpdateState = documentUpdateState;
                return this.lastReturnedDetailSettings;
            }
        }

        /// <summary>
        /// Setting true copies the current effective settings into a new override, so the values
        /// stay the same but become local. Setting false drops the override so the inherited
        /// settings apply again. Setting the current value does nothing.
        /// </summary>
        public bool HasOverrideSettings
        {
            get
            {
                return this.OverrideSettings != null;
            }
            set
            {
                if (value == this.HasOverrideSettings)
                {
                    return;
                }
                if (value)
                {
                    this.OverrideSettings = this.EffectiveSettings;
                    return;
                }
                this.OverrideSettings = null;
            }
        }

        /// <summary>
        /// This object is its own settings holder. Every DetailSettings and DemandSettings view
        /// returns this, so DemandSettings never creates anything.
        /// </summary>
        public IDetailSettings DetailSettings
        {
            get
            {
                return this;
            }
        }

        IOverrideDetailSettings IHasOverrideDetailSettings.DetailSettings
        {
            get
            {
                return this;
            }
        }

        IOverrideDetailSettings IHasOverrideDetailSettings.DemandSettings
        {
            get
            {
                return this;
            }
        }

        IOverrideDetailSettings IHasDetailSettings<IOverrideDetailSettings>.DetailSettings
        {
            get
            {
                return this;
            }
        }

        IOverrideDetailSettings IHasDetailSettings<IOverrideDetailSettings>.DemandSettings
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// HasOverrideSettings is always included in the string form, and the override values are
        /// added only when an override exists.
        /// </summary>
        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat stringFormat = base.StringFormat;
                stringFormat.AddProperty<bool>("HasOverrideSettings", this.HasOverrideSettings);
                if (this.OverrideSettings != null)
                {
                    stringFormat.AddProperty<IUserDetailSettings>("OverrideSettings", this.OverrideSettings);
                }
                return stringFormat;
            }
        }

        /// <summary>
        /// Cached result of EffectiveSettings. It is paired with the document update state it was
        /// computed under.
        /// </summary>
        private IUserDetailSettings lastReturnedDetailSettings;

        /// <summary>
        /// A first read misses the cache in any case, because lastReturnedDetailSettings starts
        /// null.
        /// </summary>
        private ObjectId lastDocumentUpdateState = ObjectId.Empty;
    }
}
