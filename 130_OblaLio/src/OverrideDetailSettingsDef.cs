/*
 * Definition that adds an optional, privately held UserDetailSettings override on top of
 * ObjectDetailSettingsDef, and whose evaluation is an OverrideDetailSettings. Clone uses the copy
 * constructor, which gives the clone its own override instance. GetObjectData writes the override
 * and tags the data with OverrideDetailSettingsDef_v1, and SetObjectData puts that data's override
 * back into the field. The property setter copies the values into an instance it owns instead of
 * keeping the caller's object.
 */
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio
{
    [Serializable]
    public class OverrideDetailSettingsDef : ObjectDetailSettingsDef, IOverrideDetailSettingsDef, IObjectDetailSettingsDef, IDefinition, ICloneable, ISerializable
    {
        public OverrideDetailSettingsDef(IDefinition parent)
            : base(parent)
        {
        }

        /// <summary>
        /// A null override leaves the definition without one; otherwise it stores the result of
        /// CreateLocalCopy on the argument.
        /// </summary>
        public OverrideDetailSettingsDef(IDefinition parent, IUserDetailSettings overrideSettings)
            : this(parent)
        {
            if (overrideSettings != null)
            {
                this.overrideSettings = overrideSettings.CreateLocalCopy();
            }
        }

        /// <summary>
        /// A null source leaves only the base state. Otherwise a non-null override is copied with
        /// CopyFrom into a fresh UserDetailSettings, so the source and the clone do not share one
        /// override object.
        /// </summary>
        protected OverrideDetailSettingsDef(OverrideDetailSettingsDef other)
            : base(other)
        {
            if (other == null)
            {
                return;
            }
            if (other.overrideSettings == null)
            {
                this.overrideSettings = null;
                return;
            }
            if (this.overrideSettings == null)
            {
                this.overrideSettings = new UserDetailSettings();
            }
            this.overrideSettings.CopyFrom(other.overrideSettings);
        }

        public new IOverrideDetailSettings GetEvaluation(IEvalContext context)
        {
            return (IOverrideDetailSettings)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new OverrideDetailSettings(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new OverrideDetailSettingsDef(this);
        }

        protected internal OverrideDetailSettingsDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Beyond the base data, only the override is written. The type tag sends deserialization
        /// through OverrideDetailSettingsDef_v1.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("overrideSettings", this.overrideSettings);
            DeserializationProxy.SetType(info, typeof(OverrideDetailSettingsDef_v1));
        }

        /// <summary>
        /// Assigns the stored override directly, without calling Backup or copying it.
        /// </summary>
        internal void SetObjectData(OverrideDetailSettingsDef_v1 data)
        {
            this.overrideSettings = data.overrideSettings;
        }
        /// <summary>
        /// The setter does nothing when both values are null or when the current override equals
        /// the new one. Any real change calls Backup first. Null clears the override; any other
        /// value is copied into the existing instance, or into a new one when there is none. For
        /// example, setting value X twice runs Backup and CopyFrom only once.
        /// </summary>
        public IUserDetailSettings OverrideSettings
                {
                        get
                        {
                                return this.overrideSettings;
                        }
                        set
                        {
                                if (this.overrideSettings == null)
                                {
                                        if (value == null)
                                        {
                                                return;
                                        }
                                }
                                else if (this.overrideSettings.Equals(value))
                                {
                                        return;
                                }
                                base.Backup();
                                if (value == null)
                                {
                                        this.overrideSettings = null;
                                        return;
                                }
                                if (this.overrideSettings == null)
                                {
                                        this.overrideSettings = new UserDetailSettings();
                                }
                                this.overrideSettings.CopyFrom(value);
                        }
                }

        /// <summary>
        /// Owned by this definition; callers never receive a reference they gave to the setter.
        /// </summary>
        private UserDetailSettings overrideSettings;
    }
}
