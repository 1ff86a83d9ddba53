using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The evaluation of a <see cref="MaterialDef"/>: a named material with its density and properties, kept under
    /// the document settings and assigned to bodies, meshes, beams and parts by id.
    /// </summary>
    public class BodyMaterial : Evaluation, IMaterial
    {
        /// <summary>
        /// The density of a material whose density is not known.
        /// </summary>
        public const double UnknownMaterialDensity = 0.0;

        /// <summary>
        /// The name the document's default material shows.
        /// </summary>
        public static string UnknownMaterialName
        {
            get { return Properties.Resources.UnknownMaterialName; }
        }

        protected internal BodyMaterial(IEvalContext context, MaterialDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Creates a material under the document settings and returns its evaluation in their context.
        /// </summary>
        public static IMaterial Create(IDocumentSettings settings, string name, double density, MaterialProperties properties = null)
        {
            return ((IMaterialDef)new MaterialDef(settings.Definition, name, density, properties)).GetEvaluation(settings.Context);
        }

        /// <summary>
        /// The materials of that name in every open document.
        /// </summary>
        public static IList<IMaterial> FindExistMaterialsByName(string name)
        {
            List<IMaterial> materials = new List<IMaterial>();
            foreach (IEvalContext context in DocManager.Instance.EvalContexts)
            {
                IDocumentSettings settings = DocumentSettings.GetDocumentSettings(context);
                if (settings != null)
                {
                    materials.AddRange(settings.Materials.Where(material => material.Name == name));
                }
            }

            return materials;
        }

        /// <summary>
        /// Gives the material the subject's definition refers to: the cached one while it still is that material,
        /// else the one found by the definition's material id, else the document's default material.
        /// </summary>
        public static IMaterial GetSuitableMaterial(IMaterial material, IHasMaterial subject)
        {
            ObjectId materialId = ((IHasMaterialDef)subject.Definition).MaterialId;
            if (materialId.IsEmpty)
            {
                return material != null && material.IsDefaultMaterial && !material.IsDeleted ? material : DocumentSettings.GetDocumentSettings(subject).DefaultMaterial;
            }

            if (material != null && !material.IsDefaultMaterial && material.Id == materialId && !material.IsDeleted)
            {
                return material;
            }

            IMaterial assigned = subject.Context.GetEvaluation(materialId) as IMaterial;
            return assigned != null && !assigned.IsDeleted ? assigned : DocumentSettings.GetDocumentSettings(subject).DefaultMaterial;
        }

        /// <summary>
        /// Makes the subject's definition refer to the material (to none for null or the default material) and
        /// returns the material the subject then has.
        /// </summary>
        public static IMaterial AssignMaterial(IMaterial material, IHasMaterial subject)
        {
            ((IHasMaterialDef)subject.Definition).MaterialId = material == null || material.IsDefaultMaterial ? ObjectId.Empty : material.Id;
            return GetSuitableMaterial(material, subject);
        }

        /// <summary>
        /// A material has no visual appearance, so it never produces occurrences.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public new IMoniker<IMaterial> Moniker
        {
            get { return GetMoniker<IMaterial>(Context); }
        }

        public new IMoniker<IMaterial> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IMaterial>(sourceContext);
        }

        public new IMaterialDef Definition
        {
            get { return (IMaterialDef)base.Definition; }
        }

        public new IDocumentSettings Parent
        {
            get { return (IDocumentSettings)base.Parent; }
            set { base.Parent = value; }
        }

        public string Name
        {
            get { return Definition.Name; }
            set { Definition.Name = value; }
        }

        public double Density
        {
            get { return Definition.Density; }
            set { Definition.Density = value; }
        }

        public bool IsFluid
        {
            get { return Definition.IsFluid; }
            set { Definition.IsFluid = value; }
        }

        public bool IsDefaultMaterial
        {
            get { return false; }
        }

        public MaterialProperties MaterialProperties
        {
            get { return Definition.MaterialProperties; }
            set { Definition.MaterialProperties = value; }
        }

        public MaterialGaugeTable MaterialGaugeTable
        {
            get { return Definition.MaterialGaugeTable; }
            set { Definition.MaterialGaugeTable = value; }
        }
    }
}
