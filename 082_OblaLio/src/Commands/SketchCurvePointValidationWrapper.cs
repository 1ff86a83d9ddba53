/*
 * Snapshots a sketch curve point's position and evaluated point type. For points managed by the
 * DCubed solver, it also records the constraint types attached to the point and the point's solver
 * node status. The constructor gathers the solver data through the owning datum, found three
 * parents up. The string properties turn the constraint set and status into text and back, so
 * stored snapshots can be restored. Compare treats every difference as primary and skips any
 * solver data that either side lacks.
 */
using System;
using System.Collections.Generic;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using System.Text;

namespace OblaLio.Commands
{
	[Serializable]
	public class SketchCurvePointValidationWrapper : ValidationWrapper
	{
		private Point3D point;

		private PointType pointType;

		/// <summary>
		/// This stays null when the point is not solver-managed, when its datum cannot be found or
		/// when the solver lookup throws; Compare then ignores constraints.
		/// </summary>
		private HashSet<ConstraintType> constraintTypes;

		private DCMNodeStatus? nodeStatus;

		[ValidationProperty]
		public string Point
		{
			get
			{
				return StringHelper.ConvertToInvariantString(point);
			}
			set
			{
				point = value.ConvertFromInvariantStringTo<Point3D>();
			}
		}

		[ValidationProperty]
		public PointType PointType
		{
			get
			{
				return pointType;
			}
			set
			{
				pointType = value;
			}
		}

		public SketchCurvePointValidationWrapper()
		{
		}

		public SketchCurvePointValidationWrapper(ICurvePoint sketchCurvePoint)
			: base(sketchCurvePoint)
		{
			point = sketchCurvePoint.Point;
			pointType = sketchCurvePoint.Evaluation.GetPointType();
			try
			{
				if (sketchCurvePoint.IsDCubed())
				{
					// The datum is three Parent steps above the curve point; any other ancestor
					// leaves the solver fields unset.
					IDatum datum = sketchCurvePoint?.Parent.Parent.Parent as IDatum;
					if (datum != null)
					{
						IList<ConstraintType> associatedConstraintTypes = DCMConstraintHelper.GetAssociatedConstraintTypes(datum, sketchCurvePoint);
						// A HashSet drops duplicate constraint types, so points carrying the same
						// kinds of constraint compare equal whatever their number or order.
						constraintTypes = new HashSet<ConstraintType>(associatedConstraintTypes);
                        nodeStatus = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection(datum, sketchCurvePoint).GetStatus();
                    }
				}
			}
			catch
			{
			}
		}

		public override string Label
		{
			get
			{
				return Resources.ValidationSketchCurvePointLabel;
			}
		}

		public override string LabelPlural
		{
			get
			{
				return Resources.ValidationSketchCurvePointsLabel;
			}
		}

		[ValidationProperty]
		public string ConstraintTypes
		{
			get
			{
				// An empty or missing set is written as None; otherwise the type names are joined
				// with commas in the set's enumeration order.
				if (constraintTypes == null || constraintTypes.Count == 0)
				{
					return "None";
				}
				StringBuilder stringBuilder = new StringBuilder();
				bool flag = true;
				foreach (ConstraintType constraintType in constraintTypes)
				{
					if (!flag)
					{
						stringBuilder.Append(",");
					}
					flag = false;
					stringBuilder.Append(constraintType.ToString());
				}
				return stringBuilder.ToString();
			}
			set
			{
				// Both None and an empty string read back as a null set; each comma-separated
				// token must be a ConstraintType name, or Enum.Parse throws.
				if (string.IsNullOrEmpty(value) || value == "None")
				{
					constraintTypes = null;
				}
				else
				{
					constraintTypes = new HashSet<ConstraintType>();
					string[] array = value.Split(',');
					for (int i = 0; i < array.Length; i++)
					{
						ConstraintType item = (ConstraintType)Enum.Parse(typeof(ConstraintType), array[i]);
						constraintTypes.Add(item);
					}
				}
			}
		}

		[ValidationProperty]
		public string NodeStatus
		{
			get
			{
				if (constraintTypes == null)
				{
					return string.Empty;
				}

				return nodeStatus.ToString();
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					nodeStatus = null;
				}
				else
				{
					nodeStatus = (DCMNodeStatus)Enum.Parse(typeof(DCMNodeStatus), value);
				}
			}
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			SketchCurvePointValidationWrapper wrapper = otherWrapper as SketchCurvePointValidationWrapper;
			if (wrapper == null)
			{
				throw new NotPossibleException();
			}
			MatchResult matchResult = new MatchResult();
			if (!EqualPoints(point, wrapper.point))
			{
				matchResult.AddDifference("Point", PropertyDifference.Type.Primary);
			}
			if (pointType != wrapper.pointType)
			{
				matchResult.AddDifference("PointType", PropertyDifference.Type.Primary);
			}
			// SetEquals ignores order, so a set restored from text in a different order still
			// matches.
			if (constraintTypes != null && wrapper.constraintTypes != null)
			{
				if (!constraintTypes.SetEquals(wrapper.constraintTypes))
				{
					matchResult.AddDifference("Constraint", PropertyDifference.Type.Primary);
				}
			}
			if (nodeStatus.HasValue && wrapper.nodeStatus.HasValue && nodeStatus.Value != wrapper.nodeStatus.Value)
			{
				matchResult.AddDifference("Node Status", PropertyDifference.Type.Primary);
			}
			return matchResult;
		}
	}
}
