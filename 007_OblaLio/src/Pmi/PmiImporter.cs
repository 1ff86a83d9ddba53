using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The product and manufacturing information a translator reads from a file, passed to the
    /// program in a side file beside the translated body (MakePmiXmlFileName): the annotation sets
    /// of a part with their planes and annotations, its reference geometry and custom properties.
    /// After loading, the program maps the entity markups of the annotations to its faces and
    /// edges (Entities) and its patterns (Patterns); those maps are not saved.
    /// </summary>
    [Serializable]
    public class PmiImporter : List<AnnotationSet>
    {
        private const string AttributePrefix = "<PMI:";
        private const string AttributeSuffix = ">";

        private readonly List<PmiReferenceGeometry> referenceGeometryList = new List<PmiReferenceGeometry>();
        private readonly List<CustomUserProperty> customUserProperties = new List<CustomUserProperty>();

        [NonSerialized]
        private Dictionary<string, object> entities = new Dictionary<string, object>();

        [NonSerialized]
        private Dictionary<Pattern, object> patterns;

        public PmiImporter(Unit unit)
            : this(GetUnitScale(unit))
        {
            Unit = unit;
        }

        protected PmiImporter(double unitScale)
        {
            UnitScale = unitScale;
        }

        public Unit Unit { get; private set; }

        /// <summary>
        /// The file's length units per meter.
        /// </summary>
        public double UnitScale { get; private set; }

        /// <summary>
        /// Every annotation of every set, by id.
        /// </summary>
        public IDictionary<int, PmiAnnotation> Annotations
        {
            get
            {
                var annotations = new Dictionary<int, PmiAnnotation>();
                foreach (AnnotationSet set in this)
                {
                    foreach (AnnotationView view in set)
                    {
                        foreach (PmiAnnotation annotation in view)
                            annotations[annotation.Id] = annotation;
                    }
                }
                return annotations;
            }
        }

        /// <summary>
        /// The program's faces and edges (and sketch curves) by their entity markup.
        /// </summary>
        public Dictionary<string, object> Entities
        {
            get { return entities ?? (entities = new Dictionary<string, object>()); }
            set { entities = value; }
        }

        /// <summary>
        /// The patterns made in the program for the annotations' patterns.
        /// </summary>
        public Dictionary<Pattern, object> Patterns
        {
            get { return patterns; }
            set { patterns = value; }
        }

        public List<PmiReferenceGeometry> ReferenceGeometryList
        {
            get { return referenceGeometryList; }
        }

        public List<CustomUserProperty> CustomUserProperties
        {
            get { return customUserProperties; }
        }

        public bool HasHiddenAnnotations
        {
            get
            {
                foreach (PmiAnnotation annotation in Annotations.Values)
                {
                    if (annotation.Hidden)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Whether some annotation can only be shown by its drawn polylines.
        /// </summary>
        public bool HasPolylineAnnotations
        {
            get
            {
                foreach (PmiAnnotation annotation in Annotations.Values)
                {
                    if (!annotation.IsValid)
                        return true;
                }
                return false;
            }
        }

        public void AddReferenceGeometry(PmiReferenceGeometry referenceGeometry)
        {
            referenceGeometryList.Add(referenceGeometry);
        }

        public void AddCustomUserProperty(CustomUserProperty property)
        {
            customUserProperties.Add(property);
        }

        public void Save(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
                new BinaryFormatter().Serialize(stream, this);
        }

        public static PmiImporter Load(string fileName)
        {
            return Load<PmiImporter>(fileName);
        }

        protected static T Load<T>(string fileName) where T : PmiImporter
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                T data = new BinaryFormatter().Deserialize(stream) as T;
                if (data == null)
                    throw new SerializationException(string.Format("{0} holds no {1}.", fileName, typeof(T).Name));
                return data;
            }
        }

        /// <summary>
        /// The side file of the PMI read for the body file.
        /// </summary>
        public static string MakePmiXmlFileName(string bodyFileName)
        {
            return bodyFileName + ".PMI.xml";
        }

        /// <summary>
        /// The side file of the model views read for the body file.
        /// </summary>
        public static string MakePmiModelViewFileName(string bodyFileName)
        {
            return bodyFileName + ".PMIModelView.xml";
        }

        /// <summary>
        /// The markup of an entity id, set as a face's or edge's attribute so that annotations
        /// find it: PmiAttributeValuePrefix, the id, PmiAttributeValueSuffix. A name set after the
        /// markup follows the suffix.
        /// </summary>
        public static string PmiAttributeValueMarkup(string id)
        {
            return AttributePrefix + id + AttributeSuffix;
        }

        public static string PmiAttributeValuePrefix()
        {
            return AttributePrefix;
        }

        public static string PmiAttributeValueSuffix()
        {
            return AttributeSuffix;
        }

        /// <summary>
        /// Length units per meter of a unit; 1 for a unit not given.
        /// </summary>
        public static double GetUnitScale(Unit unit)
        {
            switch (unit)
            {
                case Unit.Nanometer: return 1e9;
                case Unit.Micrometer: return 1e6;
                case Unit.Millimeter: return 1e3;
                case Unit.Centimeter: return 1e2;
                case Unit.Decimeter: return 1e1;
                case Unit.Kilometer: return 1e-3;
                case Unit.Microinch: return 1.0 / 0.0254e-6;
                case Unit.Mil: return 1.0 / 0.0254e-3;
                case Unit.Inch: return 1.0 / 0.0254;
                case Unit.Foot: return 1.0 / 0.3048;
                case Unit.Mile: return 1.0 / 1609.344;
                default: return 1.0;
            }
        }
    }
}
