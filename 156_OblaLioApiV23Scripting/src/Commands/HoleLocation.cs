/*
 * Describes where a hole sits on a design face: the face, a 3D location, and an optional override
 * point and direction. Each constructor gets the face either directly or from a selection that
 * must hold exactly one face. It gets the 3D location either as given or by evaluating the face at
 * U and V parameters. The optional direction and override point default to null and are stored
 * unchanged.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using OblaLio.Api.V23.Scripting;
    using OblaLio.Api.V23.Scripting.Extensions;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Api.V23.Unsupported;
    using Commands = OblaLio.Api.V23.Scripting.Commands;
    
    /// <summary>
    /// A class that represents a location for a hole on a face.
    /// </summary>
    public class HoleLocation 
    {
        /// <summary>
        /// Accepts only a selection of exactly one face, checked before the face is evaluated.
        /// </summary>
        public HoleLocation(ISelection selection, OblaLio.Api.V23.Geometry.PointUV point, OblaLio.Api.V23.Geometry.Direction? direction = default(OblaLio.Api.V23.Geometry.Direction?), OblaLio.Api.V23.Geometry.Point? overridePoint = default(OblaLio.Api.V23.Geometry.Point?))
        {
            // Count is tested first, so First() is never called on an empty selection; two
            // selected faces, or one selected item that is not a face, both fail here.
            if (selection.Items.Count != 1 || !(selection.Items.First() is IDesignFace))
            {
                throw new ArgumentException("Invalid selection: expecting a single face.");
            }

            // The check above guarantees that this as-cast yields a face rather than null.
            this.Face = selection.Items.First() as IDesignFace;
            // The face is evaluated at the UV parameters and only the resulting 3D point is kept;
            // the PointUV itself is not stored.
            this.Location = this.Face.Evaluate(point.U, point.V).Point;
            this.OverridePoint = overridePoint;
            this.Direction = direction;
        }
        /// <summary>
        /// Uses the same single-face check as the PointUV overload, but stores the given 3D point
        /// as is, without checking that it lies on the face.
        /// </summary>
        public HoleLocation(ISelection selection, OblaLio.Api.V23.Geometry.Point location, OblaLio.Api.V23.Geometry.Direction? direction = default(OblaLio.Api.V23.Geometry.Direction?), OblaLio.Api.V23.Geometry.Point? overridePoint = default(OblaLio.Api.V23.Geometry.Point?))
        {
            if (selection.Items.Count != 1 || !(selection.Items.First() is IDesignFace))
            {
                throw new ArgumentException("Invalid selection: expecting a single face.");
            }

            this.Face = selection.Items.First() as IDesignFace;
            this.Location = location;
            this.OverridePoint = overridePoint;
            this.Direction = direction;
        }
        /// <summary>
        /// There is no selection check here; the face is stored as given, so the caller must pass a
        /// valid face.
        /// </summary>
        public HoleLocation(IDesignFace face, OblaLio.Api.V23.Geometry.Point location, OblaLio.Api.V23.Geometry.Direction? direction = default(OblaLio.Api.V23.Geometry.Direction?), OblaLio.Api.V23.Geometry.Point? overridePoint = default(OblaLio.Api.V23.Geometry.Point?))
        {
            this.Face =  face;
            this.Location = location;
            this.OverridePoint = overridePoint;
            this.Direction = direction;
        }
        public HoleLocation(ISelection selection, double uParam, double vParam, OblaLio.Api.V23.Geometry.Direction? direction = default(OblaLio.Api.V23.Geometry.Direction?), OblaLio.Api.V23.Geometry.Point? overridePoint = default(OblaLio.Api.V23.Geometry.Point?))
        {
            if (selection.Items.Count != 1 || !(selection.Items.First() is IDesignFace))
            {
                throw new ArgumentException("Invalid selection: expecting a single face.");
            }

            this.Face = selection.Items.First() as IDesignFace;
            // Works like the PointUV overload, with U and V passed as two separate numbers.
            this.Location = this.Face.Evaluate(uParam, vParam).Point;
            this.OverridePoint = overridePoint;
            this.Direction = direction;
        }
        public HoleLocation(IDesignFace face, double uParam, double vParam, OblaLio.Api.V23.Geometry.Direction? direction = default(OblaLio.Api.V23.Geometry.Direction?), OblaLio.Api.V23.Geometry.Point? overridePoint = default(OblaLio.Api.V23.Geometry.Point?))
        {
            this.Face =  face;
            // Evaluate is called on the argument itself, so a null face throws
            // NullReferenceException before any property is set.
            this.Location = face.Evaluate(uParam, vParam).Point;
            this.OverridePoint = overridePoint;
            this.Direction = direction;
        }

		/// <summary>
        /// Get/Set the Face
        /// </summary>
        public IDesignFace Face 
        {
            get;
            set;
        }
    
		/// <summary>
        /// Get/Set the Location
        /// </summary>
        public OblaLio.Api.V23.Geometry.Point Location 
        {
            get;
            set;
        }
    
		/// <summary>
        /// Get/Set the OverridePoint
        /// </summary>
        public OblaLio.Api.V23.Geometry.Point? OverridePoint 
        {
            get;
            set;
        }
    
		/// <summary>
        /// Get/Set the Direction
        /// </summary>
        public OblaLio.Api.V23.Geometry.Direction? Direction 
        {
            // Holds null when the caller omits it, since every constructor defaults this argument
            // to null.
            get;
            set;
        }
    
		/// <summary>
        /// Get/Set the Point
        /// </summary>
        public OblaLio.Api.V23.Geometry.PointUV Point 
        {
            get;
            set;
        }
            
    }
}
