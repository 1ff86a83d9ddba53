/*
 * Supplies surface finish templates for document settings and makes sure a default exists.
 * DemandDefaultTemplate first builds three standard templates from a shared table of field names,
 * if the parent has none, and then picks the one named by TemplateNames[0]. Each template pairs
 * field names with positions by index in its definition. The instance members read that definition
 * through the typed Definition override.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class SurfaceFinishTemplate : Evaluation, ISurfaceFinishTemplate
    {
        /// <summary>
        /// A public method that will attempt to retrieve the existing default <see cref="ISurfaceFinishTemplate"/> 
        /// for a given <see cref="IDocumentSettings"/> object and if no default exists then creates one.
        /// </summary>
        /// <param name="parent">The parent IDocumentSettings object</param>
        /// <returns>The default ISurfaceFinishTemplate or one that was created</returns>
        public static ISurfaceFinishTemplate DemandDefaultTemplate(IDocumentSettings parent)
        {
            // Check to create the standard templates if none exist
            if (parent.SurfaceFinishTemplates.Count == 0)
                CreateStandardTemplates(parent);
            
            // Falls back to the first template listed, so a collection without a "Standard" entry
            // still yields a result, and an empty collection yields null.
            ISurfaceFinishTemplate defaultTemplate = null;
            foreach (ISurfaceFinishTemplate template in parent.SurfaceFinishTemplates)
            {
                // initialize the default template
                if (defaultTemplate == null)
                    defaultTemplate = template;
                // This name has to match the string given to the first SurfaceFinishTemplateDef in
                // CreateStandardTemplates, or only the fallback is found.
                if (template.Name == TemplateNames[0])
                    return template;
            }
            return defaultTemplate;
        }

        /// <summary>
        /// Create the standard surface finish templates
        /// </summary>
        private static void CreateStandardTemplates(IDocumentSettings parent)
        {
            // Standard
            string[] fields1 = new string[]
            {
                StandardFieldNames[ 0 ],	// RoughnessValue
                StandardFieldNames[ 1 ],	// MinimumRoughnessValue
                StandardFieldNames[ 2 ],	// MinimumMaterialRemoval
                StandardFieldNames[ 3 ],	// ProductionMethod
                StandardFieldNames[ 4 ],	// AlternateRoughnessValue
                StandardFieldNames[7]  // DirectionOfLay
            };
            // Paired with fields1 by index, so both arrays must keep the same length and order,
            // six entries here.
            SurfaceFinishFieldPosition[] positions1 = new SurfaceFinishFieldPosition[]
            {
                new SurfaceFinishFieldPosition(0.5d, 3.3d, true, false),   // Roughness
                new SurfaceFinishFieldPosition(0.5d, 1.6d, true, false),
                new SurfaceFinishFieldPosition(-1.0d, 0.3d, true, false),
                new SurfaceFinishFieldPosition(2.5d, 3.3d, false, true),
                new SurfaceFinishFieldPosition(2.5d, 1.6d, false, true),
                new SurfaceFinishFieldPosition(1.1d, 0.3d, false, false)   // Lay
            };
            // The created definition is not kept here, so DemandDefaultTemplate can only find it
            // through parent.SurfaceFinishTemplates, as reached from parent.Definition.
            new SurfaceFinishTemplateDef(parent.Definition, "Standard", fields1, positions1);

            // Standard 2
            string[] fields2 = new string[]
            {
                StandardFieldNames[ 0 ],	// RoughnessValue
                StandardFieldNames[ 1 ],	// MinimumRoughnessValue
                StandardFieldNames[ 2 ],	// MinimumMaterialRemoval
                StandardFieldNames[ 3 ],	// ProductionMethod
                StandardFieldNames[ 4 ],	// AlternateRoughnessValue
                StandardFieldNames[ 5 ],	// AlternateRoughnessValue2
                StandardFieldNames[7]  // DirectionOfLay
            };
            // Adds one position for AlternateRoughnessValue2 in sixth place, giving seven entries
            // to match fields2.
            SurfaceFinishFieldPosition[] positions2 = new SurfaceFinishFieldPosition[]
            {
                new SurfaceFinishFieldPosition(0.5d, 3.3d, true, false),   // Roughness
                new SurfaceFinishFieldPosition(0.5d, 1.6d, true, false),
                new SurfaceFinishFieldPosition(-1.0d, 0.3d, true, false),
                new SurfaceFinishFieldPosition(2.5d, 3.3d, false, true),
                new SurfaceFinishFieldPosition(2.5d, 1.6d, false, true),
                new SurfaceFinishFieldPosition(2.5d, 0.3d, false, false),
                new SurfaceFinishFieldPosition(1.1d, 0.3d, false, false)   // Lay
            };
            new SurfaceFinishTemplateDef(parent.Definition, "Standard 2", fields2, positions2);

            // Standard 3
            string[] fields3 = new string[]
            {
                StandardFieldNames[ 0 ],	// RoughnessValue
                StandardFieldNames[ 1 ],	// MinimumRoughnessValue
                StandardFieldNames[ 2 ],	// MinimumMaterialRemoval
                StandardFieldNames[ 3 ],	// ProductionMethod
                StandardFieldNames[ 4 ],	// AlternateRoughnessValue
                StandardFieldNames[ 5 ],	// AlternateRoughnessValue2
                StandardFieldNames[ 6 ],	// AlternateRoughnessValue3
                StandardFieldNames[7]  // DirectionOfLay
            };
            // Eight positions to match fields3, with the four entries in fourth through seventh
            // place stepping down in y from 4.6 to 0.3 at x 3.3.
            SurfaceFinishFieldPosition[] positions3 = new SurfaceFinishFieldPosition[]
            {
                new SurfaceFinishFieldPosition(0.5d, 2.9d, true, false),   // Roughness
                new SurfaceFinishFieldPosition(0.5d, 1.6d, true, false),
                new SurfaceFinishFieldPosition(-1.0d, 0.3d, true, false),
                new SurfaceFinishFieldPosition(3.3d, 4.6d, false, true),
                new SurfaceFinishFieldPosition(3.3d, 2.9d, false, true),
                new SurfaceFinishFieldPosition(3.3d, 1.6d, false, true),
                new SurfaceFinishFieldPosition(3.3d, 0.3d, false, false),
                new SurfaceFinishFieldPosition(1.1d, 0.3d, false, false)   // Lay
            };
            new SurfaceFinishTemplateDef(parent.Definition, "Standard 3", fields3, positions3);
        }

        public SurfaceFinishTemplate(IEvalContext context, ISurfaceFinishTemplateDef def)
            : base(context, def)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// CreateStandardTemplates picks entries by index, so reordering this table changes which
        /// field each position belongs to.
        /// </summary>
        private static readonly string[] StandardFieldNames = new string[]
        {
            "RoughnessValue",
            "MinimumRoughnessValue",
            "MinimumMaterialRemoval",
            "ProductionMethod",
            "AlternateRoughnessValue",
            "AlternateRoughnessValue2",
            "AlternateRoughnessValue3",
            "DirectionOfLay"
        };

        /// <summary>
        /// Index 0 picks the default template in DemandDefaultTemplate, and the literals passed to
        /// SurfaceFinishTemplateDef must stay in sync with this list.
        /// </summary>
        public static readonly string[] TemplateNames = new string[]
        {
            "Standard",
            "Standard 2",
            "Standard 3"
        };

        public string Name
        {
            get { return this.Definition.Name; }
        }

        public IDictionary<string, SurfaceFinishFieldPosition> Fields
        {
            get
            {
                // A new dictionary is built on each read, so editing it does not change the
                // definition, and Add throws if two field names repeat.
                Dictionary<string, SurfaceFinishFieldPosition> collection = new Dictionary<string, SurfaceFinishFieldPosition>();
                // Needs FieldValues to be at least as long as FieldNames, or the indexer throws.
                for (int i = 0; i < this.Definition.FieldNames.Count; i++)
                    collection.Add(this.Definition.FieldNames[i], this.Definition.FieldValues[i]);
                return collection;
            }
        }

        public IList<string> FieldNames
        {
            get { return this.Definition.FieldNames; }
        }

        public IList<SurfaceFinishFieldPosition> FieldValues
        {
            get { return this.Definition.FieldValues; }
        }

        /// <summary>
        /// Counts the positions whose ForceTail is set, rebuilding the Fields dictionary on every
        /// call.
        /// </summary>
        public int RightSideFields
        {
            get
            {
                int count = 0;
                foreach (SurfaceFinishFieldPosition position in this.Fields.Values)
                {
                    if (position.ForceTail)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Uses the template's own context, while GetTargetMoniker resolves against the caller's
        /// context.
        /// </summary>
        public IMoniker<ISurfaceFinishTemplate> Moniker
        {
            get { return this.GetMoniker<ISurfaceFinishTemplate>(this.Context); }
        }

        public IMoniker<ISurfaceFinishTemplate> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISurfaceFinishTemplate>(sourceContext);
        }

        /// <summary>
        /// Hides the base property and casts, which throws if the evaluation was built with a
        /// definition that is not an ISurfaceFinishTemplateDef.
        /// </summary>
        public new ISurfaceFinishTemplateDef Definition
        {
            get { return (ISurfaceFinishTemplateDef)base.Definition; }
        }

        /// <summary>
        /// The getter casts the base parent, so a parent of another type fails here, and the setter
        /// stores the value through the base property.
        /// </summary>
        public new IDocumentSettings Parent
        {
            get { return (IDocumentSettings)base.Parent; }
            set { base.Parent = value; }
        }
    }
}
