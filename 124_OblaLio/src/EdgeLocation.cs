/*
 * Describes where a modeler edge sits by the nominal faces around it: the face on each side, plus
 * a "next" and a "prev" neighbour on each side. This lets the edge be found again on a form after
 * the model changes. The Create overloads narrow an INominalEdge down to a form and a modeler
 * edge. They map the faces returned by IEdge.ComputeLocation to nominal faces through a dictionary
 * primed from an optional seed location, and give closed edges a lower threshold. IsReversedFrom
 * settles the orientation between two locations, and IsCompatible scores face matches under that
 * orientation. TryFindEdge scans the edges of the side faces for the best compatible edge, and
 * FindBestMatch runs that search for a set of old edges, pairing each new edge with one old edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Equality and hashing depend only on the six faces; the match threshold and convexity play no
    /// part in them.
    /// </summary>
    public sealed class EdgeLocation
    {
        /// <summary>
        /// All six face fields are set once at construction and are later compared only by
        /// reference, since == on interface types compares references.
        /// </summary>
        private readonly INominalFace left, leftNext, leftPrev;

        private readonly INominalFace right, rightNext, rightPrev;

        /// <summary>
        /// Create reads this map when the instance is passed as a seed and writes the seed's own
        /// faces into that same dictionary object, so a map attached here grows across calls.
        /// </summary>
        private IDictionary<IFace, INominalFace> cachedAdjFaceMapping;

        private EdgeConvexity convexity;

        /// <summary>
        /// The value 2 is the default threshold for IsCompatible and the threshold of every
        /// location not flagged closed; the value 1 marks closed edges.
        /// </summary>
        public static int DefaultThresholdForOpenEdge => 2;

        public static int DefaultThresholdForClosedEdge => 1;

        /// <summary>
        /// Only the main Create overload changes this after construction, setting 1 when
        /// ComputeLocation reports a closed edge, which is exactly what IsClosedEdge tests.
        /// </summary>
        private int matchThreshold = DefaultThresholdForOpenEdge;

        /// <summary>
        /// Leaves every face null, so IsEmpty is true and IsCompatible and IsReversedFrom treat the
        /// instance as absent.
        /// </summary>
        private EdgeLocation()
        {
            left = right = rightNext = leftNext = leftPrev = rightPrev = null;
            convexity = EdgeConvexity.Any;
        }

        private EdgeLocation(INominalFace left, INominalFace leftNext, INominalFace leftPrev, 
        INominalFace right, INominalFace rightNext, INominalFace rightPrev, EdgeConvexity convexity)
        {
            this.left = left;
            this.right = right;
            this.rightNext = rightNext;
            this.leftNext = leftNext;
            this.leftPrev = leftPrev;
            this.rightPrev = rightPrev;
            this.convexity = convexity;
        }

        public INominalFace Left => left;

        public INominalFace Right => right;

        public INominalFace RightNext => rightNext;

        public INominalFace LeftNext => leftNext;

        public INominalFace LeftPrev => leftPrev;

        public INominalFace RightPrev => rightPrev;

        public int MatchThreshold => matchThreshold;

        public bool IsClosedEdge => matchThreshold == DefaultThresholdForClosedEdge;

        /// <summary>
        /// Write-only, so the map can only be consumed by later Create calls that take this
        /// location as their seed.
        /// </summary>
        public IDictionary<IFace, INominalFace> CachedAdjFaceMapping { set => cachedAdjFaceMapping = value; }

        public EdgeConvexity Convexity => convexity;

        /// <summary>
        /// Wraps the given faces without consulting any form; the result keeps threshold 2, so it
        /// never reports itself as closed.
        /// </summary>
        public static EdgeLocation Create(INominalFace left, INominalFace leftNext, INominalFace leftPrev, 
                                INominalFace right, INominalFace rightNext, INominalFace rightPrev, 
                                                                   EdgeConvexity convexity)
        {
            var el = new EdgeLocation(left, leftNext, leftPrev, right, rightNext, rightPrev, convexity);
            return el;
        }

        public static EdgeLocation Create(INominalEdge nomEdge, bool definitionIsReversed)
        { 
            return Create(nomEdge, definitionIsReversed, null); 
        }

        /// <summary>
        /// Walks from the edge to its body and form, returning null at a deleted edge or any
        /// missing link; an EvaluationDeletedException raised on the way also yields null.
        /// </summary>
        public static EdgeLocation Create(INominalEdge nomEdge, bool definitionIsReversed, EdgeLocation seed)
        {
            try
            {
                if (nomEdge == null || nomEdge.IsDeleted)
                    return null;

                var body = nomEdge.Parent;
                if (body == null)
                    return null;

                var form = body.Form;
                if (form == null)
                    return null;

                var edge = form.GetModelerEdge(nomEdge);
                return Create(form, edge, definitionIsReversed, seed);
            }

            catch (EvaluationDeletedException)
            {
                return null;
            }
        }

        public static EdgeLocation Create(INominalForm nomForm, IEdge edge, bool definitionIsReversed)
        {
            return Create(nomForm, edge, definitionIsReversed, null);
        }

        /// <summary>
        /// Reuses the seed's cached face map, so faces mapped during earlier lookups resolve to the
        /// same nominal faces.
        /// </summary>
        public static EdgeLocation Create(INominalForm nomForm, IEdge edge, bool definitionIsReversed, EdgeLocation seed)
        {
            var dictionary = seed == null ? null : seed.cachedAdjFaceMapping;
            return Create(nomForm, edge, definitionIsReversed, seed, dictionary);
        }

        /// <summary>
        /// Returns null for a null form or edge, and also when ComputeLocation reports failure.
        /// </summary>
        public static EdgeLocation Create(INominalForm nomForm, IEdge edge, bool definitionIsReversed, 
                                       EdgeLocation seed, IDictionary<IFace, INominalFace> modFaceToNomFace)
        {
            if (nomForm == null)
                return null;

            if (edge == null)
                return null;

            if (modFaceToNomFace == null)
                modFaceToNomFace = new Dictionary<IFace, INominalFace>();

            #region ----Step 1: Seed modFaceToNomFace with seed's adjacent faces----
            // Registering the seed's faces makes them keys for ComputeLocation and lets
            // GetNominalFace return the seed's own nominal objects for them instead of new
            // lookups.
            if (seed != null)
            {
                var modFace = seed.Left != null ? nomForm.GetModelerFace(seed.Left) : null;
                if (modFace != null)
                    modFaceToNomFace[modFace] = seed.Left;

                modFace = seed.LeftNext != null ? nomForm.GetModelerFace(seed.LeftNext) : null;
                if (modFace != null)
                    modFaceToNomFace[modFace] = seed.LeftNext;

                modFace = seed.LeftPrev != null ? nomForm.GetModelerFace(seed.LeftPrev) : null;
                if (modFace != null)
                    modFaceToNomFace[modFace] = seed.LeftPrev;

                modFace = seed.Right != null ? nomForm.GetModelerFace(seed.Right) : null;
                if (modFace != null)
                    modFaceToNomFace[modFace] = seed.Right;

                modFace = seed.RightNext != null ? nomForm.GetModelerFace(seed.RightNext) : null;
                if (modFace != null)
                    modFaceToNomFace[modFace] = seed.RightNext;

                modFace = seed.RightPrev != null ? nomForm.GetModelerFace(seed.RightPrev) : null;
                if (modFace != null)
                    modFaceToNomFace[modFace] = seed.RightPrev;
            }
            #endregion

            var location = null as EdgeLocation;
            // ComputeLocation fills the six side faces and the closed flag; any face may come back
            // null and then stays null in the result.
            if (edge.ComputeLocation(modFaceToNomFace.Keys, out IFace left, out IFace leftNext, out IFace leftPrev, out IFace right, out IFace rightNext, out IFace rightPrev, out var isClosedEdge))
            {
                var nomLeft = default(INominalFace);
                var nomRight = default(INominalFace);
                var nomLeftNext = default(INominalFace);
                var nomLeftPrev = default(INominalFace);
                var nomRightNext = default(INominalFace);
                var nomRightPrev = default(INominalFace);

                if (left != null)
                    nomLeft = GetNominalFace(nomForm, left, modFaceToNomFace);

                if (leftPrev != null)
                    nomLeftPrev = GetNominalFace(nomForm, leftPrev, modFaceToNomFace);

                if (leftNext != null)
                    nomLeftNext = GetNominalFace(nomForm, leftNext, modFaceToNomFace);

                if (right != null)
                    nomRight = GetNominalFace(nomForm, right, modFaceToNomFace);

                if (rightNext != null)
                    nomRightNext = GetNominalFace(nomForm, rightNext, modFaceToNomFace);

                if (rightPrev != null)
                    nomRightPrev = GetNominalFace(nomForm, rightPrev, modFaceToNomFace);

                // A reversed definition swaps the sides before comparing with the seed, so the
                // seed is matched in the definition's orientation.
                if (definitionIsReversed)
                    Reverse(ref nomLeft, ref nomLeftNext, ref nomLeftPrev, ref nomRight, ref nomRightNext, ref nomRightPrev);

                // When the faces equal the seed's, the seed instance itself is returned and its
                // threshold is overwritten below, so a caller holding the seed sees that change.
                // Convexity falls back to Any when either side face is missing.
                if (seed != null && seed.Equals(nomLeft, nomLeftNext, nomLeftPrev, nomRight, nomRightNext, nomRightPrev))
                    location = seed;
                else
                    location = new EdgeLocation(nomLeft, nomLeftNext, nomLeftPrev, nomRight, nomRightNext, nomRightPrev,
                                                                                      nomLeft == null || nomRight == null ? EdgeConvexity.Any : edge.Convexity);
                // Every location not marked closed gets the open-edge default of 2.
                location.matchThreshold = isClosedEdge ? DefaultThresholdForClosedEdge : DefaultThresholdForOpenEdge;
            }

            return location;
        }

        /// <summary>
        /// Prefers the mapped nominal face; only faces absent from the map, or a null map, go to
        /// form.GetDesignFace, and those results are not added to the map.
        /// </summary>
        private static INominalFace GetNominalFace(INominalForm form, IFace modface, IDictionary<IFace, INominalFace> modFaceToNomFace)
        {
            if (modFaceToNomFace == null || !modFaceToNomFace.ContainsKey(modface))
                return form.GetDesignFace(modface);

            return modFaceToNomFace[modface];
        }

        /// <summary>
        /// Uses the open-edge threshold 2 and discards the score.
        /// </summary>
        public bool IsCompatible(EdgeLocation other)
        {
            var matchCount = 0;
            return IsCompatible(other, DefaultThresholdForOpenEdge, out matchCount);
        }
        public bool IsCompatible(EdgeLocation other, int threshold)
        {
            var matchCount = 0;
            return IsCompatible(other, threshold, out matchCount);
        }

        /// <summary>
        /// Counts face agreements in the orientation from IsReversedFrom, and an undecided
        /// orientation (null) is compared as same-direction. A face that is null on this side never
        /// counts. matchAgainst counts only side and next faces (at most 4) and is what the
        /// threshold tests. The per-side counts also include prev faces (at most 3 each) and sum to
        /// matchCount.
        /// </summary>
        public bool IsCompatible(EdgeLocation other, int threshold, out int matchCount)
        {
            matchCount = 0;

            if (other == null || other.IsEmpty || this.IsEmpty) // Edge doesn't exist anyway in form.
                return false;

            var reversed = this.IsReversedFrom(other);
            // This flag is set only in the reversed branch, when either side face matches across;
            // in the same-direction branch it stays false.
            var thisRightEqualsOtherRight = false;
            var mismatchOrDeletedEncountered = false;
            var matchAgainst = 0;
            var matchWithLeftFaces = 0; // i.e. left faces of this and other edge
            var matchWithRightFaces = 0; // i.e. right faces of this and other edge
            // In reverse orientation, this location's left faces are compared with the other's
            // right faces and vice versa.
            if (reversed == true) // i.e. this == other.Reverse()
            {
                // A missing or differing side face sets the mismatch flag, which rules out a
                // closed-edge match below.
                if (left == other.Right && left != null)
                {
                    matchAgainst++;
                    matchWithLeftFaces++;
                    thisRightEqualsOtherRight = true;
                }
                else
                {
                    mismatchOrDeletedEncountered = true;
                }

                if (leftNext == other.RightNext && leftNext != null)
                {
                    matchAgainst++;
                    matchWithLeftFaces++;
                }
                if (leftPrev == other.RightPrev && leftPrev != null)
                {
                    matchWithLeftFaces++;
                }

                if (right == other.Left && right != null)
                {
                    matchAgainst++;
                    matchWithRightFaces++;
                    thisRightEqualsOtherRight = true;
                }
                else
                {
                    mismatchOrDeletedEncountered = true;
                }

                if (rightNext == other.LeftNext && rightNext != null)
                {
                    matchAgainst++;
                    matchWithRightFaces++;
                }
                if (rightPrev == other.LeftPrev && rightPrev != null)
                {
                    matchWithRightFaces++;
                }
            }
            else
            {
                if (left == other.Left && left != null)
                {
                    matchAgainst++;
                    matchWithLeftFaces++;
                }
                else
                {
                    mismatchOrDeletedEncountered = true;
                }

                if (leftNext == other.LeftNext && leftNext != null)
                {
                    matchAgainst++;
                    matchWithLeftFaces++;
                }
                if (leftPrev == other.LeftPrev && leftPrev != null)
                {
                    matchWithLeftFaces++;
                }

                if (right == other.Right && right != null)
                {
                    matchAgainst++;
                    matchWithRightFaces++;
                }
                else
                {
                    mismatchOrDeletedEncountered = true;
                }

                if (rightNext == other.RightNext && rightNext != null)
                {
                    matchAgainst++;
                    matchWithRightFaces++;
                }
                if (rightPrev == other.RightPrev && rightPrev != null)
                {
                    matchWithRightFaces++;
                }
            }

            matchCount = matchWithLeftFaces + matchWithRightFaces;

            // For closed edges, any side mismatch fails; otherwise the result is true and 6 is
            // added to matchCount. Both side faces matched means a score of at least 2 + 6 = 8,
            // above the open-edge maximum of 6, so closed matches outrank open ones.
            if (IsClosedEdge || other.IsClosedEdge)
                return mismatchOrDeletedEncountered ? false : (matchCount = matchCount + 6) > 0;

            // Example with threshold 2: left, right and leftNext equal gives matchAgainst 3 > 2,
            // so the locations are compatible.
            if (matchAgainst > threshold)
                return true;

            //Handle split area edges
            if (matchWithLeftFaces == threshold+1 && matchWithRightFaces > 0)
                return true;

            // This and the preceding check accept a side whose three faces all match (threshold 2
            // + 1) when the other side matches at least one face. For example, right, rightNext,
            // rightPrev and leftPrev give matchAgainst only 2, yet the location passes.
            if (matchWithRightFaces == threshold+1 && matchWithLeftFaces > 0)
                return true;

            // Reverse-orientation fallback requiring at least two faces per side: left, leftPrev,
            // right and rightPrev give matchAgainst 2 but pass here.
            if (thisRightEqualsOtherRight && matchWithLeftFaces > 1 && matchWithRightFaces > 1)
                return true;

            return false;
        }

        /// <summary>
        /// Scores up to four agreements (side and next faces, no prev faces) in the orientation
        /// from IsReversedFrom; unlike IsCompatible, two null faces compare equal and count.
        /// </summary>
        private int OldCountMatchingFaces(EdgeLocation other)
        {
            if (other == null)
                return 0;

            if (IsEmpty)
                return 0;

            if (other.IsEmpty)
                return 0;

            var reversed = this.IsReversedFrom(other);

            var count = 0;
            if (reversed == true) // i.e. this == other.Reverse()
            {
                if (this.left == other.Right)
                    count++;
                if (this.right == other.Left)
                    count++;
                if (this.rightNext == other.LeftNext)
                    count++;
                if (this.leftNext == other.RightNext)
                    count++;
            }
            else
            {
                if (this.left == other.Left)
                    count++;
                if (this.right == other.Right)
                    count++;
                if (this.rightNext == other.RightNext)
                    count++;
                if (this.leftNext == other.LeftNext)
                    count++;
            }

            return count;
        }

        /// <summary>
        /// A location with even one known face is not empty.
        /// </summary>
        public bool IsEmpty
            => left == null && right == null && rightNext == null && leftNext == null && leftPrev == null && rightPrev == null;

        /// <summary>
        /// Returns false for the same direction, true for the opposite one, and null when
        /// undecided. Identical faces within one pair give null first, so a pair that is both null
        /// decides nothing. Reference matches are checked before the
        /// NominalHelper.AreSameOrDescendants checks, and at each stage same-direction matches are
        /// tested before cross matches.
        /// </summary>
        private static bool? CheckIsReversed(INominalFace this1, INominalFace this2, INominalFace other1, INominalFace other2)
        {
            // quick check for consistency
            if (this1 == this2)
                return null;
            if (other1 == other2)
                return null;
            // quick check for exact match
            if (this1 == other1)
                return false;
            if (this2 == other2)
                return false;
            if (this1 == other2)
                return true;
            if (this2 == other1)
                return true;

            // check could do a shallow or deep comparison, 
            // so we need to check if the faces are deleted.
            var isDeletedThis1 = this1 != null && this1.IsDeleted;
            // A null face is reported to the helper as not deleted.
            var isDeletedOther1 = other1 != null && other1.IsDeleted;
            var isDeletedThis2 = this2 != null && this2.IsDeleted;
            var isDeletedOther2 = other2 != null && other2.IsDeleted;

            if (NominalHelper.AreSameOrDescendants(this1, isDeletedThis1, other1, isDeletedOther1)) // subtree match, equal at split
                return false;
            if (NominalHelper.AreSameOrDescendants(this2, isDeletedThis2, other2, isDeletedOther2)) // subtree match, equal at split
                return false;
            if (NominalHelper.AreSameOrDescendants(this1, isDeletedThis1, other2, isDeletedOther2)) // cross match, opposite at split
                return true;
            if (NominalHelper.AreSameOrDescendants(this2, isDeletedThis2, other1, isDeletedOther1)) // cross match, opposite at split
                return true;
            // mismatch
            return null;
        }

        private static bool? IsReversed(INominalFace this1, INominalFace this2, INominalFace other1, INominalFace other2)
        {
            return CheckIsReversed(this1, this2, other1, other2);
        }

        /// <summary>
        /// Decides from the side pair first; only when that is undecided are the next pair and the
        /// prev pair tried, and opposite answers from those two give null. Example: sides
        /// undecided, next pair true, prev pair null gives true. A null argument throws inside the
        /// try and, like any exception, yields null.
        /// </summary>
        public bool? IsReversedFrom(EdgeLocation newLocation)
        {
            try
            {
                if (this.IsEmpty || newLocation.IsEmpty) // Edge doesn't exist
                    return null;

                var isReversed = IsReversed(left, right, newLocation.Left, newLocation.Right);
                var isReversedForward = null as bool?;
                var isReversedBackward = null as bool?;

                if (isReversed == null)
                    isReversedForward = IsReversed(rightNext, leftNext, newLocation.RightNext, newLocation.LeftNext);

                if (isReversed == null)
                    isReversedBackward = IsReversed(leftPrev, rightPrev, newLocation.LeftPrev, newLocation.RightPrev);

                if (isReversed == null)
                {
                    if (isReversedForward != null && isReversedBackward != null
                        && isReversedForward != isReversedBackward)
                        return null;
                    else
                        return isReversedForward ?? isReversedBackward;
                }

                return isReversed;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the modeler edge on the form that best matches this location and discards its
        /// score.
        /// </summary>
        public bool TryFindEdge(INominalForm form, out IEdge foundEdge)
        {
            var matchCount = 0;
            return TryFindEdge(form, out foundEdge, out matchCount);
        }

        /// <summary>
        /// Searches the edges of the left face first. The search stops there when the side faces
        /// are the same reference (including both null) or the left score reaches 6, which takes a
        /// closed-edge match or all six faces matching. Otherwise the right face is searched too
        /// and the higher score wins, with left kept on a tie.
        /// </summary>
        bool TryFindEdge(INominalForm form, out IEdge foundEdge, out int totalMatch)
        {
            totalMatch = 0;
            var foundEdgeLeft = TryFindEdge(form, left, out IEdge edgeLeft, out int matchCountLeft);
            var totalMatchLeft = matchCountLeft;

            if (left == right || totalMatchLeft >= 6)
            {
                foundEdge = edgeLeft;
                totalMatch = totalMatchLeft;
                return foundEdgeLeft;
            }

            var foundEdgeRight = TryFindEdge(form, right, out IEdge edgeRight, out int matchCountRight);
            var totalMatchRight = matchCountRight;
            if (foundEdgeLeft && foundEdgeRight)
            {
                if(totalMatchLeft >= totalMatchRight)
                {
                    foundEdge = edgeLeft; totalMatch = totalMatchLeft;
                }
                else
                {
                    foundEdge = edgeRight; totalMatch = totalMatchRight;
                }
                
                return true;
            }
            if (foundEdgeLeft)
            {
                foundEdge = edgeLeft; totalMatch = totalMatchLeft;
                return true;
            }
            if (foundEdgeRight)
            {
                foundEdge = edgeRight; totalMatch = totalMatchRight;
                return true;
            }
            // Neither side face yielded a compatible edge, so failure is reported through
            // TryGetHelper.Failed.
            return TryGetHelper.Failed(out foundEdge);
        }

        /// <summary>
        /// Builds a fresh location (no seed, not reversed) for every edge of the face's modeler
        /// face and checks it against this location under the candidate's own threshold, so a
        /// closed candidate is judged by the closed rules. matchCount starts at -1, so a compatible
        /// edge scoring 0 still qualifies, and the strict comparison keeps the first of tied edges.
        /// </summary>
        bool TryFindEdge(INominalForm nomForm, INominalFace nomFace, out IEdge foundEdge, out int matchCount)
        {
            matchCount = -1;
            foundEdge = null;

            if (nomFace == null || nomFace.IsDeleted)
                return false;

            var modFace = nomForm.GetModelerFace(nomFace);
            if (modFace == null)
                return false;

            foreach (var edge in modFace.Edges)
            {
                var edgeLocation = Create(nomForm, edge, false, null);
                // A candidate whose location cannot be built ends the scan with false, even if an
                // earlier edge had matched.
                if (edgeLocation == null)
                    return false;

                var count = 0;
                if (edgeLocation.IsCompatible(this, edgeLocation.MatchThreshold, out count) && count > matchCount)
                {
                    matchCount = count;
                    foundEdge = edge;
                }
            }

            return foundEdge != null;
        }

        /// <summary>
        /// Returns a new location with the sides swapped and the same convexity. It gets the
        /// default threshold 2, so the reverse of a closed location is not closed. An empty
        /// location is returned as is.
        /// </summary>
        public EdgeLocation Reverse()
        {
            if (this.IsEmpty)
                return this;

            return Create(right, rightNext, rightPrev, left, leftNext, leftPrev, convexity);
        }

        /// <summary>
        /// Used by Create to express the computed faces in the definition's orientation, passing
        /// each left face and its right counterpart to Variables.Swap.
        /// </summary>
        static void Reverse(ref INominalFace left, ref INominalFace leftNext, ref INominalFace leftPrev, ref INominalFace right, ref INominalFace rightNext, ref INominalFace rightPrev)
        {
            Variables.Swap(ref left, ref right);
            Variables.Swap(ref leftNext, ref rightNext);
            Variables.Swap(ref leftPrev, ref rightPrev);
        }

        /// <summary>
        /// Compares the six faces by reference slot by slot, so a reversed copy is not equal;
        /// threshold and convexity are not compared.
        /// </summary>
        public bool Equals(INominalFace left, INominalFace leftNext, INominalFace leftPrev, INominalFace right, INominalFace rightNext, INominalFace rightPrev) => this.left == left && this.right == right && this.rightNext == rightNext && this.leftNext == leftNext
            && this.leftPrev == leftPrev && this.rightPrev == rightPrev;

        public bool Equals(EdgeLocation other)
        {
            if ((object)other == null)
                return false;

            if ((object)this == other)
                return true;

            return Equals(other.left, other.leftNext, other.leftPrev, other.right, other.rightNext, other.rightPrev);
        }

        public override bool Equals(object obj) => Equals(obj as EdgeLocation);

        /// <summary>
        /// The reference check covers two nulls; a single null gives false before Equals is called.
        /// </summary>
        public static bool operator ==(EdgeLocation a, EdgeLocation b)
        {
            if ((object)a == b)
                return true;

            if ((object)a == null || (object)b == null)
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(EdgeLocation a, EdgeLocation b) => !(a == b);

        /// <summary>
        /// XOR of the non-null face hashes, which keeps it consistent with Equals. XOR ignores slot
        /// order, so a location and its Reverse() hash alike. An exception from any face's
        /// GetHashCode yields 0.
        /// </summary>
        public override int GetHashCode()
        {
            try
            {
                var hash = 0;
                if (leftNext != null)
                    hash ^= leftNext.GetHashCode();
                if (rightNext != null)
                    hash ^= rightNext.GetHashCode();
                if (left != null)
                    hash ^= left.GetHashCode();
                if (right != null)
                    hash ^= right.GetHashCode();
                if (leftPrev != null)
                    hash ^= leftPrev.GetHashCode();
                if (rightPrev != null)
                    hash ^= rightPrev.GetHashCode();
                return hash;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// base.ToString() supplies the type's full name; if formatting a face throws, only the
        /// type name and the exception message are returned.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return $"{base.ToString()}: left=({left}), leftNext=({leftNext}), leftPrev=({LeftPrev}), right=({right}), rightNext=({rightNext}), rightPrev=({rightPrev})";
            }
            catch (Exception excp)
            {
                return $"{GetType().Name} {excp.Message}";
            }
        }

        /// <summary>
        /// Each input pairs an old nominal edge with its stored location; the output maps a nominal
        /// edge found on nomForm back to that old edge.
        /// </summary>
        public static bool FindBestMatch(IDictionary<INominalEdge, EdgeLocation> edgeLocations, INominalForm nomForm,
                                                             out IDictionary<INominalEdge, INominalEdge> bestNewEdgeToOldEdge)
        {
            // For edge location in a specifed set find the closest match on a form, and return the closest match
            // The edge locations may not be currently on the nominal form, e.g. after an imprint followed by an undo and a modification.
            // Search for the best matching edge location, i.e. the most faces match

            bestNewEdgeToOldEdge = new Dictionary<INominalEdge, INominalEdge>();

            if (edgeLocations == null || edgeLocations.Count == 0)
                return false;

            // Holds the score of the old edge currently assigned to each new edge, used to settle
            // collisions.
            var mapNewEdgeToCountMatch = new Dictionary<INominalEdge, int>();

            foreach (var kvp in edgeLocations)
            {
                IEdge bestModEdge = null;
                int matchCountNewEdge = 0;
                if (kvp.Value.TryFindEdge(nomForm, out bestModEdge, out matchCountNewEdge))
                {
                    var newEdge = nomForm.GetDesignEdge(bestModEdge);

                    // When two old edges land on the same new edge, the higher score keeps it; on
                    // equal scores the one enumerated first stays.
                    if (bestNewEdgeToOldEdge.ContainsKey(newEdge))
                    {
                        var matchCountBestNewEdge = mapNewEdgeToCountMatch[newEdge];
                        if (matchCountBestNewEdge < matchCountNewEdge)
                        {
                            mapNewEdgeToCountMatch[newEdge] = matchCountNewEdge;
                            bestNewEdgeToOldEdge[newEdge] = kvp.Key;
                        }
                    }
                    else
                    {
                        bestNewEdgeToOldEdge[newEdge] = kvp.Key;
                        mapNewEdgeToCountMatch[newEdge] = matchCountNewEdge;
                    }
                }
            }

            // The output dictionary exists even when false is returned, whether the input was null
            // or empty or no edge was found.
            return bestNewEdgeToOldEdge.Count > 0;
        }
    } 
}
