/*
 * Presents document settings as seen through an instance, built from that instance plus the
 * settings it occurs from. The typed Original, Master and Definition properties cast the base
 * class's values. Every setter and custom-property edit is forwarded to Master, and
 * DefaultMaterial and TopViewDirection are also read from Master. Units and detail settings are
 * resolved through GetOccurrence on Original's counterparts, while materials and surface-finish
 * templates come from GetChildren. The explicit interface members all route back to these resolved
 * accessors.
 */
#pragma warning disable 1591
#region Using directives

using System.Collections.Generic;

#endregion
namespace OblaLio
{
    public class DocumentSettingsOcc :
          Occurrence,
          IDocumentSettingsOcc
    {
        public DocumentSettingsOcc(IInstance instance, IDocumentSettings original) : base(instance, original)
        {
        }

        public IDocumentSettings Original
        {
            get { return (IDocumentSettings)base.Original; }
        }

        public IDocumentSettings Master
        {
            get { return (IDocumentSettings)base.Master; }
        }

        /// <summary>
        /// Takes an explicit source context, whereas Moniker below uses this occurrence's own
        /// Context.
        /// </summary>
        public IMoniker<IDocumentSettings> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDocumentSettings>(sourceContext);
        }

        public ICollection<ISurfaceFinishTemplate> SurfaceFinishTemplates => GetChildren<ISurfaceFinishTemplate>();

        public IMoniker<IDocumentSettings> Moniker => GetMoniker<IDocumentSettings>(Context);

        public IDocumentSettingsDef Definition
        {
            get { return (IDocumentSettingsDef)base.Definition; }
        }

        /// <summary>
        /// Passes this occurrence, not Master, as the original of the new occurrence for the given
        /// instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DocumentSettingsOcc(instance, this);
        }

        /// <summary>
        /// Each mutator here forwards its arguments unchanged to Master and stores nothing on this
        /// object. RemoveCustomProperty and TryFindCustomPropertyByName return Master's result as
        /// is.
        /// </summary>
        public void SetPropertyValue(DocumentPropertyName propName, object value)
        {
            this.Master.SetPropertyValue(propName, value);
        }
        public void SetCustomPropertyValue(CustomDocumentProperty property, object value)
        {
            this.Master.SetCustomPropertyValue(property, value);
        }
        public void SetCustomPropertyName(CustomDocumentProperty property, string name)
        {
            this.Master.SetCustomPropertyName(property, name);
        }
        public void ReplaceCustomProperty(CustomDocumentProperty oldProp, CustomDocumentProperty newProp)
        {
            this.Master.ReplaceCustomProperty(oldProp, newProp);
        }
        public bool RemoveCustomProperty(CustomDocumentProperty property)
        {
            return this.Master.RemoveCustomProperty(property);
        }
        public void AddCustomProperty(CustomDocumentProperty property)
        {
            this.Master.AddCustomProperty(property);
        }
        public bool TryFindCustomPropertyByName(string propertyName, out CustomDocumentProperty property)
        {
            return this.Master.TryFindCustomPropertyByName(propertyName, out property);
        }
        public void SetCustomPropertyValue(string propertyName, object value)
        {
            this.Master.SetCustomPropertyValue(propertyName, value);
        }

        /// <summary>
        /// Each call maps Original's units through GetOccurrence with no caching. Both
        /// detail-settings properties below follow the same pattern.
        /// </summary>
        public IDocumentUnits DocumentUnits
        {
            get { return GetOccurrence<IDocumentUnits>(Original.DocumentUnits); }
        }
        public IDocumentDetailSettings DocumentDetailSettings
        {
            get { return GetOccurrence<IDocumentDetailSettings>(Original.DocumentDetailSettings); }
        }
        public IDocumentDetailSettings DemandDocumentDetailSettings
        {
            get { return GetOccurrence<IDocumentDetailSettings>(Original.DemandDocumentDetailSettings); }
        }

        public ICollection<IMaterial> Materials
        {
            get { return GetChildren<IMaterial>(); }
        }

        /// <summary>
        /// Unlike Materials, which uses GetChildren, the default material is taken straight from
        /// Master with no GetOccurrence mapping.
        /// </summary>
        public IMaterial DefaultMaterial
        {
            get { return Master.DefaultMaterial; }
        }

        public TopViewDirection TopViewDirection
        {
            get { return Master.TopViewDirection; }
        }

        /// <summary>
        /// Generic and non-generic interface views resolve to the same accessors. Units use
        /// DocumentUnits for both GetUnitsEval and DemandUnitsEval, while detail settings keep
        /// demand and plain separate.
        /// </summary>
        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings => this.DocumentDetailSettings;
        IDocumentDetailSettings IHasDetailSettings<IDocumentDetailSettings>.DemandSettings => this.DemandDocumentDetailSettings;

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings => this.DemandDocumentDetailSettings;

        IObjectUnits IHasEvaluationWithUnits<IObjectUnits>.GetUnitsEval => this.DocumentUnits;
        IObjectUnits IHasEvaluationWithUnits<IObjectUnits>.DemandUnitsEval => this.DocumentUnits;


        public IDocumentDetailSettings DetailSettings => this.DocumentDetailSettings;

        public IDocumentDetailSettings DemandSettings => this.DemandDocumentDetailSettings;

        IDetailSettings IHasDetailSettings.DetailSettings => this.DocumentDetailSettings;

        public IDocumentUnits GetUnitsEval => this.DocumentUnits;

        public IDocumentUnits DemandUnitsEval => this.DocumentUnits;

        IObjectUnits IHasEvaluationWithUnits.GetUnitsEval => this.DocumentUnits;
    }
}
