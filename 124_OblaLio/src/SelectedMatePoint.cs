using System;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// Raw data for mate point that contains the face and closest parameter
	/// on the face. Finds and caches the evaluation for the surface on said face.
	/// </summary>
	public struct SelectedMatePoint : IComparable
	{
		private bool isEdge;
		private double paramAlong;
		private INominalFace mateFace;
		private ISurfaceEvaluation mateEvaluation;
		private INominalBody parent;
		
		private double edgeAngleDeviation;
		private double faceAngleDeviation;
       
        /// <summary>
        /// An empty mate point.
        /// </summary>
        public static readonly SelectedMatePoint Empty = new SelectedMatePoint();

        /// <summary>
        /// Default constructor for an input mate point on a nominal surface.
        /// </summary>
        /// <param name="isEdge">was this point generated from a nominal edge</param>
        /// <param name="paramAlong">parameter value at the closest point to input wint</param>
        /// <param name="mateFace">the face that this mate point corresponds to</param>
        /// <param name="mateEvaluation">surface evaluation for this mate point</param>
        /// <param name="parent">the nominal body this mate point was generated from</param>
        /// <param name="edgeAngleDeviation">the deviation in angle of the edge</param>
        /// <param name="faceAngleDeviation">the deviation in angle of the face</param>
        public SelectedMatePoint(bool isEdge, double paramAlong, INominalFace mateFace, ISurfaceEvaluation mateEvaluation, INominalBody parent, double edgeAngleDeviation, double faceAngleDeviation)
		{
			// No check is made here, so a point built with a null face, evaluation or parent
			// reports IsEmpty.
			this.isEdge = isEdge;
			this.paramAlong = paramAlong;
			this.mateFace = mateFace;
			this.mateEvaluation = mateEvaluation;
			this.parent = parent;
            this.edgeAngleDeviation = edgeAngleDeviation;
            this.faceAngleDeviation = faceAngleDeviation;
        }

        /// <summary>
        /// The parent body of this mate evaluation. Used for finding all mates
        /// on a specific body.
        /// </summary>
        public INominalBody Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// Whether this point lacks a face, a surface evaluation or a parent body.
        /// </summary>
        public bool IsEmpty
        {
            // Empty has all references null, so it always reports true here.
            get { return this.mateFace == null || this.mateEvaluation == null || this.parent == null; }
        }

        /// <summary>
        /// For T-Shape spot welds this flag determines what to do in the area.
        /// </summary>
        public bool IsEdge
        {
            get { return this.isEdge; }
        }

		/// <summary>
		/// The parameter that resulted from the closest maximum point calculation.
		/// </summary>
		public double ParamAlong
		{
			get { return this.paramAlong; }
		}

		/// <summary>
		/// Mate face for this point - used largely in cleaning up the list.
		/// </summary>
		public INominalFace MateFace
		{
			get { return this.mateFace; }
		}

		/// <summary>
		/// Used for performing closest maximum point calculations to 
		/// track the original set target point or rectified points.
		/// </summary>
		public ISurfaceEvaluation MateEvaluation
		{
			get { return this.mateEvaluation; }
		}

		/// <summary>
		/// Test the connection of two points - needed primarily for
		/// segment rectification.
		/// </summary>
		/// <param name="other">the other point to test agains</param>
		/// <returns></returns>
		public bool Equals(SelectedMatePoint other)
		{
			// Face, evaluation and parent must be the very same instances; equal but distinct
			// objects do not match. The three doubles are compared with the EqualLengths
			// tolerance, not exactly.
			if (!ReferenceEquals(this.mateEvaluation, other.mateEvaluation))
				return false;
			if (!ReferenceEquals(this.mateFace, other.mateFace))
				return false;
			if (!ReferenceEquals(this.parent, other.parent))
				return false;
			if (!this.isEdge.Equals(other.isEdge))
				return false;
			if (!this.paramAlong.EqualLengths(other.paramAlong))
				return false;
            if (!this.edgeAngleDeviation.EqualLengths(other.edgeAngleDeviation))
                return false;
            if (!this.faceAngleDeviation.EqualLengths(other.faceAngleDeviation))
                return false;

            return true;
		}

		#region IEquatable members

		/// <summary>
		/// Test the equality of two objects - equatable requirement.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Null or any other type gives false. Otherwise the boxed value is unboxed and
			// compared field by field.
			return (obj is SelectedMatePoint) && this.Equals((SelectedMatePoint)obj);
		}

		/// <summary>
		/// Create the hashcode - equatable requirement.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			unchecked
			{
				// A null reference adds nothing to the hash, so an empty point hashes from
				// isEdge alone. The doubles are compared with a tolerance, so they are not hashed.
				int hash = 0;
				hash ^= this.isEdge.GetHashCode();
				if (this.mateFace != null)
					hash ^= this.mateFace.GetHashCode();
				if (this.parent != null)
					hash ^= this.parent.GetHashCode();
				if (this.mateEvaluation != null)
					hash ^= this.mateEvaluation.GetHashCode();
				return hash;
			}
		}

		/// <summary>
		/// Stringify this point - provided for debugging granularly.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			try
			{
				// On Empty, mateFace is null and ToString throws NullReferenceException. The catch
				// returns its message, so this method never throws.
				return string.Format("face={0}, param={1}, isedge={2}", this.mateFace.ToString(), this.paramAlong, this.isEdge);
			}
			catch (Exception ex) { return ex.Message; }
		}

		#endregion IEquatable members

		#region operators

		/// <summary>
		/// Operator precedence based on the same rules as Equals.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool operator ==(SelectedMatePoint a, SelectedMatePoint b)
		{
			return a.Equals(b);
		}

		/// <summary>
		/// Opposite of ==
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool operator !=(SelectedMatePoint a, SelectedMatePoint b)
		{
			return !a.Equals(b);
		}

		#endregion operators

		#region IComparable members

		/// <summary>
		/// Required for the sorting based on param along and the face and edge angle deviations.
		/// Note: the 'Equals' part of us just return the same method for ease of use.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(Object obj)
		{
            // An argument that is not a SelectedMatePoint, including null, compares as 0.
            if (obj is SelectedMatePoint)
            {
                SelectedMatePoint other = (SelectedMatePoint)obj;
                // Points that are equal within tolerance compare as 0. Otherwise the first of
                // ParamAlong, face angle deviation and edge angle deviation that differs decides:
                // 1 when this point has the larger ParamAlong, the smaller face angle deviation or
                // the larger edge angle deviation, else -1. If all three are the same, 0.
                if (this.Equals(other)) return 0;
                else if (this.paramAlong != other.paramAlong) return this.paramAlong > other.paramAlong ? 1 : -1;
                else if (this.faceAngleDeviation != other.faceAngleDeviation) return this.faceAngleDeviation < other.faceAngleDeviation ? 1 : -1;
                else if (this.edgeAngleDeviation != other.edgeAngleDeviation) return this.edgeAngleDeviation > other.edgeAngleDeviation ? 1 : -1;
                else return 0;
            }
            return 0;
        }

		#endregion IComparable members
	}
}
