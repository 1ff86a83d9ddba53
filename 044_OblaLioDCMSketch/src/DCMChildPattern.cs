using System.Collections.Generic;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Constraint created by DCM when pattern is updated
    /// When user selects multi-selected geometries and updates copies in pattern dialog, the copies have this constraint
    /// </summary>
    public class DCMChildPattern1D : DCMConstraint
    {
        private IDCMGeometry Geom1
        {
            get;
        }

        private IDCMGeometry Geom2
        {
            get;
        }

        /// <summary>
        /// Number of times to duplicate in this direction
        /// </summary>
        public int Multiplier
        {
            get; set;
        }

        /// <summary>
        /// Creates an internal child pattern constraint.
        /// </summary>
        /// <param name="geom1">Geometry that has this constraint. Constraint is owned by this geometry</param>
        /// <param name="geom2">Reference of this constrain</param>
        /// <param name="multiplier1">Number of times to duplicate in this direction</param>
        public DCMChildPattern1D(IDCMGeometry geom1/*owner*/, IDCMGeometry geom2/*refGeometry*/, int multiplier1)
                                : base(new IDCMGeometry[] { geom1, geom2 }, new List<Geometry.Point3D?>(), DCMConstraintCreationType.dcmInternal)
        {
            Geom1 = geom1;
            Geom2 = geom2;
            // Multiplier stays settable so an update can change the copy count without recreating
            // the constraint.
            Multiplier = multiplier1;
        }

        /// <returns>Type of this constraint</returns>
        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintPatterned;
        }
    }

    /// <summary>
    /// Constraint created by DCM when pattern is updated
    /// When user selects multi-selected geometries and updates copies in pattern dialog, the copies have this constraint
    /// </summary>
    public class DCMChildPattern2D : DCMConstraint
    {
        private IDCMGeometry Geom1
        {
            get;
        }

        private IDCMGeometry Geom2
        {
            get;
        }

        /// <summary>
        /// Number of times to duplicate in 1st direction
        /// </summary>
        public int Multiplier1
        {
            get; set;
        }

        /// <summary>
        /// Number of times to duplicate in 2nd direction
        /// </summary>
        public int Multiplier2
        {
            get; set;
        }

        /// <summary>
        /// Creates an internal child pattern constraint.
        /// </summary>
        /// <param name="geom1">Geometry that has this constraint. Constraint is owned by this geometry</param>
        /// <param name="geom2">Reference of this constrain</param>
        /// <param name="multiplier1">Number of times to duplicate in this direction</param>
        /// <param name="multiplier2">"Number of times to duplicate in this direction"</param>
        public DCMChildPattern2D(IDCMGeometry geom1/*owner*/, IDCMGeometry geom2/*refGeometry*/, int multiplier1, int multiplier2)
                                : base(new IDCMGeometry[] { geom1, geom2 }, new List<Geometry.Point3D?>(), DCMConstraintCreationType.dcmInternal)
        {
            Geom1 = geom1;
            Geom2 = geom2;
            Multiplier1 = multiplier1;
            Multiplier2 = multiplier2;
        }

        /// <returns>Type of this constraint</returns>
        public override DCMConstraintType Identify()
        {
            // Only this child reports the 2D patterned type; the 1D and circular children report
            // the plain patterned type.
            return DCMConstraintType.dcmConstraintPatterned2D;
        }
    }

    /// <summary>
    /// Constraint created by DCM when circular pattern is updated
    /// When user selects multi-selected geometries and updates copies in circular pattern dialog, the copies have this constraint
    /// </summary>
    public class DCMChildPatternCircular : DCMConstraint
    {
        private IDCMGeometry Geom1
        {
            get;
        }

        private IDCMGeometry Geom2
        {
            get;
        }

        /// <summary>
        /// Number of times to duplicate in 1st direction
        /// </summary>
        public int Multiplier
        {
            get; set;
        }

        /// <summary>
        /// Creates an internal child pattern constraint.
        /// </summary>
        /// <param name="geom1">Geometry that has this constraint. Constraint is owned by this geometry</param>
        /// <param name="geom2">Reference of this constrain</param>
        /// <param name="multiplier1">Number of times to duplicate in this direction</param>
        public DCMChildPatternCircular(IDCMGeometry geom1/*owner*/, IDCMGeometry geom2/*refGeometry*/, int multiplier1)
                                : base(new IDCMGeometry[] { geom1, geom2 }, new List<Geometry.Point3D?>(), DCMConstraintCreationType.dcmInternal)
        {
            Geom1 = geom1;
            Geom2 = geom2;
            Multiplier = multiplier1;
        }

        /// <returns>Type of this constraint</returns>
        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintPatterned;
        }
    }
}
