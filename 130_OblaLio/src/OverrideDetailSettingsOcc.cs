/*
 * An occurrence of override detail settings, bound to an instance, that passes both settings
 * properties through to its master and re-exposes base members under the override-settings types.
 * Its parent cannot be assigned. Both detail-settings interfaces return the occurrence itself for
 * the current and the demanded settings.
 */
namespace OblaLio {
    public class OverrideDetailSettingsOcc : ObjectDetailSettingsOcc, IOverrideDetailSettingsOcc {

        public OverrideDetailSettingsOcc(IInstance instance, IOverrideDetailSettings original)
            : base(instance, original) {
            //no EXTRA init code
        }
       
        public new IOverrideDetailSettings Original {
            get { return (IOverrideDetailSettings)base.Original; }
        }
        public new IOverrideDetailSettings Master {
            get { return (IOverrideDetailSettings)base.Master; }
        }


        public IMoniker<IOverrideDetailSettings> GetTargetMoniker(IEvalContext sourceContext) {
            return GetMoniker<IOverrideDetailSettings>(sourceContext);
        }
        public new IMoniker<IOverrideDetailSettings> Moniker {
            get { return GetMoniker<IOverrideDetailSettings>(Context); }
        }
        public new IOverrideDetailSettingsDef Definition {
            get { return (IOverrideDetailSettingsDef)base.Definition; }
        }
        public new IEvaluation Parent {
            get { return base.Parent; }
            // An occurrence takes its parent from the base and rejects any assignment with an
            // exception.
            set { throw Occurrence.ErrorNotSupported; }
        }
        /// <summary>
        /// Sealed so subclasses cannot change this; passing this makes the current occurrence the
        /// original of the new one, so occurrences can nest.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) {
            return new OverrideDetailSettingsOcc(instance, this);
        }

        /// <summary>
        /// Reads and writes go straight to Master; the occurrence stores no settings of its own.
        /// </summary>
        public IUserDetailSettings OverrideSettings {
            get { return Master.OverrideSettings; }
            set { Master.OverrideSettings = value; }
        }

        public bool HasOverrideSettings {
            get { return Master.HasOverrideSettings; }
            set { Master.HasOverrideSettings = value; }
        }

        #region IHasOverrideDetailSettings Members

        /// <summary>
        /// Callers asking for either settings view get this forwarding wrapper back, so edits still
        /// reach the master.
        /// </summary>
        IOverrideDetailSettings IHasOverrideDetailSettings.DetailSettings {
            get { return this; }
        }

        IOverrideDetailSettings IHasOverrideDetailSettings.DemandSettings {
            get { return this; }
        }
        
        #endregion

        #region IHasDetailSettings<IOverrideDetailSettings> Members

        IOverrideDetailSettings IHasDetailSettings<IOverrideDetailSettings>.DetailSettings {
            get { return this; }
        }

        IOverrideDetailSettings IHasDetailSettings<IOverrideDetailSettings>.DemandSettings {
            get { return this; }
        }

        #endregion


     }
}
