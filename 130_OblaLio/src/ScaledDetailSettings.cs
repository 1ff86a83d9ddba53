/*
 * Evaluated detail settings that have no values of their own. They read the user settings from the
 * detail settings of the parent's parent and cache them until the document's update state changes.
 * They also expose a separate effective copy rescaled by 1/Scale. Scale and scale format live on
 * the definition. Setting Scale writes to the definition and then calls Update, which rebuilds the
 * rescaled copy. RecordUpdateState adds the upstream settings' state, so the recorded state covers
 * changes made there as well.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public class ScaledDetailSettings : ObjectDetailSettings, IScaledDetailSettings, IHasDetailSettings, IHasObjectDetailSettings, IHasModifiableViewScale, IHasViewScale
	{
		/// <summary>
		/// Create a new <see cref="IScaledDetailSettings">scaled detailed settings</see>.
		/// </summary>
		/// <param name="parent">The parent of the <see cref="IScaledDetailSettings"></see> that can be any evaluation.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static IScaledDetailSettings Create(IEvaluation parent)
		{
			Argument.IsNotNull("parent", parent);
			// The new definition hangs under the parent's definition and is evaluated in the
			// parent's context.
			ScaledDetailSettingsDef def = new ScaledDetailSettingsDef(parent.Definition);
			return def.GetEvaluation(parent.Context);
		}

		/// <summary>
		/// Document update state at which lastReturnedDetailSettings was fetched; Empty marks the
		/// cache as invalid.
		/// </summary>
		ObjectId lastDocumentUpdateState = ObjectId.Empty;

		protected internal ScaledDetailSettings(IEvalContext context, IScaledDetailSettingsDef def)
			: base(context, def)
		{
		}

		public new IMoniker<IScaledDetailSettings> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IScaledDetailSettings>(sourceContext);
		}

		public IMoniker<IScaledDetailSettings> Moniker
		{
			get { return GetMoniker<IScaledDetailSettings>(Context); }
		}

		public new IScaledDetailSettingsDef Definition
		{
			get { return (IScaledDetailSettingsDef)base.Definition; }
		}

		#region Update
		/// <inheritdoc/>
		public override void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			IObjectDetailSettings settings;
			// A change to the determinant settings becomes part of this object's recorded state;
			// nothing is added when none are found.
			this.GetDeterminantDetailSettings(out settings);
			if (settings != null) state.AddState(settings.UpdateState);
		}

		/// <inheritdoc/>
		public override void Update()
		{
			// The base update runs first, then the rescaled copy is rebuilt from the current
			// UserSettings and Scale.
			base.Update();
			this.UpdateScaledSettings();
		}
		#endregion

		#region Child Collections
		public override IList<TChild> GetChildren<TChild>()
		{
			return CompoundList<TChild>.Create(
				base.GetChildren<TChild>());
		}
		#endregion

		/// <inheritdoc/>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new ScaledDetailSettingsOcc(instance, this);
		}

		#region Cached Data
		/// <summary>
		/// CheckUpdate delegates to this state object, and EffectiveSettings calls it before
		/// reading the rescaled copy.
		/// </summary>
		CachedDataState cachedDataState;
		/// <summary>
		/// Cache for the UserSettings getter, valid only while the document update state equals
		/// lastDocumentUpdateState.
		/// </summary>
		IUserDetailSettings lastReturnedDetailSettings;

		protected void CheckUpdate()
		{
			cachedDataState.CheckUpdate(this);
		}

		/// <summary>
		/// All four overloads resolve through GetParentOfParentDetailSettingsData for
		/// IObjectDetailSettings and differ only in which results they hand back.
		/// </summary>
		void GetDeterminantDetailSettings(out IHasDetailSettings<IObjectDetailSettings> settingsParent)
		{
			this.GetParentOfParentDetailSettingsData<IObjectDetailSettings>(out settingsParent);
		}
		void GetDeterminantDetailSettings(out IObjectDetailSettings settingsEval)
		{
			this.GetParentOfParentDetailSettingsData<IObjectDetailSettings>(out settingsEval);
		}

		void GetDeterminantDetailSettings(out IDetailSettings settings)
		{
			this.GetParentOfParentDetailSettingsData<IObjectDetailSettings>(out settings);
		}

		void GetDeterminantDetailSettings(
			out IHasDetailSettings<IObjectDetailSettings> settingsParent,
			out IObjectDetailSettings settingsEval,
			out IDetailSettings settings)
		{
			this.GetParentOfParentDetailSettingsData<IObjectDetailSettings>(
				out settingsParent, out settingsEval, out settings);
		}
		#endregion

		#region IDetailSettings Implementation
		public override IUserDetailSettings UserSettings
		{
			get
			{
				ObjectId updateState = this.Definition.Document.UpdateState;

				// make sure the that the detailSetting that fetches from the parent
				// still holds valid references.
				if (lastReturnedDetailSettings != null && lastDocumentUpdateState == updateState)
					return lastReturnedDetailSettings;

				IDetailSettings settings;
				// The cache was stale or empty, so the settings are fetched again and stamped with
				// the current document state.
				this.GetDeterminantDetailSettings(out settings);
				lastReturnedDetailSettings = settings;
				lastDocumentUpdateState = updateState;
				return lastReturnedDetailSettings;
			}
			set
			{
				Argument.IsNotNull("value", value);
				IHasDetailSettings<IObjectDetailSettings> parent;
				this.GetDeterminantDetailSettings(out parent);
				// The value is stored on the parent's demanded settings, not on this object. The
				// cache is then cleared so the next get fetches again. The rescaled copy changes
				// only on the next Update.
				parent.DemandSettings.UserSettings = value;
				lastReturnedDetailSettings = null;
				lastDocumentUpdateState = ObjectId.Empty;
			}
		}

		public override IUserDetailSettings EffectiveSettings
		{
			get
			{
				CheckUpdate();
				// The rescaled copy is built lazily on first access when no Update has built it
				// yet.
				if (scaledSettings == null)
					UpdateScaledSettings();
				return scaledSettings;
			}
		}

		public override UserDetailSettings CreateLocalCopy()
		{
			// The copy is taken from the unscaled UserSettings, not from EffectiveSettings.
			return UserSettings.CreateLocalCopy();
		}
		#endregion

		/// <summary>
		/// Reused copy of UserSettings rescaled by 1/Scale; null until first built.
		/// </summary>
		UserDetailSettings scaledSettings;
		void UpdateScaledSettings()
		{
			IUserDetailSettings settings = UserSettings;
			if (scaledSettings == null)
				scaledSettings = new UserDetailSettings(settings);
			else
				scaledSettings.CopyFrom(settings);
			// For example, Scale 2 gives Rescale(0.5), so effective values are half the user
			// values.
			scaledSettings.Rescale(1.0 / Scale);
		}

		#region IHasModifiableViewScale Implementation
		/// <inheritdoc/>
		public double Scale
		{
			get { return Definition.Scale; }
			set
			{
				// The definition may ignore a value equal to the current scale, but Update still
				// runs and refreshes the rescaled copy.
				Definition.Scale = value;
				this.Update();
			}
		}

		/// <inheritdoc/>
		public IScaleFormat ScaleFormat
		{
			get
			{
				IScaleFormat format = Definition.ScaleFormat;
				// A definition with no stored format falls back to the shared default format.
				if (format == null)
					format = defaultScaleFormat;
				return format;
			}
			set
			{
				// The helper works from this object and the requested value and yields the format
				// to store, which is not necessarily the value passed in.
				ScaleHelper.UpdateDetailSettingsFromScaleFormat(this, value, out IScaleFormat scaleFormat);
				Definition.ScaleFormat = scaleFormat;
			}
		}
		static readonly IScaleFormat defaultScaleFormat = new FractionalScaleFormat(100.0);

		/// <inheritdoc/>
		public String ScaleText
		{
			get { return ScaleFormat.Format(Scale, this.GetUnits(), this.GetSettings()); }
			set 
			{
				// The text is parsed with the current format. On success the scale is set first,
				// then the parsed format. On failure a FormatException is thrown and neither value
				// changes.
				if (ScaleHelper.TryParse(value, ScaleFormat, out double scale, out IScaleFormat scaleFormat))
				{
					Scale = scale;
					ScaleFormat = scaleFormat;
				}
				else
				{
					throw new FormatException(ScaleHelper.GetInvalidScaleFormatErrorMessage(value));
				}
			}
		}

		/// <summary>
		/// Returns a list of scale and associated scale format pairs that represents the scales recently used in this document.
		/// </summary>
		public IList<Pair<double, IScaleFormat>> RecentScales
		{
			get { return Definition.RecentScales; }
		}

		/// <summary>
		/// Clears the list of recently used scales.
		/// </summary>
		public void PurgeRecentScales()
		{
			Definition.PurgeRecentScales();
		}
		#endregion

		/// <summary>
		/// Every scaled-settings interface resolves its settings to this object itself.
		/// </summary>
		IScaledDetailSettings IHasScaledDetailSettings.DetailSettings => this;

		IScaledDetailSettings IHasScaledDetailSettings.DemandSettings => this;

		IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings => this;

		IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DemandSettings => this;

		#region String
		protected override StringFormat StringFormat
		{
			get
			{
				var format = base.StringFormat;
				// The string form lists Scale and the formatted ScaleText after the base
				// properties.
				format.AddProperty("Scale", Scale);
				format.AddProperty("ScaleText", ScaleText);
				return format;
			}
		}
		#endregion

        public IDetailSettings DetailSettings => this;

        /// <summary>
        /// Always reports false, and the setter discards any value.
        /// </summary>
        public bool ScaleNeverSet { get => false; set { } }
        /// <summary>
        /// Both the settings scale and the line style scale report the view Scale.
        /// </summary>
        public double SettingsScale => Scale;
        public double SettingsLineStyleScale => Scale;
    }
}
