/*
 * Base dimensioning scheme holding the state that a special-results boundary condition edit works
 * with: start point, vectors, magnitude, origin and reference evaluation. Both Update overloads
 * are virtual and return false here. Each added dimension is registered by the base scheme and
 * then has one of its text fields focused, and Reset removes all dimensions. A static flag and a
 * static index choose which field gets focus.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Geometry;

    class SrMultiFieldDimensioningScheme : SpecialResultsDimensioningSchemeBase
    {
        protected IEvaluation eval = null;
        protected INominalBoundaryCondition bc;
        protected double distance = 0.0;
        protected OblaLio.Geometry.Point3D? startPoint = null;
        protected SrMultiFieldDimenion dimension;
        protected Vector vector;
        protected double magnitude;
        protected double? magnitudeIn=null;
        protected Vector defaultVector;
        protected bool expanded =false;
        protected Vector? currentVector = null;
        protected Point3D origin;
        protected Vector lastNoneZeroVector;

        /// <summary>
        /// Only the start point, current vector, input magnitude and last non-zero vector come from
        /// the caller. The other state keeps its initial values until subclasses set it.
        /// </summary>
        public SrMultiFieldDimensioningScheme(RootUIObject rootObject, BoundaryConditionType dimensionSchemeType, Point3D? startPoint, Vector? currentVector, double? magnitudeIn, Vector lastNoneZeroVector)
            : base(rootObject, dimensionSchemeType)
        {
            this.startPoint = startPoint;
            this.currentVector = currentVector;
            this.magnitudeIn = magnitudeIn;
            this.lastNoneZeroVector = lastNoneZeroVector;
        }

        virtual public bool Update(bool expand)
        {
            return false;
        }

        virtual public bool Update(IEvaluation evalIn, INominalBoundaryCondition editBc, double distanceIn, bool expand)
        {
            return false;
        }

        /// <summary>
        /// Shared by every scheme. True focuses the field with the largest absolute value; false
        /// focuses the field at valueChangedIndex.
        /// </summary>
        public static Flag SetFocusToMaxValueField = true;
        protected static int valueChangedIndex = 0;

        public double Magnitude
        { get { return magnitude; } }
        public Vector Vector
        { get { return vector; } }
        public Point3D Origin
        { get { return origin; } }
        public IEvaluation ReferenceEval
        { get { return this.eval; } }

        public bool Expanded
        { get { return this.expanded; } }

        public void Reset()
        {
            this.RemoveAllDimensions();
        }

        protected override void AddDimension(UIDimension dimension)
        {
            base.AddDimension(dimension);
            this.FocusDimensionField(dimension);
        }

        protected virtual void FocusDimensionField(UIDimension dimension)
        {
            // The focus changes run inside a SetFlag scope on
            // SpecialResultsBCTool.IsDimTextBoxFocusChange, and that scope ends with the block.
            using (new SetFlag(SpecialResultsBCTool.IsDimTextBoxFocusChange, true, true))
            {
                // Gives the window control focus first if it lacks it, before any text field is
                // focused.
                if (!this.rootObject.Window.Control.Focused)
                {
                    this.rootObject.Window.Control.Focus();
                }

                // activate first(or maximum value) text field of the dimension
                IList<UITextField> fields = dimension.DimensionText.ChildFields;

                if (fields.Count > 1)
                {
                    if (SetFocusToMaxValueField)
                    {
                        // Starts from field 0 and moves only on a strictly larger absolute value,
                        // so ties keep the earlier field. Values 2, -7 and 7 pick index 1.
                        int maxIndex = -1;
                        double max = 0;
                        for (int i = 0; i < fields.Count; i++)
                        {
                            double value = Convert.ToDouble(fields[i].Value);
                            if (i == 0)
                            {
                                maxIndex = i;
                                max = value;
                            }
                            else if (Math.Abs(value) > Math.Abs(max))
                            {
                                maxIndex = i;
                                max = value;
                            }
                        }

                        this.rootObject.SetFocus(fields[maxIndex]);
                    }
                    else
                    {
                        // An index past the last field falls back to 0; for example, index 3 with
                        // three fields focuses field 0.
                        int index = valueChangedIndex < fields.Count ? valueChangedIndex : 0;
                        this.rootObject.SetFocus(fields[index]);
                    }
                }
                else
                {
                    // A single field is focused directly.
                    this.rootObject.SetFocus(fields[0]);
                }
            }
        }
    }
}
