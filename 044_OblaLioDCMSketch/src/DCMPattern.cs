using System.Collections.Generic;
using System.Linq;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Constraint that allows duplicating a geometry in a 1D linear pattern.
    /// </summary>
    public class DCMOneDPattern : IDCMPattern
    {
        /// <summary>
        /// A list of geometries that will be extruded. Extruded copies of this geometries, when updated, are children of the geometries from this list.
        /// NOTE: the geometries you add in this list must already belong to DCM owner.
        /// </summary>
        readonly IList<IDCMGeometry> _constraintGeoms;

        public IDCMConstraintProxy
            Owner { get; }

        /// <summary>
        /// Explicit implementation so the generic owner view returns the same proxy as Owner.
        /// </summary>
        IGenericDCMProxy IHasGenericDCMProxy.Owner
        {
            get => Owner;
        }

        /// <summary>
        /// Direction of the pattern
        /// </summary>
        public DCMPatternDirection PatternDirection { get; private set; }

        /// <summary>
        /// Pattern has been added by a user action, and can be deleted by a user
        /// </summary>
        public DCMConstraintCreationType ConstraintCreationType
        {
            // Always user defined; unlike the circular pattern there is no setter.
            get => DCMConstraintCreationType.dcmUserdefined;
        }

        /// <summary>
        /// Create pattern.
        /// </summary>
        /// <param name="constraintOwner">DCM owner. It must be the same as the owner of the geometries from list 'groupList'</param>
        /// <param name="groupList">List of geometries that will be extruded. Extruded copies of this geometries are its children.</param>
        /// <param name="direction">Direction of the pattern</param>
        public DCMOneDPattern(IDCMConstraintProxy constraintOwner, IList<IDCMGeometry> groupList, DCMPatternDirection direction)
        {
            Owner = constraintOwner;
            _constraintGeoms = groupList;
            PatternDirection = direction;
        }

        /// <returns>Type of the pattern</returns>
        public DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintPatterned;
        }

        /// <returns>Number of parent geometries</returns>
        public int GetNumGeoms()
        {
            return _constraintGeoms.Count;
        }

        public IDCMGeometry GetGeom(int index)
        {
            return _constraintGeoms[index];
        }

        /// <returns>False</returns>
        public bool HelpPoint(out double[] hpt, IDCMGeometry dcmGeom)
        {
            // A pattern has no help point; the out value is a zero vector and false tells callers
            // to ignore it.
            hpt = new vec_2d(0, 0);
            return false;
        }
    }

    /// <summary>
    /// Constraint that allows duplicating a geometry in a 2D linear pattern.
    /// </summary>
    public class DCMTwoDPattern : IDCMPattern
    {
        /// <summary>
        /// A list of geometries that will be extruded. Extruded copies of this geometries, when updated, are children of the geometries from this list.
        /// NOTE: the geometries you add in this list must already belong to DCM owner.
        /// </summary>
        readonly IList<IDCMGeometry> _constraintGeoms;

        public IDCMConstraintProxy Owner { get; }

        IGenericDCMProxy IHasGenericDCMProxy.Owner
        {
            get => Owner;
        }
        /// <summary>
        /// Direction of the pattern
        /// </summary>
        public DCMPatternDirection PatternDirection1 { get; private set; }

        /// <summary>
        /// Direction of the pattern
        /// </summary>
        public DCMPatternDirection PatternDirection2 { get; private set; }

        /// <summary>
        /// Pattern has been added by a user action, and can be deleted by a user
        /// </summary>
        public DCMConstraintCreationType ConstraintCreationType
        {
            get => DCMConstraintCreationType.dcmUserdefined;
        }

        /// <summary>
        /// Create pattern.
        /// </summary>
        /// <param name="constraintOwner">DCM owner. It must be the same as the owner of the geometries from list 'groupList'</param>
        /// <param name="groupList">List of geometries that will be extruded. Extruded copies of this geometries are its children.</param>
        /// <param name="direction1">Direction of the 1st pattern</param>
        /// <param name="direction2">Direction of the 2nd pattern. Directions 1 and 2 should not be equal, nor be opposite.</param>
        public DCMTwoDPattern(IDCMConstraintProxy constraintOwner, IList<IDCMGeometry> groupList, DCMPatternDirection direction1, DCMPatternDirection direction2)
        {
            Owner = constraintOwner;
            _constraintGeoms = groupList;
            PatternDirection1 = direction1;
            PatternDirection2 = direction2;
        }

        /// <returns>Type of the pattern</returns>
        public DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintPatterned;
        }

        /// <returns>Number of parent geometries</returns>
        public int GetNumGeoms()
        {
            return _constraintGeoms.Count;
        }

        public IDCMGeometry GetGeom(int index)
        {
            return _constraintGeoms[index];
        }

        /// <returns>False</returns>
        public bool HelpPoint(out double[] hpt, IDCMGeometry dcmGeom)
        {
            hpt = new vec_2d(0, 0);
            return false;
        }
    }
    /// <summary>
    /// Circular pattern whose transforms are sent to the provider and whose angle is written back
    /// to the owning proxy.
    /// </summary>
    public class DCMCircularPattern : IDCMPattern, IHasDCMPatternAngle, IUpdateDCMPattern
    {
        /// <summary>
        /// A list of geometries that will be extruded. Extruded copies of this geometries, when updated, are children of the geometries from this list.
        /// NOTE: the geometries you add in this list must already belong to DCM owner.
        /// </summary>
        private readonly IList<IDCMGeometry> _constraintGeoms;

        public IDCMConstraintProxy
            Owner { get; }

        IGenericDCMProxy IHasGenericDCMProxy.Owner
        {
            get => Owner;
        }
        /// <summary>
        /// Pattern can be deleted by user
        /// </summary>
        public DCMConstraintCreationType ConstraintCreationType { get; private set; }

        /// <summary>
        /// Center of circular pattern (point, around which copies of the geometries will be duplicated)
        /// </summary>
        public IDCMPoint Center { get; private set; }

        /// <summary>
        /// Ctor. Create circular pattern
        /// </summary>
        /// <param name="constraintOwner">DCM owner. It must be the same as the owner of the geometries from list 'groupList'</param>
        /// <param name="groupList">List of geometries that will be extruded. Extruded copies of this geometries are its children.</param>
        /// <param name="center">Center of pattern</param>
        public DCMCircularPattern(IDCMConstraintProxy constraintOwner, IList<IDCMGeometry> groupList, IDCMPoint center)
        {
            Owner = constraintOwner;
            _constraintGeoms = groupList;
            Center = center;
            ConstraintCreationType = DCMConstraintCreationType.dcmUserdefined;
        }

        /// <summary>
        /// The cast throws if Owner does not implement IGetDCMProvider; the null check only skips
        /// the call when Owner is null.
        /// </summary>
        public void Transform(double[] mat)
        {
            ((IGetDCMProvider)Owner)?.GetProvider.AddPatternChange(this, mat);
        }

        /// <summary>
        /// The rotation angle of the converted matrix becomes the proxy value; during a drag it is
        /// also written as the shadow value.
        /// </summary>
        public void UpdatePattern(double[] mat, bool isDrag)
        {
            // mat is expected in solver order with at least 16 entries; see dcm2scMatrix.
            OblaLio.Geometry.Matrix mat_ = DCMSketchHelper.dcm2scMatrix(mat);
            double angle = System.Math.Atan2(mat_.A10, mat_.A00);
            ((IDCMCircularPatternProxy)Owner).Value = angle;

            if (isDrag)
            {
                ((IDCMCircularPatternProxy)Owner).SetShadowValue(angle);
            }
        }

        public IDCMGeometry GetGeom(int index)
        {
            return _constraintGeoms[index];
        }

        public int GetNumGeoms()
        {
            return _constraintGeoms.Count;
        }

        public bool HelpPoint(out double[] hpt, IDCMGeometry dcmGeom)
        {
            hpt = new vec_2d(0, 0);
            return false;
        }

        public DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintPatterned;
        }
    }

}
