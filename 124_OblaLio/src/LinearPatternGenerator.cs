/*
 * Lays out a CountX by CountY grid of pure translations, where copy (x, y) is moved by x * stepX +
 * y * stepY. A generator index runs over the grid with y varying fastest, and the base class maps
 * pattern indices onto it while skipping removed slots. Transform with anchors solves new step
 * vectors so that a dragged member lands where it was moved while its anchors stay fixed.
 * GetGenerator works the other way, recognising such a grid in a plain list of matrices.
 * Transforms is a lazy, read-only view that computes each matrix when asked.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
    public class LinearPatternGenerator : PatternGenerator2D
    {

        /// <summary>
        /// A single row: stepY is zero and countY is 1, so generator index i is the grid cell (i,
        /// 0).
        /// </summary>
        public LinearPatternGenerator(Vector step, int count)
            : this(step, count, Vector.Zero, 1, null)
        { }


        private Vector stepX;
        private Vector stepY;
        private int countX;
        private int countY;

        public LinearPatternGenerator(Vector stepX, int countX, Vector stepY, int countY, IDictionary<int, IPatternMember> indexInGenerator2RemovedPatternMember = null)
        {
                this.stepX = stepX;
                this.countX = countX;
                this.stepY = stepY;
                this.countY = countY;
                // Entries are copied into this instance's own map, so later changes to the
                // caller's dictionary do not reach it.
                if (indexInGenerator2RemovedPatternMember != null)
                {
                    foreach (KeyValuePair<int, IPatternMember> pair in indexInGenerator2RemovedPatternMember)
                    {
                        this.indexInGenerator2RemovedPatternMember.Add(pair.Key, pair.Value);
                    }
                }
        }

        private int GetDefaultAnchor(int moving)
        {
            int index1;
            int index2;
            this.GetIndices(moving, out index1, out index2);
            // Only a corner cell gets a default anchor, namely the opposite corner; for a 3 by 2
            // grid, index 0 at (0, 0) gets index 5 at (2, 1), and any other cell gets -1.
            if ((index1 == 0 || index1 == this.countX - 1) && (index2 == 0 || index2 == this.countY - 1))
                return this.GetIndex(this.countX - index1 - 1, this.countY - index2 - 1);
            return -1;
        }

        private Matrix GetTransformInGenerator(int indexInGenerator)
        {
            int indexX;
            int indexY;
            this.GetIndices(indexInGenerator, out indexX, out indexY);
            // For stepX (10, 0), stepY (0, 5) and cell (2, 1), the translation is (20, 5).
            return Matrix.CreateTranslation((double)indexX * this.stepX + (double)indexY * this.stepY);
        }

        public override PatternGenerator2D Transform(Matrix transform, int movingIndexInPattern, ICollection<int> anchors)
        {
            int movingIndexInGenerator;
            // The moving index arrives as a pattern index and is turned into a generator index; a
            // removed or out-of-range index gives null.
            if (!this.TryGetIndexFromMemberIndexInPattern(movingIndexInPattern, out movingIndexInGenerator))
                return (PatternGenerator2D)null;
            // Only translations can keep the grid made of translations, so any other move is
            // refused.
            if (!transform.IsTranslation(true))
                return (PatternGenerator2D)null;
            if (anchors.Count > 2)
                return (PatternGenerator2D)null;
            int anchor1 = -1;
            int anchor2 = -1;
            // With at most two anchors, the first value enumerated becomes anchor1 and the second
            // becomes anchor2; anchor values are decoded directly with GetIndices.
            foreach (int anchor in (IEnumerable<int>)anchors)
            {
                if (anchor1 == -1)
                    anchor1 = anchor;
                else
                    anchor2 = anchor;
            }
            // With no anchor given, a corner member pivots about the opposite corner; for a
            // non-corner member anchor1 stays -1, and the steps below are left unchanged.
            if (anchor1 == -1)
                anchor1 = this.GetDefaultAnchor(movingIndexInGenerator);
            Vector stepX = this.stepX;
            Vector stepY = this.stepY;
            int countX = this.countX;
            int countY = this.countY;
            int index1;
            int index2;
            this.GetIndices(movingIndexInGenerator, out index1, out index2);
            // This is the moved member's new placement: its current translation followed by the
            // drag.
            Matrix transforms = this.Transforms[movingIndexInPattern] * transform;
            // An identity drag, or no anchor at all, falls through and returns a copy with the
            // same steps and counts.
            if (!transform.IsIdentity)
            {
                if (anchor2 != -1 || anchor1 != -1)
                {
                    if (anchor2 == -1)
                    {
                        int anchor1_index1;
                        int anchor1_index2;
                        this.GetIndices(anchor1, out anchor1_index1, out anchor1_index2);
                        // This is the offset from the fixed anchor to the moved member's new
                        // place; the grid offsets give how many steps of each kind that offset has
                        // to span.
                        Vector translation = (transforms * this.GetTransformInGenerator(anchor1).Inverse).Translation;
                        int rowDelta = index1 - anchor1_index1;
                        int columnDelta = index2 - anchor1_index2;
                        // The moving member is the anchor itself, so there is nothing to solve.
                        if (rowDelta == 0 && columnDelta == 0)
                            return (PatternGenerator2D)null;
                        LinearAlgebra2D.Solve(rowDelta, columnDelta, translation, ref stepX, ref stepY);
                    }
                    else
                    {
                        int anchor1_index1;
                        int anchor1_index2;
                        this.GetIndices(anchor1, out anchor1_index1, out anchor1_index2);
                        int anchor2_index1;
                        int anchor2_index2;
                        this.GetIndices(anchor2, out anchor2_index1, out anchor2_index2);
                        int anchor2RelativeToAnchor1_index1 = anchor2_index1 - anchor1_index1;
                        int anchor2RelativeToAnchor1_index2 = anchor2_index2 - anchor1_index2;
                        int movingRelativeToAnchor1_index1 = index1 - anchor1_index1;
                        int movingRelativeToAnchor1_index2 = index2 - anchor1_index2;
                        // The second anchor must also stay fixed, so anchor1, anchor2 and the
                        // moving cell must be three distinct cells. Anchor2 and the moving cell
                        // may not share anchor1's row index or its column index, because such a
                        // layout cannot decide both steps.
                        if (anchor2RelativeToAnchor1_index1 == 0 && anchor2RelativeToAnchor1_index2 == 0 || movingRelativeToAnchor1_index1 == 0 && movingRelativeToAnchor1_index2 == 0 || index1 - anchor2_index1 == 0 && index2 - anchor2_index2 == 0 || anchor2RelativeToAnchor1_index2 == 0 && movingRelativeToAnchor1_index2 == 0 || anchor2RelativeToAnchor1_index1 == 0 && movingRelativeToAnchor1_index1 == 0)
                            return (PatternGenerator2D)null;
                        // translation1 is the old anchor1-to-anchor2 offset, which must be kept,
                        // and translation2 is the new anchor1-to-moving offset; Solve fails when
                        // no pair of steps fits both.
                        Vector translation1 = (this.GetTransformInGenerator(anchor2) * this.GetTransformInGenerator(anchor1).Inverse).Translation;
                        Vector translation2 = (transforms * this.GetTransformInGenerator(anchor1).Inverse).Translation;
                        if (!LinearAlgebra2D.Solve(translation1, translation2, anchor2RelativeToAnchor1_index1, anchor2RelativeToAnchor1_index2, movingRelativeToAnchor1_index1, movingRelativeToAnchor1_index2, out stepX, out stepY))
                            return (PatternGenerator2D)null;
                    }
                }
            }
            // Counts and removed members carry over; only the steps can change.
            return (PatternGenerator2D)new LinearPatternGenerator(stepX, countX, stepY, countY, (IDictionary<int, IPatternMember>)this.IndexInGeneratorToRemovedPatternMember);
        }

        public override PatternGenerator2D Transform(Matrix transform)
        {
            // A pure translation leaves step vectors unchanged, so the same instance is returned;
            // otherwise only the direction and length of each step are transformed.
            if (transform.IsTranslation(true))
                return (PatternGenerator2D)this;
            Vector stepX = transform * this.StepX;
            Vector stepY = transform * this.StepY;
            return (PatternGenerator2D)new LinearPatternGenerator(stepX, this.countX, stepY, this.countY, (IDictionary<int, IPatternMember>)this.IndexInGeneratorToRemovedPatternMember);
        }

        public Vector StepX
        {
            get
            {
                return this.stepX;
            }
        }

        public Vector StepY
        {
            get
            {
                return this.stepY;
            }
        }

        public override int CountX
        {
            get
            {
                return this.countX;
            }
        }

        public override int CountY
        {
            get
            {
                return this.countY;
            }
        }

        public override bool Equals(object obj)
        {
            LinearPatternGenerator patternGenerator = obj as LinearPatternGenerator;
            if (patternGenerator == null)
                return false;
            // The removed members are not compared, so two grids with the same layout but
            // different removals are equal.
            return this.StepX == patternGenerator.StepX && this.StepY == patternGenerator.StepY && this.CountX == patternGenerator.CountX && this.CountY == patternGenerator.CountY;
        }

        public override int GetHashCode()
        {
            // The hash uses only the counts, which Equals also compares, so equal generators hash
            // alike.
            return this.CountX.GetHashCode() ^ this.CountY.GetHashCode();
        }

        public override IList<Matrix> Transforms
        {
            get
            {
                // The view reads the generator live, so later changes through
                // TryModifyGeneratorAccordingToNewGenerator show up in an existing list.
                return (IList<Matrix>)new LinearPatternGenerator.MemberList(this);
            }
        }

        public int GetIndex(int x, int y)
        {
            // Row-major with y inner; for countY 3, cell (2, 1) is index 7.
            return x * this.countY + y;
        }

        public void GetIndices(int index, out int indexX, out int indexY)
        {
            // This inverts GetIndex: for countY 3, index 7 gives 7 / 3 = 2 and a remainder of 1,
            // so (2, 1).
            indexX = Math.DivRem(index, this.CountY, out indexY);
        }

        public static LinearPatternGenerator GetGenerator(IList<Matrix> transforms)
        {
            Argument.IsNotNull("transforms", (object)transforms);
            // One transform cannot define a step, so fewer than two give null.
            if (transforms.Count < 2)
                return (LinearPatternGenerator)null;
            Vector? innerStep = new Vector?();
            Vector? outerStep = new Vector?();
            int rowLength = 0;
            int rowCount = 1;
            int index = 1;
            while (index < transforms.Count)
            {
                // This is the step from the previous transform to this one; any rotation or scale
                // between neighbours rules out a linear grid.
                Matrix matrix = transforms[index] * transforms[index - 1].Inverse;
                if (!matrix.IsTranslation(false))
                    return (LinearPatternGenerator)null;
                Vector translation1 = matrix.Translation;
                // The first step becomes the step within a row; later steps that equal it continue
                // the row.
                if (!innerStep.HasValue)
                    innerStep = new Vector?(translation1);
                else if (!(translation1 == innerStep.Value))
                {
                    // A step that differs marks the start of a new row. The first such break fixes
                    // the row length, which must divide the total; each later break must fall on a
                    // multiple of that length.
                    if (rowLength == 0)
                    {
                        rowLength = index;
                        if (transforms.Count % rowLength != 0)
                            return (LinearPatternGenerator)null;
                    }
                    else if (index % rowLength != 0)
                        return (LinearPatternGenerator)null;
                    // The step between rows is measured between the same cell of consecutive rows.
                    // For transforms at (0,0), (1,0), (2,0), (0,5), (1,5), (2,5), the break at
                    // index 3 gives a row length of 3 and a row step of (0,5).
                    Matrix matrix2 = transforms[index] * transforms[index - rowLength].Inverse;
                    if (!matrix2.IsTranslation(false))
                        return (LinearPatternGenerator)null;
                    Vector translation2 = matrix2.Translation;
                    // A row step along the inner step would put every copy on one line, so the
                    // list is rejected.
                    if (translation2.Direction.IsParallelTo(innerStep.Value.Direction))
                        return (LinearPatternGenerator)null;
                    if (!outerStep.HasValue)
                        outerStep = new Vector?(translation2);
                    else if (!(translation2 == outerStep.Value))
                        return (LinearPatternGenerator)null;
                    ++rowCount;
                }
                index += 1;
            }
            // No break was found, so all transforms form a single row.
            if (rowLength == 0)
                rowLength = transforms.Count;
            if (!outerStep.HasValue)
                return new LinearPatternGenerator(innerStep.Value, rowLength);
            // Rows become X and positions within a row become Y, which matches GetIndex; the
            // example gives stepX (0,5), countX 2, stepY (1,0) and countY 3.
            Vector stepX = outerStep.Value;
            Vector stepY = innerStep.Value;
            int countX = rowCount;
            int countY = rowLength;
            IDictionary<int, IPatternMember> indexInGenerator2RemovedPatternMember = null;
            return new LinearPatternGenerator(stepX, countX, stepY, countY, indexInGenerator2RemovedPatternMember);
        }

        public override int GetNewSeedIndex(PatternGenerator2D oldGenerator2D, int oldSeedIndex)
        {
            LinearPatternGenerator oldGenerator = oldGenerator2D as LinearPatternGenerator;
            // Seeds from generators that are not linear reset to the first member.
            if (oldGenerator == null)
                return 0;
            int index1;
            int index2;
            oldGenerator.GetIndices(oldSeedIndex, out index1, out index2);
            // Each axis is remapped separately by DefaultNewIndex, then recombined into a
            // generator index.
            return this.GetIndex(this.DefaultNewIndex(index1, oldGenerator.CountX, this.CountX), this.DefaultNewIndex(index2, oldGenerator.CountY, this.CountY));
        }

        public override bool TryModifyGeneratorAccordingToNewGenerator(PatternGenerator2D newGenerator)
        {
            LinearPatternGenerator linearPatternGenerator = newGenerator as LinearPatternGenerator;
            if (linearPatternGenerator == null)
                return false;
            // Unlike Transform, this changes the instance in place: it keeps its own step
            // directions and takes only the lengths and counts of the new generator.
            this.stepX = this.stepX.Direction * linearPatternGenerator.StepX.Magnitude;
            this.countX = linearPatternGenerator.CountX;
            this.stepY = this.stepY.Direction * linearPatternGenerator.StepY.Magnitude;
            this.countY = linearPatternGenerator.CountY;
            // The removed-member map is replaced, not merged, with the new generator's entries
            // that are still pruned.
            this.indexInGenerator2RemovedPatternMember = new Dictionary<int, IPatternMember>();
            foreach (KeyValuePair<int, IPatternMember> pair in linearPatternGenerator.IndexInGeneratorToRemovedPatternMember)
                this.indexInGenerator2RemovedPatternMember.Add(pair.Key, pair.Value);
            return true;
        }

        public override IDerivedPatternGenerator GetDerivedPatternGenerator()
        {
            // This is a snapshot: later changes to this generator do not affect the derived one.
            return (IDerivedPatternGenerator)new DerivedLinearPatternGenerator(this.stepX, this.countX, this.stepY, this.countY, this.IndexInGeneratorToRemovedPatternMember);
        }

        private class MemberList : ReadOnlyList<Matrix>
        {
            private LinearPatternGenerator generator;

            public MemberList(LinearPatternGenerator generator)
            {
                this.generator = generator;
            }

            public override int Count
            {
                get
                {
                    // Removed slots are not counted, so valid indices run from 0 to Count - 1 in
                    // pattern numbering.
                    return this.generator.CountX * this.generator.CountY - this.generator.IndexInGeneratorToRemovedPatternMember.Count;
                }
            }

            public override Matrix this[int memberIndexInPattern]
            {
                get
                {
                    int memberIndexInGenerator;
                    // A pattern index is mapped past the removed slots to its grid cell; indices
                    // outside the range throw.
                    if (!this.generator.TryGetIndexFromMemberIndexInPattern(memberIndexInPattern, out memberIndexInGenerator))
                        throw new ArgumentOutOfRangeException();
                    return this.generator.GetTransformInGenerator(memberIndexInGenerator);
                }
                set
                {
                    throw Error.ReadOnly;
                }
            }

            public override IEnumerator<Matrix> GetEnumerator()
            {
                // Count is read on every pass, so enumeration follows the current removals.
                for (int i = 0; i < this.Count; ++i)
                    yield return this[i];
            }
        }
    }
}
