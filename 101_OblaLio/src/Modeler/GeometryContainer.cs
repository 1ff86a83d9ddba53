using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// What a modeler file load gives: the solid and sheet bodies, wire, axis and work-plane
    /// bodies, points and coordinate frames, and the data the translators read with them.
    /// The container holds the bodies; it neither copies nor disposes them.
    /// </summary>
    public class GeometryContainer
    {
        public GeometryContainer()
        {
            Bodies = new List<ISolidBody>();
            WireBodies = new List<ISolidBody>();
            AxisWireBodies = new List<ISolidBody>();
            WorkPlaneBodies = new List<ISolidBody>();
            Points = new List<Point3D>();
            WcsFrames = new List<KeyValuePair<IFrame, string>>();
            LatticeDensityMap = new Dictionary<ISolidBody, LatticeDensityData>();
            ImportedMaterials = new List<IList<Triple<string, string, string>>>();
            NamedSelectionAttributeData = new List<NamedSelectionData>();
            WeldData = new List<IWeldData>();
            UserDefinedAttributeData = new List<UdaData>();
            ImportedBeamProfileData = new List<ImportedBeamProfileData>();
            ImportedProfileOrientDataList = new List<ImportedProfileOrientData>();
            ImportedFacetDataList = new List<FacetData>();
            ParameterData = new List<ParametersData>();
        }

        /// <summary>
        /// A container over the lists a translator filled, in the order of the container's lists:
        /// the solid and sheet, wire, axis and work-plane bodies, the frames and points, then the
        /// data read with them. The lists are held, not copied.
        /// </summary>
        public GeometryContainer(IList<ISolidBody> bodies, IList<ISolidBody> wireBodies, IList<ISolidBody> axisWireBodies,
            IList<ISolidBody> workPlaneBodies, IList<KeyValuePair<IFrame, string>> wcsFrames, IList<Point3D> points,
            IList<UdaData> userDefinedAttributeData, IList<NamedSelectionData> namedSelectionAttributeData,
            IList<ParametersData> parameterData, IList<IWeldData> weldData, IList<ImportedBeamProfileData> importedBeamProfileData,
            IList<ImportedProfileOrientData> importedProfileOrientDataList, IList<FacetData> importedFacetDataList,
            IDictionary<ISolidBody, LatticeDensityData> latticeDensityMap, IList<IList<Triple<string, string, string>>> importedMaterials)
        {
            Bodies = bodies;
            WireBodies = wireBodies;
            AxisWireBodies = axisWireBodies;
            WorkPlaneBodies = workPlaneBodies;
            Points = points;
            WcsFrames = wcsFrames;
            LatticeDensityMap = latticeDensityMap;
            ImportedMaterials = importedMaterials;
            NamedSelectionAttributeData = namedSelectionAttributeData;
            WeldData = weldData;
            UserDefinedAttributeData = userDefinedAttributeData;
            ImportedBeamProfileData = importedBeamProfileData;
            ImportedProfileOrientDataList = importedProfileOrientDataList;
            ImportedFacetDataList = importedFacetDataList;
            ParameterData = parameterData;
        }

        public IList<ISolidBody> Bodies { get; }

        public IList<ISolidBody> WireBodies { get; }

        public IList<ISolidBody> AxisWireBodies { get; }

        public IList<ISolidBody> WorkPlaneBodies { get; }

        public IList<Point3D> Points { get; }

        public IList<KeyValuePair<IFrame, string>> WcsFrames { get; }

        public IDictionary<ISolidBody, LatticeDensityData> LatticeDensityMap { get; }

        /// <summary>
        /// One list of material properties (name, value, unit) per imported material.
        /// </summary>
        public IList<IList<Triple<string, string, string>>> ImportedMaterials { get; }

        public IList<NamedSelectionData> NamedSelectionAttributeData { get; }

        public IList<IWeldData> WeldData { get; }

        public IList<UdaData> UserDefinedAttributeData { get; }

        public IList<ImportedBeamProfileData> ImportedBeamProfileData { get; }

        public IList<ImportedProfileOrientData> ImportedProfileOrientDataList { get; }

        public IList<FacetData> ImportedFacetDataList { get; }

        /// <summary>
        /// The parameters (name and value) read with the bodies.
        /// </summary>
        public IList<ParametersData> ParameterData { get; }

        /// <summary>
        /// Every body the container holds, of all kinds: solids and sheets first, then wire, axis
        /// and work-plane bodies.
        /// </summary>
        public ICollection<ISolidBody> AllBodies
        {
            get
            {
                var all = new List<ISolidBody>(Bodies);
                all.AddRange(WireBodies);
                all.AddRange(AxisWireBodies);
                all.AddRange(WorkPlaneBodies);
                return all;
            }
        }

        /// <summary>
        /// True when the container holds no bodies, points or frames.
        /// </summary>
        public bool IsEmpty()
        {
            return Bodies.Count == 0 && WireBodies.Count == 0 && AxisWireBodies.Count == 0 &&
                   WorkPlaneBodies.Count == 0 && Points.Count == 0 && WcsFrames.Count == 0;
        }

        /// <summary>
        /// Empties the container; the bodies it held are left as they are.
        /// </summary>
        public void Clear()
        {
            Bodies.Clear();
            WireBodies.Clear();
            AxisWireBodies.Clear();
            WorkPlaneBodies.Clear();
            Points.Clear();
            WcsFrames.Clear();
            LatticeDensityMap.Clear();
            ImportedMaterials.Clear();
            NamedSelectionAttributeData.Clear();
            WeldData.Clear();
            UserDefinedAttributeData.Clear();
            ImportedBeamProfileData.Clear();
            ImportedProfileOrientDataList.Clear();
            ImportedFacetDataList.Clear();
        }

        /// <summary>
        /// Appends everything other holds; the bodies are shared, not copied.
        /// </summary>
        public void Add(GeometryContainer other)
        {
            AddAll(Bodies, other.Bodies);
            AddAll(WireBodies, other.WireBodies);
            AddAll(AxisWireBodies, other.AxisWireBodies);
            AddAll(WorkPlaneBodies, other.WorkPlaneBodies);
            AddAll(Points, other.Points);
            AddAll(WcsFrames, other.WcsFrames);
            foreach (KeyValuePair<ISolidBody, LatticeDensityData> pair in other.LatticeDensityMap)
                LatticeDensityMap[pair.Key] = pair.Value;
            AddAll(ImportedMaterials, other.ImportedMaterials);
            AddAll(NamedSelectionAttributeData, other.NamedSelectionAttributeData);
            AddAll(WeldData, other.WeldData);
            AddAll(UserDefinedAttributeData, other.UserDefinedAttributeData);
            AddAll(ImportedBeamProfileData, other.ImportedBeamProfileData);
            AddAll(ImportedProfileOrientDataList, other.ImportedProfileOrientDataList);
            AddAll(ImportedFacetDataList, other.ImportedFacetDataList);
        }

        /// <summary>
        /// A new container with a transformed copy of each body and point, so that one loaded
        /// file can be placed several times; the lattice densities follow the copies and the
        /// materials are shared. This container is left unchanged.
        /// </summary>
        public GeometryContainer TransformedCopy(Matrix transform)
        {
            var copy = new GeometryContainer();
            CopyBodies(Bodies, copy.Bodies, transform, copy.LatticeDensityMap);
            CopyBodies(WireBodies, copy.WireBodies, transform, copy.LatticeDensityMap);
            CopyBodies(AxisWireBodies, copy.AxisWireBodies, transform, copy.LatticeDensityMap);
            CopyBodies(WorkPlaneBodies, copy.WorkPlaneBodies, transform, copy.LatticeDensityMap);
            foreach (Point3D point in Points)
                copy.Points.Add(transform * point);
            AddAll(copy.ImportedMaterials, ImportedMaterials);
            return copy;
        }

        void CopyBodies(IList<ISolidBody> from, IList<ISolidBody> to, Matrix transform,
            IDictionary<ISolidBody, LatticeDensityData> densities)
        {
            foreach (ISolidBody body in from)
            {
                ISolidBody bodyCopy = body.Copy(null);
                bodyCopy.Transform(transform);
                to.Add(bodyCopy);
                LatticeDensityData density;
                if (LatticeDensityMap.TryGetValue(body, out density))
                    densities.Add(bodyCopy, density);
            }
        }

        static void AddAll<T>(IList<T> to, IEnumerable<T> from)
        {
            foreach (T item in from)
                to.Add(item);
        }
    }
}
