/*
 * Represents one hole feature. It stores where the hole sits (a reference face moniker, a UV
 * parameter, a point, an alternate frame and the set of hole face monikers) and the hole's
 * dimensions, which are filled in by the creation info, by copying another definition or by
 * deserialization. Update resolves the face monikers and moves the reference face to a surviving
 * face that borders the hole. When the faces' update states change, it re-derives the parameters
 * and validates the geometry, and it then sets the cosmetic-thread flag from the document's thread
 * definitions. Every mutating path calls Backup() before it assigns. The static helpers check face
 * adjacency through an optional string-keyed cache, and AddDrillSize fills empty drill sizes from
 * hole parameter tables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;


using Serialization = OblaLio.Serialization;


namespace OblaLio
{
    /// <summary>
    /// Serialization is custom: GetObjectData writes named values and tags the stream as
    /// NominalHoleDef_v1, and SetObjectData reads them back from that type.
    /// </summary>
    [Serializable]
    public class NominalHoleDef : DefinitionWithUpdate, INominalHoleDef
    {
        IFrame alternateReferenceFrame;
        IMoniker<INominalFace> referenceFace;
        ParamUV uv;
        Point3D point;
        /// <summary>
        /// Each constructor and CopyContents builds its own set, so two definitions never share one
        /// face collection.
        /// </summary>
        Set<IMoniker<INominalFace>> faces;
        string seriesName;
        string fastenerName;
        ExtensibleEnum<HoleFit>? holeFit;
        /// <summary>
        /// Diameters are stored, while NominalHoleCreationInfo supplies radii; the constructor
        /// doubles them.
        /// </summary>
        double holeDiameter;
        string drillSize;
        double? holeDepth;
        double? counterboreDepth;
        double? counterboreDiameter;
        double? countersinkAngle;
        double? countersinkDiameter;
        double? drillPointAngle;
        ExtensibleEnum<HoleDepthMeasurementType>? depthMeasurement;
        private double? tapDepth;
        private bool cosmeticThread;

        /// <summary>
        /// Per-face update states from the last Update that re-derived parameters. It is not
        /// serialized and is reset to null on copy, so the first Update after a copy or a load
        /// always re-runs the parameter update and the validation.
        /// </summary>
        [NonSerialized] IList<ObjectId> faceUpdateStates;

        /// <summary>
        /// One key object is shared by every instance and returned from UpdateWorkerKey.
        /// </summary>
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        internal NominalHoleDef(IPartDef parent, IFrame alternateReferenceFrame, IMoniker<INominalFace> referenceFace, ParamUV uv, Point3D point, ICollection<IMoniker<INominalFace>> faces, NominalHoleCreationInfo creationInfo)
            : base(parent)
        {
            this.alternateReferenceFrame = alternateReferenceFrame;
            this.referenceFace = referenceFace;
            this.uv = uv;
            this.point = point;
            this.faces = new Set<IMoniker<INominalFace>>(faces);

            seriesName = creationInfo.SeriesName;
            fastenerName = creationInfo.FastenerName;
            holeFit = creationInfo.HoleFit;
            // Radius to diameter, e.g. HoleRadius 2.5 gives holeDiameter 5. Where a radius is
            // nullable, a null stays null under the lifted multiplication.
            holeDiameter = creationInfo.HoleRadius * 2;
            drillSize = creationInfo.DrillSize;
            holeDepth = creationInfo.HoleDepth;
            counterboreDepth = creationInfo.CounterboreDepth;
            counterboreDiameter = creationInfo.CounterboreRadius * 2;
            countersinkAngle = creationInfo.CountersinkAngle;
            countersinkDiameter = creationInfo.CountersinkRadius * 2;
            drillPointAngle = creationInfo.DrillPointAngle;
            depthMeasurement = creationInfo.DepthMeasurement;
            tapDepth = creationInfo.TapDepth;
            cosmeticThread = creationInfo.CosmeticThread;
        }

        /// <summary>
        /// Used by Clone(). It copies every value field but leaves faceUpdateStates null, so the
        /// clone re-validates on its first Update.
        /// </summary>
        protected NominalHoleDef(NominalHoleDef other)
            : base(other)
        {
            alternateReferenceFrame = other.alternateReferenceFrame;
            referenceFace = other.referenceFace;
            uv = other.uv;
            point = other.point;
            faces = new Set<IMoniker<INominalFace>>(other.faces);
            seriesName = other.seriesName;
            fastenerName = other.fastenerName;
            holeFit = other.holeFit;
            holeDiameter = other.holeDiameter;
            drillSize = other.drillSize;
            holeDepth = other.holeDepth;
            counterboreDepth = other.counterboreDepth;
            counterboreDiameter = other.counterboreDiameter;
            countersinkAngle = other.countersinkAngle;
            countersinkDiameter = other.countersinkDiameter;
            drillPointAngle = other.drillPointAngle;
            depthMeasurement = other.depthMeasurement;
            tapDepth = other.tapDepth;
            cosmeticThread = other.cosmeticThread;
            faceUpdateStates = null;
        }

        /// <summary>
        /// Does nothing when other is not a NominalHoleDef. Otherwise it records a backup first, so
        /// the overwrite can be restored, and then mirrors the copy constructor.
        /// </summary>
        public void CopyContents(IDefinitionWithCopyContents other)
        {
            NominalHoleDef otherTyped = other as NominalHoleDef;
            if (otherTyped == null)
                return;

            Backup();

            alternateReferenceFrame = otherTyped.alternateReferenceFrame;
            referenceFace = otherTyped.referenceFace;
            uv = otherTyped.uv;
            point = otherTyped.point;
            faces = new Set<IMoniker<INominalFace>>(otherTyped.faces);
            seriesName = otherTyped.seriesName;
            fastenerName = otherTyped.fastenerName;
            holeFit = otherTyped.holeFit;
            holeDiameter = otherTyped.holeDiameter;
            drillSize = otherTyped.drillSize;
            holeDepth = otherTyped.holeDepth;
            counterboreDepth = otherTyped.counterboreDepth;
            counterboreDiameter = otherTyped.counterboreDiameter;
            countersinkAngle = otherTyped.countersinkAngle;
            countersinkDiameter = otherTyped.countersinkDiameter;
            drillPointAngle = otherTyped.drillPointAngle;
            depthMeasurement = otherTyped.depthMeasurement;
            tapDepth = otherTyped.tapDepth;
            cosmeticThread = otherTyped.cosmeticThread;
            // The copied faces may carry different update states, so the cached states are
            // discarded to force re-derivation.
            faceUpdateStates = null;
        }

        #region IDefinition implementation

        public INominalHole GetEvaluation(IEvalContext context)
        {
            // The base evaluation is created by CreateEvaluation below, which always builds a
            // NominalHole, so the cast holds for evaluations made here.
            return (INominalHole)base.GetEvaluation(context);
        }

        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NominalHole(context, this);
        }

        public override sealed IDefinition Clone()
        {
            return new NominalHoleDef(this);
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Returns false when the base update fails, when no face moniker resolves, or when no
        /// adjacent reference face can be settled. It also returns false when the face states
        /// changed and the new geometry fails validation.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
                return false;
            IDocument doc = Document;
            IEvalContext context = DocManager.Instance.GetContext(doc);

            List<INominalFace> nomFaces = new List<INominalFace>();
            // Monikers that fail to resolve are skipped, so the hole can keep updating while only
            // some of its faces survive.
            foreach (IMoniker<INominalFace> moniker in faces)
            {
                INominalFace nomFace = moniker.Resolve(context);
                if (nomFace != null)
                    nomFaces.Add(nomFace);
            }
            if (nomFaces.Count == 0)
                return false;

            INominalFace referenceNomFace;
            if (!UpdateReferenceFace(context, nomFaces, out referenceNomFace))
                return false;

            // Parameters and validity are recomputed only when some face's update state differs
            // from the last recorded list. The states are stored before validation, so a later
            // Update with unchanged states skips both steps.
            List<ObjectId> faceUpdateStates = GetFaceUpdateStates(nomFaces);
            if (this.faceUpdateStates == null || !ListHelper.Equals(faceUpdateStates, this.faceUpdateStates))
            {
                TryUpdateHoleParameters(this, nomFaces);

                this.faceUpdateStates = faceUpdateStates;

                if (!IsValidHoleGeometry(this, referenceNomFace, nomFaces))
                    return false;
            }

            //We check if this hole is threaded, and set the flag accordingly as this is needed for the cosmetic thread calculation.
            bool cosmeticThread = false;
            // Searches non-deleted thread definitions for any whose ThreadedFaces includes one of
            // this hole's faces, and stops at the first match. The setter backs up only when the
            // flag actually changes.
            foreach (INominalThreadDef threadDef in Walk.Filter<INominalThreadDef>(doc.Definitions))
            {
                if (threadDef.IsDeleted)
                    continue;

                foreach (INominalFace nomFace in nomFaces)
                {
                    if (threadDef.ThreadedFaces.ContainsKey(nomFace.Moniker))
                    {
                        cosmeticThread = true;
                        break;
                    }
                }

                if (cosmeticThread)
                    break;
            }
            CosmeticThread = cosmeticThread;

            return true;
        }

        /// <summary>
        /// Chooses the reference face, which must border the hole faces. Candidates are the
        /// topological survivors of the stored reference face plus neighbouring faces of the hole
        /// that either coincide with a survivor or are planes containing the stored Point. The out
        /// value may be replaced even when the method returns false.
        /// </summary>
        bool UpdateReferenceFace(IEvalContext evalContext, ICollection<INominalFace> nomFaces, out INominalFace referenceNomFace)
        {
            referenceNomFace = referenceFace.Resolve(evalContext);
            ICollection<INominalFace> survivorReferenceNomFaces = referenceFace.ResolveSurvivors(evalContext);

            //Find any adjacent faces, including tangent faces. Then remove the ones that are not just bordering the hole.
            Set<INominalFace> adjacentNomFaces = new Set<INominalFace>();
            // Dead faces are skipped so that their adjacency is not queried.
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsAlive())
                    continue;
                adjacentNomFaces.AddRange(nomFace.AdjacentFaces);
            }
            // Hole faces and existing survivors are removed so that only other bordering faces
            // remain to be tested.
            adjacentNomFaces.RemoveRange(nomFaces);
            adjacentNomFaces.RemoveRange(survivorReferenceNomFaces);
            // The modifier allows removals while the set is being enumerated.
            using (CollectionModifier<INominalFace> modifier = adjacentNomFaces.GetModifier())
            {
                foreach (INominalFace adjacentNomFace in adjacentNomFaces)
                {
                    bool contained = false;
                    // GetSurface<IPlane> gives null for a non-planar face, which then can stay
                    // only by coinciding with a survivor.
                    IPlane adjacentFacePlane = adjacentNomFace.ModelerFace.GetSurface<IPlane>();
                    foreach (INominalFace survivorNomFace in survivorReferenceNomFaces)
                    {
                        if (GeometryComparisonHelper.CoincidentForms(adjacentNomFace.ModelerFace, survivorNomFace.ModelerFace))
                        {
                            contained = true;
                            break;
                        }
                    }
                    if (!contained && adjacentFacePlane != null)
                        contained = adjacentFacePlane.ContainsPoint(Point);
                    if (!contained)
                        modifier.Remove(adjacentNomFace);
                }
            }

            //Now add the remaining adjacent faces as reference face candidates, since they're topological survivors.
            CollectionHelper.AddRange(survivorReferenceNomFaces, adjacentNomFaces);

            //Finally find an adjacent survivor and set the reference face to it if needed.
            INominalFace candidateReferenceNomFace = FindAdjacentSurvior(survivorReferenceNomFaces, nomFaces);
            if (candidateReferenceNomFace == null)
                return false;
            // The resolved face is still a valid adjacent survivor, so nothing changes.
            if (candidateReferenceNomFace == referenceNomFace)
                return true;

            referenceNomFace = candidateReferenceNomFace;
            // Evaluates the new face at the stored UV. Only when the surface contains that point
            // are the moniker and the point replaced, and the UV itself is never changed here.
            Point3D candidateReferencePoint = candidateReferenceNomFace.ModelerFace.Evaluate(UV).Point;
            if (candidateReferenceNomFace.ModelerFace.Surface.ContainsPoint(candidateReferencePoint))
            {
                Backup();
                referenceFace = candidateReferenceNomFace.Moniker;
                point = candidateReferencePoint;
                return true;
            }
            else
            {
                //We don't have a good candidate point on the new reference face, so stick with the original reference face.
                return false;
            }
        }

        /// <summary>
        /// Returns the first candidate, in enumeration order, that touches any hole face, or null
        /// if none does.
        /// </summary>
        static INominalFace FindAdjacentSurvior(ICollection<INominalFace> survivorReferenceNomFaces, ICollection<INominalFace> holeNomFaces)
        {
            foreach (INominalFace survivorReferenceNomFace in survivorReferenceNomFaces)
            {
                if (AnyAdjacentFaces(survivorReferenceNomFace, holeNomFaces))
                    return survivorReferenceNomFace;
            }
            return null;
        }

        /// <summary>
        /// Captures each face definition's UpdateState in the same order as nomFaces, for the
        /// change test in Update.
        /// </summary>
        static List<ObjectId> GetFaceUpdateStates(ICollection<INominalFace> nomFaces)
        {
            return nomFaces.Select(nomFace => nomFace.Definition.UpdateState).ToList();
        }
        #endregion

        /// <summary>
        /// Validates against the master's definition, using the evaluated reference face and faces.
        /// </summary>
        public static bool IsValidHoleGeometry(INominalHole nomHole)
        {
            return IsValidHoleGeometry(nomHole.GetMaster().Definition, nomHole.ReferenceFace, nomHole.Faces);
        }

        /// <summary>
        /// Checks run from cheap to costly: a cylindrical face with an outer loop, then adjacency
        /// of the reference face, then face identification, then dimension checks. The creation
        /// info is rebuilt from the definition so that those checks see its current values.
        /// </summary>
        static bool IsValidHoleGeometry(INominalHoleDef nomHoleDef, INominalFace referenceNomFace, ICollection<INominalFace> nomFaces)
        {
            if (!IsPeriodic(nomFaces))
                return false;
            if (!AnyAdjacentFaces(referenceNomFace, nomFaces))
                return false;
            NominalHoleCreationInfo creationInfo = new NominalHoleCreationInfo(nomHoleDef);
            if (!NominalHoleHelper.TryIdentifyHoleFaces(nomHoleDef.AlternateReferenceFrame, creationInfo, referenceNomFace, nomFaces, out NominalHoleHelper.HoleFaces faces))
                return false;
            if (!NominalHoleHelper.ValidateHoleDimensions(nomHoleDef, creationInfo, faces))
                return false;

            return true;
        }
        /// <summary>
        /// Off by default. While it is off, AnyAdjacentFaces neither reads nor writes the map.
        /// </summary>
        static bool adjacencyCacheEnabled = false;
        /// <summary>
        /// Static, so one map is shared by every hole definition. Keys combine hash codes, not face
        /// identities.
        /// </summary>
        static Dictionary<string, bool> adjacencyMap = new Dictionary<string, bool>();
        /// <summary>
        /// Turning the cache off also clears it. Turning it on keeps any entries already present.
        /// </summary>
        public static void EnableCache(bool enable)
        {
            adjacencyCacheEnabled = enable;
            Trace.WriteLine("Hole cache " + enable.ToString());
            if (!enable)
            {
                clearCache();
            }
        }

        public static void clearCache()
        {
            adjacencyMap.Clear();
        }
        /// <summary>
        /// With the cache on, the key is the decimal text of the reference face's hash code
        /// followed by the decimal text of the collection hash. Both true and false results are
        /// stored under it.
        /// </summary>
        static bool AnyAdjacentFaces(INominalFace referenceNomFace, ICollection<INominalFace> nomFaces)
        {
            string key = String.Empty;
            if (adjacencyCacheEnabled)
            {
                key = referenceNomFace.GetHashCode().ToString() + GetCollectionHash(nomFaces).ToString();
                bool res;
                if (adjacencyMap.TryGetValue(key, out res))
                {
                    return res;
                }
            }
            foreach (INominalFace adjacencyFace in referenceNomFace.AdjacentFaces)
            {
                if (nomFaces.Contains(adjacencyFace))
                {
                    if (adjacencyCacheEnabled)
                    {
                        adjacencyMap[key] = true;
                    }
                    return true;
                }
            }
            if (adjacencyCacheEnabled)
            {
                adjacencyMap[key] = false;
            }
            return false;
        }

        /// <summary>
        /// djb2-style hash: the value starts at 5381 and each face gives hash*33 + its hash code.
        /// For example, one face with hash code 7 gives 5381*33 + 7 = 177580. The result depends on
        /// enumeration order, and a negative hash code is cast to a large ulong.
        /// </summary>
        private static ulong GetCollectionHash(ICollection<INominalFace> nomFaces)
        {
            ulong hash = 5381;
            foreach (INominalFace cur in nomFaces)
            {
                hash = ((hash << 5) + hash) + (ulong)cur.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// True when any face is a cylinder with more than one loop and at least one of those loops
        /// is outer. An empty collection gives false.
        /// </summary>
        static bool IsPeriodic(ICollection<INominalFace> nomFaces)
        {
            foreach (INominalFace nomFace in nomFaces)
            {
                if (nomFace.ModelerFace.SurfaceType == SurfaceType.Cylinder
                    && nomFace.ModelerFace.Loops.Count > 1)
                {
                    foreach (ILoop loop in nomFace.ModelerFace.Loops)
                    {
                        if (loop.IsOuter)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Acts only when the hole has exactly one face and that face is cylindrical. It then
        /// clears any countersink pair and any counterbore pair, which turns the hole into a plain
        /// drilled hole, and it returns whether anything was cleared. Multi-face holes are left
        /// untouched.
        /// </summary>
        static bool TryUpdateHoleParameters(NominalHoleDef nomHoleDef, ICollection<INominalFace> nomFaces)
        {
            bool updated = false;
            if (nomFaces.Count == 1)
            {
                INominalFace nomFace = nomFaces.GetFirstMember();
                if (nomFace.ModelerFace.GetSurface<ICylinder>() == null)
                    return false;

                if (nomHoleDef.countersinkDiameter != null)
                {
                    // Backup runs before each cleared pair, so it can run twice in one call.
                    nomHoleDef.Backup();
                    nomHoleDef.countersinkDiameter = null;
                    nomHoleDef.countersinkAngle = null;
                    updated = true;
                }
                if (nomHoleDef.counterboreDiameter != null)
                {
                    nomHoleDef.Backup();
                    nomHoleDef.counterboreDiameter = null;
                    nomHoleDef.counterboreDepth = null;
                    updated = true;
                }
            }
            return updated;
        }

        #region ISerializable Members

        /// <summary>
        /// This constructor assigns no fields of its own; SetObjectData is the member here that
        /// fills them from a NominalHoleDef_v1.
        /// </summary>
        protected internal NominalHoleDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("alternateReferenceFrame", alternateReferenceFrame);
            info.AddValue("referenceFace", referenceFace);
            info.AddValue("uv", uv);
            info.AddValue("point", point);
            // The set is written as an array, and SetObjectData rebuilds a set from it.
            info.AddValue("faces", faces.ToArray());
            info.AddValue("seriesName", seriesName);
            info.AddValue("fastenerName", fastenerName);
            info.AddValue("holeFit", holeFit);
            info.AddValue("holeDiameter", holeDiameter);
            info.AddValue("drillSize", drillSize);
            info.AddValue("holeDepth", holeDepth);
            info.AddValue("counterboreDepth", counterboreDepth);
            info.AddValue("counterboreDiameter", counterboreDiameter);
            info.AddValue("countersinkAngle", countersinkAngle);
            info.AddValue("countersinkDiameter", countersinkDiameter);
            info.AddValue("drillPointAngle", drillPointAngle);
            info.AddValue("depthMeasurement", depthMeasurement);
            info.AddValue("tapDepth", tapDepth);
            info.AddValue("cosmeticThread", cosmeticThread);
            // The key names above must match the NominalHoleDef_v1 fields that SetObjectData
            // reads.
            DeserializationProxy.SetType(info, typeof(Serialization.NominalHoleDef_v1));
        }

        internal void SetObjectData(Serialization.NominalHoleDef_v1 data)
        {
            alternateReferenceFrame = data.alternateReferenceFrame;
            referenceFace = data.referenceFace;
            uv = data.uv;
            point = data.point;
            // A fresh set is built and each stored moniker is added in array order.
            faces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.faces.Length; i++)
                faces.Add(data.faces[i]);
            seriesName = data.seriesName;
            fastenerName = data.fastenerName;
            holeFit = data.holeFit;
            holeDiameter = data.holeDiameter;
            drillSize = data.drillSize;
            holeDepth = data.holeDepth;
            counterboreDepth = data.counterboreDepth;
            counterboreDiameter = data.counterboreDiameter;
            countersinkAngle = data.countersinkAngle;
            countersinkDiameter = data.countersinkDiameter;
            drillPointAngle = data.drillPointAngle;
            depthMeasurement = data.depthMeasurement;
            tapDepth = data.tapDepth;
            cosmeticThread = data.cosmeticThread;
        }

        #endregion

        /// <summary>
        /// Returns drillName only when a diameter and a non-blank name exist and the diameter
        /// equals the hole's diameter within Accuracy.EqualLengths. For example, a table diameter
        /// of 0.201 and a hole diameter of 0.201 gives the name, while 0.213 gives null.
        /// </summary>
        static string GetNewDrillSize(INominalHoleDef holeDef, string drillName, double? drillDiameter)
        {
            if (drillDiameter == null)
                return null;
            if (String.IsNullOrWhiteSpace(drillName))
                return null;
            // This will only be called if the drill size is not already set.
            //The hole uses a special fit or threadedness.
            // The fastener has a diameter specified for this.
            if (!Accuracy.EqualLengths(drillDiameter.Value, holeDef.HoleDiameter))
                return null;
            return drillName;
        }

        /// <summary>
        /// Looks up the table for the hole's series, then the row for its fastener name. The lookup
        /// fails if either is missing.
        /// </summary>
        static bool TryGetFastener(INominalHoleDef holeDef, out HoleParameters holeParams)
        {
            if (!HoleParameterTable.TryGetTable(holeDef.SeriesName, out HoleParameterTable table))
                return TryGetHelper.Failed(out holeParams);
            holeParams = table.FindSize(holeDef.FastenerName);
            return holeParams != null;
        }

        /// <summary>
        /// Runs only for a non-null, non-lightweight document with a version table in which no
        /// entry is 223 or higher. Each hole with an empty drill size, a non-blank series and a
        /// matching fastener row then gets a drill name.
        /// </summary>
        public static void AddDrillSize(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
                return;
            if (isLightweight)
                return;

            if (highestSavedFromReleaseVersionTableOriginal == null)
                return;

            bool shouldAddDrillSize = true;
            foreach (KeyValuePair<Guid, int> keyValuePair in highestSavedFromReleaseVersionTableOriginal)
            {
                // this is the value we added in 23.1 and is the lowest number so far as opposed to other plugins.
                if (keyValuePair.Value >= 223)
                {
                    shouldAddDrillSize = false;
                    break;
                }
            }
            if (!shouldAddDrillSize)
                return;

            foreach (INominalHoleDef holeDef in Walk.Filter<INominalHoleDef>(doc.Definitions))
            {
                if (String.IsNullOrEmpty(holeDef.DrillSize)
                    && !String.IsNullOrWhiteSpace(holeDef.SeriesName)
                    && TryGetFastener(holeDef, out HoleParameters holeParams))
                {
                    string drillDiaString = null;

                    // A non-null TapDepth means a tapped hole, which uses the tap drill column.
                    if (holeDef.TapDepth != null)
                    {
                        // This is a threaded hole. Calculate TapDrill.
                        drillDiaString = GetNewDrillSize(holeDef, holeParams.TapDrill, holeParams.TapDecimal);
                    }
                    else
                    {

                        // A null fit, like Nominal, leaves drillDiaString null.
                        if (holeDef.HoleFit != null)
                        {
                            // This hole has a special fit (neither Nominal, nor unspecified). Read the drill size from the appropriate fit column.
                            switch (holeDef.HoleFit.GetValueOrDefault())
                            {
                                case OblaLio.HoleFit.Free:
                                    drillDiaString = GetNewDrillSize(holeDef, holeParams.FreeFitDrill, holeParams.FreeFitDecimal);
                                    break;
                                case OblaLio.HoleFit.Close:
                                    drillDiaString = GetNewDrillSize(holeDef, holeParams.CloseFitDrill, holeParams.CloseFitDecimal);
                                    break;
                                case OblaLio.HoleFit.Medium:
                                    drillDiaString = GetNewDrillSize(holeDef, holeParams.MediumFitDrill, holeParams.MediumFitDecimal);
                                    break;
                                case OblaLio.HoleFit.Nominal:
                                default:
                                    break;
                            }
                        }
                    }

                    // Assigned even when null. The setter backs up only when the value differs, so
                    // an empty string becomes null with a backup.
                    holeDef.DrillSize = drillDiaString;
                }
            }
        }

        /// <summary>
        /// This setter and the others below do nothing when the value is unchanged and back up
        /// before a real change.
        /// </summary>
        public IFrame AlternateReferenceFrame
        {
            get { return alternateReferenceFrame; }
            set
            {
                if (alternateReferenceFrame == value)
                    return;
                Backup();
                alternateReferenceFrame = value;
            }
        }

        public IMoniker<INominalFace> ReferenceFace
        {
            get { return referenceFace; }
            set
            {
                if (referenceFace == value)
                    return;
                Backup();
                referenceFace = value;
            }
        }

        public Point3D Point
        {
            get { return point; }
            set
            {
                if (point == value)
                    return;
                Backup();
                point = value;
            }
        }

        public ParamUV UV
        {
            get { return uv; }
            set
            {
                if (uv == value)
                    return;
                Backup();
                uv = value;
            }
        }

        /// <summary>
        /// Returns the internal set itself, not a copy, so changes made through it do not call
        /// Backup.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> Faces
        {
            get { return faces; }
        }

        public string SeriesName
        {
            get { return seriesName; }
        }

        public string FastenerName
        {
            get { return fastenerName; }
        }

        /// <summary>
        /// Converts the stored ExtensibleEnum to the plain nullable enum for callers.
        /// </summary>
        public HoleFit? HoleFit
        {
            get { return (HoleFit?)holeFit; }
        }

        public double HoleDiameter
        {
            get { return holeDiameter; }
        }

        public string DrillSize
        {
            get { return drillSize; }
            set
            {
                if (drillSize == value)
                    return;
                Backup();
                drillSize = value;
            }
        }

        public double? HoleDepth
        {
            get { return holeDepth; }
        }

        public double? CounterboreDepth
        {
            get { return counterboreDepth; }
        }

        public double? CounterboreDiameter
        {
            get { return counterboreDiameter; }
        }

        public double? CountersinkAngle
        {
            get { return countersinkAngle; }
        }

        public double? CountersinkDiameter
        {
            get { return countersinkDiameter; }
        }

        public double? DrillPointAngle
        {
            get { return drillPointAngle; }
        }

        public HoleDepthMeasurementType? DepthMeasurement
        {
            get { return (HoleDepthMeasurementType?)depthMeasurement; }
        }

        public double? TapDepth
        {
            get { return tapDepth; }
        }

        /// <summary>
        /// Update recomputes this flag on every successful pass, so a value set from outside lasts
        /// only until the next update.
        /// </summary>
        public bool CosmeticThread
        {
            get { return cosmeticThread; }
            set
            {
                if (value == cosmeticThread)
                    return;
                Backup();
                cosmeticThread = value;
            }
        }
    }
}
