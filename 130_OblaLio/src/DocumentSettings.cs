using System;
using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// Finds the document's settings root (units, detail settings, materials, surface finish
	/// templates). Each document holds one settings definition, the root of its own section.
	/// An instance is the evaluation of that definition.
	/// </summary>
	public class DocumentSettings : Evaluation, IDocumentSettings
	{
		/// <summary>
		/// The section whose root is the document's settings definition.
		/// </summary>
		public static readonly DocSection DocSection = DocSection.DemandDocSection(new Guid("2d190f74-dc17-49cc-a265-d0730c02317e"));

		/// <summary>
		/// Returns null when the document has no settings definition.
		/// </summary>
		public static IDocumentSettingsDef GetDocumentSettingsDef(IDocument doc)
		{
			return (IDocumentSettingsDef)doc.GetRoot(DocSection);
		}

		/// <summary>
		/// Returns null when the context's document has no settings definition.
		/// </summary>
		public static IDocumentSettings GetDocumentSettings(IEvalContext context)
		{
			return (IDocumentSettings)context.GetRoot(DocSection);
		}

		public static IDocumentSettings GetDocumentSettings(IEvaluation obj)
		{
			Argument.IsNotNull("obj", obj);
			return GetDocumentSettings(obj.Context);
		}

		private DefaultMaterial defaultMaterial;

		protected internal DocumentSettings(IEvalContext context, IDocumentSettingsDef def)
			: base(context, def)
		{
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new DocumentSettingsOcc(instance, this);
		}

		public IMoniker<IDocumentSettings> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IDocumentSettings>(sourceContext);
		}

		public new IMoniker<IDocumentSettings> Moniker
		{
			get { return GetMoniker<IDocumentSettings>(Context); }
		}

		public new IDocumentSettingsDef Definition
		{
			get { return (IDocumentSettingsDef)base.Definition; }
		}

		public IDocumentUnits DocumentUnits
		{
			get { return FirstChild<IDocumentUnits>(); }
		}

		public IDocumentDetailSettings DocumentDetailSettings
		{
			get { return FirstChild<IDocumentDetailSettings>(); }
		}

		/// <summary>
		/// Creates the document's detail settings from the user's when the document has none.
		/// </summary>
		public IDocumentDetailSettings DemandDocumentDetailSettings
		{
			get { return DocumentDetailSettings ?? OblaLio.DocumentDetailSettings.Create(this, UserSettings.Default.DetailSettings); }
		}

		/// <summary>
		/// Creates the document's units from the user's default units when the document has none.
		/// </summary>
		public IDocumentUnits DemandUnitsEval
		{
			get
			{
				IDocumentUnits units = DocumentUnits;
				if (units != null)
					return units;
				UserSettings settings = UserSettings.Default;
				return OblaLio.DocumentUnits.Create(this, settings.DefaultUnits, settings.DefaultAlternateUnits, settings.DefaultUnits, settings.DefaultAlternateUnits);
			}
		}

		public IDocumentUnits GetUnitsEval => this.DocumentUnits;

		public ICollection<IMaterial> Materials
		{
			get { return GetChildren<IMaterial>(); }
		}

		public ICollection<ISurfaceFinishTemplate> SurfaceFinishTemplates
		{
			get { return GetChildren<ISurfaceFinishTemplate>(); }
		}

		/// <summary>
		/// The material of bodies that have none; it lives under these settings to have a moniker.
		/// </summary>
		public IMaterial DefaultMaterial
		{
			get
			{
				if (defaultMaterial == null)
					defaultMaterial = new DefaultMaterial(this);
				return defaultMaterial;
			}
		}

		public TopViewDirection TopViewDirection
		{
			get { return Definition.TopViewDirection; }
		}

		public void SetPropertyValue(DocumentPropertyName propName, object value)
		{
			Context.Document.Properties.SetValue(propName, value);
		}

		public void SetCustomPropertyValue(CustomDocumentProperty property, object value)
		{
			if (property is CustomDocumentTextProperty textProperty)
				textProperty.SetValue(Convert.ToString(value));
			else if (property is CustomDocumentBoolProperty boolProperty)
				boolProperty.SetValue(Convert.ToBoolean(value));
			else if (property is CustomDocumentDateProperty dateProperty)
				dateProperty.SetValue(Convert.ToDateTime(value));
			else if (property is CustomDocumentNumberProperty numberProperty)
				numberProperty.SetValue(Convert.ToDouble(value));
		}

		public void SetCustomPropertyName(CustomDocumentProperty property, string name)
		{
			property.Name = name;
		}

		public void ReplaceCustomProperty(CustomDocumentProperty oldProp, CustomDocumentProperty newProp)
		{
			Context.Document.CustomProperties.Replace(oldProp, newProp);
		}

		public bool RemoveCustomProperty(CustomDocumentProperty property)
		{
			return Context.Document.CustomProperties.Properties.Remove(property);
		}

		public void AddCustomProperty(CustomDocumentProperty property)
		{
			CustomDocumentProperties properties = Context.Document.CustomProperties;
			properties.Properties.Add(property);
			property.Document = properties.Document;
		}

		public bool TryFindCustomPropertyByName(string propertyName, out CustomDocumentProperty property)
		{
			foreach (CustomDocumentProperty current in Context.Document.CustomProperties.Properties)
			{
				if (current.Name == propertyName)
				{
					property = current;
					return true;
				}
			}
			property = null;
			return false;
		}

		/// <summary>
		/// A property that is not there is added, of the kind the value is (text, yes/no, date, else number).
		/// </summary>
		public void SetCustomPropertyValue(string propertyName, object value)
		{
			CustomDocumentProperty property;
			if (!TryFindCustomPropertyByName(propertyName, out property))
			{
				if (value is string)
					property = new CustomDocumentTextProperty(propertyName);
				else if (value is bool)
					property = new CustomDocumentBoolProperty(propertyName);
				else if (value is DateTime)
					property = new CustomDocumentDateProperty(propertyName);
				else
					property = new CustomDocumentNumberProperty(propertyName);
				AddCustomProperty(property);
			}
			SetCustomPropertyValue(property, value);
		}

		private TChild FirstChild<TChild>() where TChild : class, IEvaluation
		{
			IList<TChild> children = GetChildren<TChild>();
			return children.Count > 0 ? children[0] : null;
		}

		IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings => this.DocumentDetailSettings;
		IDocumentDetailSettings IHasDetailSettings<IDocumentDetailSettings>.DemandSettings => this.DemandDocumentDetailSettings;

		IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings => this.DemandDocumentDetailSettings;

		IObjectUnits IHasEvaluationWithUnits<IObjectUnits>.GetUnitsEval => this.DocumentUnits;
		IObjectUnits IHasEvaluationWithUnits<IObjectUnits>.DemandUnitsEval => this.DemandUnitsEval;

		public IDocumentDetailSettings DetailSettings => this.DocumentDetailSettings;

		public IDocumentDetailSettings DemandSettings => this.DemandDocumentDetailSettings;

		IDetailSettings IHasDetailSettings.DetailSettings => this.DocumentDetailSettings;

		IObjectUnits IHasEvaluationWithUnits.GetUnitsEval => this.DocumentUnits;
	}
}
