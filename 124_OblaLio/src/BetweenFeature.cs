/*
 * Finds, creates and evaluates a feature spanning the faces between two parallel straight edges of
 * one body. TryGetFeature looks up an existing feature whose stored monikers resolve to the given
 * master edges and middle face. TryCreate derives the face chain with TryGetAllAroundEdgesAndFaces
 * and builds a new definition with two fresh labels. The NominalFaces getter later reruns the same
 * derivation against the resolved edges. TryCreate and Update share the nominalFaces cache and the
 * justCreated flag, so the faces computed at creation are kept through the first update. Results
 * found through occurrence inputs are mapped back to equivalent occurrences.
 */
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class BetweenFeature : Feature, IBetweenFeature
    {
        #region static method

        /// <summary>
        /// Null arguments throw, but dead geometry only returns false; a match needs both edge
        /// monikers to resolve exactly and the middle face to be among the definition's monikers.
        /// </summary>
        public static bool TryGetFeature(INominalEdge fromEdge, INominalEdge toEdge, INominalFace middleFace, out IBetweenFeature betweenFeature)
        {
            Argument.IsNotNull("fromEdge", fromEdge);
            Argument.IsNotNull("toEdge", toEdge);
            Argument.IsNotNull("middleFace", middleFace);
            betweenFeature = null;

            if (!NominalHelper.IsAlive(fromEdge) || !NominalHelper.IsAlive(toEdge) || !NominalHelper.IsAlive(middleFace))
            {
                return false;
            }

            INominalEdge fromMasterEdge = fromEdge.GetMaster<INominalEdge>();
            INominalEdge toMasterEdge = toEdge.GetMaster<INominalEdge>();
            INominalFace middleMasterFace = middleFace.GetMaster<INominalFace>();

            IOccurrence occ = fromEdge as IOccurrence;
            // Only features under the parent of the from edge's parent are searched, and monikers
            // are resolved in the from edge's context, so all three inputs are compared as
            // masters.
            foreach (IBetweenFeature bFeature in fromMasterEdge.Parent.Parent.GetChildren<IBetweenFeature>())
            {
                if (bFeature.Definition.FromEdgeMoniker.Resolve(fromMasterEdge.Context) == fromMasterEdge &&
                    bFeature.Definition.ToEdgeMoniker.Resolve(fromMasterEdge.Context) == toMasterEdge)
                {
                    // The first moniker that resolves to the middle master face decides the match;
                    // monikers that resolve to other entities, or to non-faces through the as
                    // cast, are skipped.
                    foreach (IMoniker<IEvaluation> item in bFeature.Definition.Monikers)
                    {
                        if (item.Resolve(fromMasterEdge.Context) as INominalFace == middleMasterFace)
                        {
                            betweenFeature = bFeature;
                            // When the caller passed an occurrence edge, the master feature is
                            // swapped for its equivalent occurrence, so the result matches the
                            // caller's instance.
                            if (occ != null)
                            {
                                betweenFeature = occ.GetEquivalentOccurrence<IBetweenFeature>(betweenFeature);
                            }

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Works on masters throughout and returns false without creating anything when no face
        /// chain is found between the edges.
        /// </summary>
        public static bool TryCreate(INominalEdge fromEdge, INominalEdge toEdge, INominalFace middleFace, out IBetweenFeature betweenFeature)
        {
            Argument.IsNotNull("fromEdge", fromEdge);
            Argument.IsNotNull("toEdge", toEdge);
            Argument.IsNotNull("middleFace", middleFace);
            betweenFeature = null;

            INominalEdge fromMasterEdge = fromEdge.GetMaster<INominalEdge>();
            INominalEdge toMasterEdge = toEdge.GetMaster<INominalEdge>();
            INominalFace middleMasterFace = middleFace.GetMaster<INominalFace>();
            if (!TryGetAllAroundEdgesAndFaces(fromMasterEdge, toMasterEdge, middleMasterFace,
                out List<INominalEdge> betweenEdges, out List<INominalFace> betweenFaces)) return false;

            // Only faces bounded by exactly two of the between edges go into the definition. For
            // example, a face bounded by edges A and B from the chain is stored, while a face
            // touching just one chain edge is not.
            List<INominalFace> betweenCoFaces = new List<INominalFace>();
            foreach (INominalFace nf in betweenFaces)
            {
                if (nf.Edges.Intersect(betweenEdges).Count() == 2)
                {
                    betweenCoFaces.Add(nf.GetMaster<INominalFace>());
                }
            }

            IPart part = Part.GetRootPartMaster(fromMasterEdge);
            IOccurrence occ = fromEdge as IOccurrence;

            // Two labels are taken at once, the first for the from side and the second for the to
            // side.
            string[] labels = LabelGenerator.GetNextLabels(part, 2);
            BetweenFeatureDef betweenFeatureDef = new BetweenFeatureDef(part.Definition, fromMasterEdge, toMasterEdge, betweenCoFaces, labels[0], labels[1]);
            betweenFeature = betweenFeatureDef.GetEvaluation(part.Context);
            var bFeature = betweenFeature as BetweenFeature;
            // The full face list is cached rather than the co-face subset. justCreated makes the
            // next Update skip base.Update once.
            bFeature.nominalFaces = betweenFaces;
            bFeature.justCreated = true;
            if (occ != null)
            {
                betweenFeature = occ.GetEquivalentOccurrence<IBetweenFeature>(betweenFeature);
            }

            return true;
        }

        #endregion

        #region constructor

        protected internal BetweenFeature(IEvalContext context, IBetweenFeatureDef def) : base(context, def)
        {
        }

        #endregion

        public IBetweenFeatureDef Definition { get { return (IBetweenFeatureDef)base.Definition; } }

        #region overrides

        private bool justCreated = false;

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// The first call after TryCreate only clears the flag; every later call runs the base
        /// update.
        /// </summary>
        public override void Update()
        {
            if (!justCreated)
            {
                base.Update();
            }
            else
            {
                justCreated = false;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BetweenFeatureOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region IBetweenFeature

        public string FromLabel
        {
            get { return Definition.FromLabel; }
            // Invalid labels are dropped without notice, so the old label stays.
            set 
            { 
                if(LabelGenerator.IsValidLabel(Parent, value))
                    Definition.FromLabel = value; 
            }
        }

        public string ToLabel
        {
            get { return Definition.ToLabel; }
            set
            {
                if (LabelGenerator.IsValidLabel(Parent, value))
                    Definition.ToLabel = value;
            }
        }

        #endregion

        #region IBaseFeature

        /// <summary>
        /// As an iterator, nothing runs, CheckUpdate included, until enumeration starts; the
        /// derived list is cached until nominalFaces is reset to null.
        /// </summary>
        public override IEnumerable<INominalFace> NominalFaces
        {
            get
            {
                CheckUpdate();

                if (nominalFaces == null)
                {
                    // Fills nominalFaces with the faces stored in the definition; the code below
                    // then treats each one as a candidate middle face.
                    ResolveNominalFaces();
                    INominalEdge fromEdge = this.Definition.FromEdgeMoniker.Resolve(Context);
                    INominalEdge toEdge = this.Definition.ToEdgeMoniker.Resolve(Context);

                    if (IsDeleted || nominalFaces.Count == 0 || !NominalHelper.IsAlive(fromEdge) || !NominalHelper.IsAlive(toEdge))
                    {
                        nominalFaces.Clear();
                    }
                    else
                    {
                        bool set = false;
                        List<INominalEdge> allAroundEdges = null;
                        List<INominalFace> allAroundNFaces = null;

                        // The first candidate that yields a valid chain wins; if none does, the
                        // cached list ends empty and IsValid reports false.
                        foreach (INominalFace nf in nominalFaces)
                        {
                            if (TryGetAllAroundEdgesAndFaces(fromEdge, toEdge, nf, out allAroundEdges, out allAroundNFaces))
                            {
                                set = true;
                                break;
                            }
                        }

                        if (set)
                        {
                            nominalFaces = allAroundNFaces;
                        }
                        else
                        {
                            nominalFaces.Clear();
                        }

                    }
                }

                foreach (INominalFace nf in nominalFaces)
                {
                    yield return nf;
                }
            }
        }

        public override bool TryGetPattern(out IPattern pattern)
        {
            pattern = null;
            return false;
        } 

        public override bool TryGetAxis(out ILine axis)
        {
            axis = null;
            return false;
        }

        #endregion

        #region IEvaluation

        public override bool IsValid { get { return NominalFacesCount > 0; } }

        #endregion

        #region IBaseFeatureDef

        public override bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = null;
            return false;
        }

        #endregion 

        /// <summary>
        /// Finds the chain of faces around one body from fromEdge to toEdge that passes through
        /// middleFace, using straight edges parallel to fromEdge as the chain's joints.
        /// </summary>
        public static bool TryGetAllAroundEdgesAndFaces(INominalEdge fromEdge, INominalEdge toEdge, INominalFace middleFace,
            out List<INominalEdge> betweenEdges,  out List<INominalFace> betweenFaces)
        {
            // Both outputs are empty, not null, on every false return.
            betweenEdges = new List<INominalEdge>();
            betweenFaces = new List<INominalFace>();

            // All three inputs must be alive and share the same Parent.
            if (!NominalHelper.IsAlive(fromEdge) || !NominalHelper.IsAlive(toEdge) || !NominalHelper.IsAlive(middleFace) ||
                fromEdge.Parent != toEdge.Parent || fromEdge.Parent != middleFace.Parent)
            {
                return false;
            }

            ILine fromLine = fromEdge.GetGeometry<ILine>();
            if (fromLine == null) return false;

            ILine toLine = toEdge.GetGeometry<ILine>();
            if (toLine == null) return false;

            Direction tubeDir = fromLine.Direction;
            if (!toLine.Direction.IsParallelTo(tubeDir))
                return false;
            // Two coincident lines cannot bound a span between them.
            if (Line.Coincident(fromLine, toLine)) return false;         

            // The middle face needs at least two parallel straight edges to be crossed by the
            // chain.
            List<INominalEdge> linearEdgesInMiddleFace = new List<INominalEdge>();
            foreach (INominalEdge ne in middleFace.Edges)
            {
                if (NominalHelper.IsAlive(ne))
                {
                    ILine line = ne.GetGeometry<ILine>();
                    if (line != null)
                    {
                        if (line.Direction.IsParallelTo(tubeDir))
                        {
                            linearEdgesInMiddleFace.Add(ne);
                        }
                    }
                }
            }

            if (linearEdgesInMiddleFace.Count < 2) return false;
            List<INominalEdge> linearEdges = new List<INominalEdge>(new INominalEdge[] { fromEdge, toEdge });
            foreach (INominalEdge ne in fromEdge.Parent.Edges)
            {
                if (NominalHelper.IsAlive(ne))
                {
                    ILine line = ne.GetGeometry<ILine>();
                    if (line != null)
                    {
                        if (line.Direction.IsParallelTo(tubeDir))
                        {
                            // An edge is kept only if it has exactly two faces and is not
                            // coincident with an edge already kept; this also drops later copies
                            // of fromEdge and toEdge.
                            if (ne.Faces.Count == 2 && linearEdges.All((INominalEdge e) => { return !Line.Coincident(e.GetGeometry<ILine>(), line); }))
                                linearEdges.Add(ne);
                        }
                    }
                }
            }
            if (linearEdges.Count < 2) return false;

            // The ring holds the edges reachable from both ends; if toEdge cannot be reached from
            // fromEdge, there is no chain.
            List<INominalEdge> fromRing; AllAroundFeature.GetConnectedEdges(fromEdge, linearEdges, out fromRing);
            if (!fromRing.Contains(toEdge)) return false;
            List<INominalEdge> toRing; AllAroundFeature.GetConnectedEdges(toEdge, linearEdges, out toRing);
            List<INominalEdge> ring = new List<INominalEdge>(fromRing.Intersect(toRing));

            // The middle face's parallel edges that lie on the ring are the waypoints each path
            // must pass.
            List<INominalEdge> belowEdges = new List<INominalEdge>(linearEdgesInMiddleFace.Intersect(ring));
            if (belowEdges.Count < 2) return false;
            Dictionary<INominalEdge, List<INominalFace>> neighborFaces = new Dictionary<INominalEdge, List<INominalFace>>();
            foreach (INominalEdge ne in ring)
            {
                neighborFaces[ne] = new List<INominalFace>(ne.Faces);
            }
            // Edges from all paths are merged in order of first appearance. The search stops after
            // 100 times the ring size of paths in a row add nothing; with 4 ring edges that is 401
            // such paths.
            int maxLength = 0, trialsLeft = 0;
            foreach (AllAroundFeature.Path path in AllAroundFeature.Path.AllPaths(fromEdge, belowEdges, toEdge, neighborFaces))
            {
                trialsLeft++;
                foreach (INominalEdge ne in path)
                {
                    if (!betweenEdges.Contains(ne))
                        betweenEdges.Add(ne);
                }
                if (maxLength < betweenEdges.Count)
                {
                    maxLength = betweenEdges.Count;
                    trialsLeft = 0;
                }
                else if (trialsLeft > 100 * neighborFaces.Count) break;
            }          
            // Each pair of neighbouring edges in that order that shares exactly one face adds that
            // face once; pairs sharing zero or two faces add nothing.
            for (int i = 1; i < betweenEdges.Count; i++)
            {
                List<INominalFace> commonFaces = new List<INominalFace>(neighborFaces[betweenEdges[i - 1]].Intersect(neighborFaces[betweenEdges[i]]));
                 if (commonFaces.Count == 1 && !betweenFaces.Contains(commonFaces[0]))
                 {
                        betweenFaces.Add(commonFaces[0]);                   
                 }
            }
            return betweenFaces.Count > 0;
        }
    }
}
