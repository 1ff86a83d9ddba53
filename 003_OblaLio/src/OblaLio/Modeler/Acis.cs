namespace OblaLio.Modeler
{
    public static partial class Acis
    {
        /// <summary>
        /// Calling Start again replaces the adapter; Modeler returns null until Start has run.
        /// </summary>
        public static void Start(ModelerStartArguments startArguments)
        {
            m_modeler = new global::AcisModeler(startArguments);
        }

        public static IModeler Modeler
        {
            get
            {
                return m_modeler;
            }
        }

        private static global::AcisModeler m_modeler = null;

        // The body queries Body calls here that the decompile does not hold. Each is done by the kernel, which is a
        // stand-in here: no extreme point, no mass properties (zero volume, the origin, no axes, no accuracy), no
        // faces, no rendering.
        internal static bool GetBodyExtremePoint(Body body, OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, OblaLio.Geometry.ModelerBehavior modelerBehavior, out OblaLio.Geometry.Point3D extremePoint)
        {
            extremePoint = default;
            return false;
        }

        internal static unsafe bool CalculateMassProperties(BODY* acisBody, out double volumeOrArea, out OblaLio.Geometry.Point3D centerOfMass, bool doAxes, out System.Collections.Generic.IList<OblaLio.Collections.Pair<double, OblaLio.Geometry.Direction>> principalMomentsAndAxes, out double relAccy, string journalName)
        {
            volumeOrArea = 0.0;
            centerOfMass = OblaLio.Geometry.Point3D.Origin;
            principalMomentsAndAxes = doAxes ? new System.Collections.Generic.List<OblaLio.Collections.Pair<double, OblaLio.Geometry.Direction>>() : null;
            relAccy = 0.0;
            return false;
        }

        /// <summary>
        /// The faces of the entity (a body: its faces), in the kernel's walk order.
        /// </summary>
        internal static unsafe System.Collections.Generic.ICollection<IFace> EntityGetFaces(ENTITY* entity)
        {
            var faces = new System.Collections.Generic.List<IFace>();
            if (entity != null && global::Module1.is_BODY(entity) != 0)
            {
                using (var e = new global::BodyFacesEnumerator(Body.GetBody((BODY*)entity)))
                    while (e.MoveNext())
                        faces.Add(e.Current);
            }
            return faces;
        }

        internal static unsafe IBodyRendering FacetBodyWithText(BODY* acisBody, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<IFace, System.Collections.Generic.IList<System.Collections.Generic.IList<ISolidBody>>>> faceToText, System.Collections.Generic.Dictionary<IFace, OblaLio.Collections.Pair<bool, System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve>>> creases, OblaLio.Geometry.TessellationInfo tessellationInfo)
        {
            return null;
        }
    }
}
