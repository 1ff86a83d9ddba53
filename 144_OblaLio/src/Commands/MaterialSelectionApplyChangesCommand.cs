using System.Collections.Generic;
using System.Linq;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    /// <summary>
    /// Applies the material chosen in the material selection to the objects the material properties show: the
    /// material (its name, properties and gauge table, as the xml of a library material gives them) is the
    /// document's material of that name, made when the document has none, and every live target is given it. The
    /// xml travels in the journal.
    /// </summary>
    public sealed class MaterialSelectionApplyChangesCommand : ICommand, IJournalCommand
    {
        private readonly string xml;
        private readonly IDocumentSettings settings;
        private readonly ICollection<IHasMaterial> targets;
        private readonly MaterialFromXML material;

        /// <summary>Gives the targets of the properties the material the xml describes; false when there is nothing to apply.</summary>
        public static bool Execute(string xml, IDocumentSettings settings, IMaterialPropertiesProxy proxy)
        {
            if (string.IsNullOrEmpty(xml) || settings == null || proxy == null)
                return false;
            MaterialFromXMLProxy materialProxy = XmlNoNamespaceWriter.FromXmlString<MaterialFromXMLProxy>(xml);
            if (materialProxy == null)
                return false;
            return Session.Current.ExecuteCommand(new MaterialSelectionApplyChangesCommand(xml, settings, proxy.MaterialTargets.ToList(), materialProxy.GetMaterialFromXML()));
        }

        public MaterialSelectionApplyChangesCommand(string xml, IDocumentSettings settings, ICollection<IHasMaterial> targets, MaterialFromXML material)
        {
            Argument.IsNotNull("settings", settings);
            Argument.IsNotNull("targets", targets);
            Argument.IsNotNull("material", material);
            this.xml = xml;
            this.settings = settings;
            this.targets = targets.Where(t => t != null).ToList();
            this.material = material;
        }

        /// <summary>The document material given to the targets, once the command has run.</summary>
        public IMaterial AppliedMaterial { get; private set; }

        public string Name
        {
            get { return "Change Material Properties"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IHasMaterial> live = targets.Where(t => !t.IsDeleted).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);

            IMaterial documentMaterial = settings.Materials.FirstOrDefault(m => !m.IsDeleted && m.Name == material.Name);
            if (documentMaterial == null)
            {
                double density = BodyMaterial.UnknownMaterialDensity;
                if (material.MaterialProperties != null)
                {
                    Dictionary<MaterialPropertyType, double?> complexProperties;
                    double? value;
                    material.MaterialProperties.GetComplexProperties(out complexProperties, out value);
                    if (value.HasValue)
                        density = value.Value;
                }
                documentMaterial = BodyMaterial.Create(settings, material.Name, density, material.MaterialProperties);
            }
            foreach (IHasMaterial target in live)
                BodyMaterial.AssignMaterial(documentMaterial, target);
            AppliedMaterial = documentMaterial;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>The material's xml, as the journal step reads it.</summary>
        public string Signature
        {
            get { return JournalHelper.BuildOptionsString(xml); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
