/*
 * Wraps scaled detail settings for one instance, giving the base class's Original, Master and
 * Definition back as the scaled settings types, and sending every scale property, the
 * recent-scales list and the purge call through Master. Reads and writes act on whatever Master
 * returns, so setting Scale through this occurrence changes the state held by that Master object.
 * CreateOccurrence chains occurrences by passing this as the original of the next one. Both
 * explicit detail-settings interfaces return the occurrence itself, so callers asking for settings
 * receive this wrapper rather than Master.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;

#pragma warning disable 1591    // Ignore missing XML doc warnings

namespace OblaLio
{
	public class ScaledDetailSettingsOcc: ObjectDetailSettingsOcc,
	IScaledDetailSettingsOcc, IScaledDetailSettings, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>,
	IHasModifiableViewScale
	{
		public ScaledDetailSettingsOcc(IInstance instance, IScaledDetailSettings original): base(instance, original)
		{
		}
		
		public new IScaledDetailSettings Original
		{
			get{ return (IScaledDetailSettings)base.Original;}
		}

		public new IScaledDetailSettings Master
		{
			get{ return (IScaledDetailSettings)base.Master;}
		}
		
		public IMoniker<IScaledDetailSettings> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IScaledDetailSettings>(sourceContext);
		}

	  public IMoniker<IScaledDetailSettings> Moniker
		{
			get { return GetMoniker<IScaledDetailSettings>(Context); }
		}
		
		public new IScaledDetailSettingsDef Definition
		{
			get{ return (IScaledDetailSettingsDef)base.Definition;}
		}
		
		public override sealed IOccurrence CreateOccurrence(IInstance instance)
		{
			return new ScaledDetailSettingsOcc(instance, this);
		}

		public IScaleFormat ScaleFormat
		{ 
			get
			{
			 // Master must implement IHasModifiableViewScale; otherwise this cast, like the
			 // matching casts in the scale members below, throws InvalidCastException.
			 return ((IHasModifiableViewScale)Master).ScaleFormat;
			}
			set
			{
			    ((IHasModifiableViewScale)Master).ScaleFormat = value;
			}
		}


		public string ScaleText
		{ 
			get
			{
				return ((IHasModifiableViewScale)Master).ScaleText;
			}
			set
			{
			   ((IHasModifiableViewScale)Master).ScaleText = value;
			}
		}

		public double Scale
		{ 
			get
			{
				return ((IHasModifiableViewScale)Master).Scale;
			}
			set
			{
				((IHasModifiableViewScale)Master).Scale = value;
			}
		}

		public bool ScaleNeverSet
		{ 
			get
			{
				return ((IHasModifiableViewScale)Master).ScaleNeverSet;
			}
			set
			{
			  ((IHasModifiableViewScale)Master).ScaleNeverSet = value;
			}
		}

		public IList<Pair<double, IScaleFormat>> RecentScales
		{
			get
			{
			   return ((IHasModifiableViewScale)Master).RecentScales;
			}
		}

		public void PurgeRecentScales()
		{
			((IHasModifiableViewScale)Master).PurgeRecentScales();
		}
		
		IScaledDetailSettings IHasScaledDetailSettings.DetailSettings 
		{
			get { return this; }
		}
		
		IScaledDetailSettings IHasScaledDetailSettings.DemandSettings
		{
			get { return this; }
		}
		
		IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings
		{
			get { return this; }
		}

		IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DemandSettings
		{
			get { return this; }
		}

		/// <summary>
		/// Both derived scales return the same Scale value, so a Scale of 0.5 gives 0.5 for the
		/// settings and for line styles.
		/// </summary>
		public double SettingsScale
		{
			get { return Scale; }
		}

		public double SettingsLineStyleScale
		{
			get { return Scale; }
		}
	}
}
