/*
 * Defines two constraints that both report themselves to the solver as patterned. One is built
 * from caller-supplied geometry and help points and carries a value, two pattern directions and a
 * centre. The other is internal, links exactly two geometries and carries an integer multiplier.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    public class DCMPattern : DCMConstraint
    {
        public double Value { get; set; }

        public DCMPatternDirection PatternDirection1 { get; set; }
        public DCMPatternDirection PatternDirection2 { get; set; }

        public DCMPatternCenter PatternCenter { get; set; }

        /// <summary>
        /// The creation type defaults to user-defined when the caller leaves it out.
        /// </summary>
        public DCMPattern(IDCMGeometry[] geoms, IList<Point3D?> helpPoints, DCMConstraintCreationType constraintCreationType= DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType)
        {
        }

        public DCMPattern(IDCMConstraintProxy constraintOwner):base(constraintOwner) 
        {
            
        }

        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintPatterned;
        }
        
    }

    public class DCMChildPattern : DCMConstraint
    {
        private IDCMGeometry Geom1 { get; }
        private IDCMGeometry Geom2 { get; }

        public int Multiplier { get; set; }
        /// <summary>
        /// Passes the two geometries as the constraint's geometry array with an empty help-point
        /// list, and always marks the constraint internal whatever the caller intends.
        /// </summary>
        public DCMChildPattern(IDCMGeometry geom1, IDCMGeometry geom2, int multiplier1) 
            : base(new[]{geom1, geom2}, new List<Point3D?>(), DCMConstraintCreationType.dcmInternal)
        {
            Geom1 = geom1;
            Geom2 = geom2;
            Multiplier = multiplier1;
        }

        /// <summary>
        /// This returns the same type as DCMPattern, so Identify alone cannot tell a child pattern
        /// from a full pattern; only the class differs.
        /// </summary>
        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintPatterned;
        }
    }
}
