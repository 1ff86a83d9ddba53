/*
 * Turns a failure record from the internal Boolean modeler into a thrown exception for API
 * callers, and lets that exception survive serialization. Throw reads the record and returns
 * quietly when it reports no failure. Otherwise it maps the internal failure code to the public
 * fault type and a fixed message, and builds the exception through the private constructor. It
 * then fills the exception's three collections from the record and throws it. GetObjectData and
 * the protected constructor write and read the same four keys, so a deserialized copy carries the
 * fault type, both topology collections and the problem points.
 */
using OblaLio.Api.V23.Geometry;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Exception class for Boolean operation failures with more information
    /// including what type of failure occured and the physical location of the
    /// closest match to a failure
    /// </summary>
    [Serializable]
    public class BooleanException : Exception
    {
        private const string defaultMessage = "Boolean Operation Failed.";
        /// <summary>
        /// Boolean faiult types
        /// </summary>
        public enum BooleanFailureType
        {
            ///<summary>
            /// No fail
            ///</summary>
            NoFailure = 0,
            ///<summary>
            /// General failure
            ///</summary>
            Failure,
            ///<summary>
            /// Trying to unite opposite sheets
            ///</summary>
            OpposedSheets,
            ///<summary>
            /// Solid has illegal void
            ///</summary>
            SolidHasVoid,
            ///<summary>
            /// Partial Coincidence
            ///</summary>
            PartialCoincidence,
            ///<summary>
            /// T Sheet
            ///</summary>
            TSheet,
            ///<summary>
            /// The Result is non-manifold
            ///</summary>
            NonManifold,
            ///<summary>
            /// Non-Manifold Target body
            ///</summary>
            NonManifoldTarget,
            ///<summary>
            /// Non-Manifold Tool Body
            ///</summary>
            NonManifoldTool,
            ///<summary>
            /// imprinting failed
            ///</summary>
            ImprintingFailed,
            ///<summary>
            /// Intersect failed.
            ///</summary>
            IntersectFailed,
            ///<summary>
            /// Invalid face
            ///</summary>
            InvalidFace,
            ///<summary>
            /// Inside out
            ///</summary>
            InsideOut,
            ///<summary>
            /// Same tool as Target
            ///</summary>
            SameToolAndTarget,
            ///<summary>
            /// Missing geom
            ///</summary>
            MissingGeom,
            ///<summary>
            /// Duplicate Tools
            ///</summary>
            DuplicateTools,
            ///<summary>
            /// Invalid Target
            ///</summary>
            InvalidTarget,
            ///<summary>
            /// Invalid Tool
            ///</summary>
            InvalidTool,
            ///<summary>
            /// Result may not be solid
            ///</summary>
            ResultNotSolid,
            ///<summary>
            /// Target body fused with tools
            ///</summary>
            TargetConsumed
        }
        /// <summary>
        /// Starts the three collections as empty concrete lists. The public properties are
        /// get-only, so Throw can fill them only by adding to these instances after construction,
        /// never by replacing them.
        /// </summary>
        private BooleanException(BooleanFailureType failType, string errorMsg) : base(errorMsg)
        {
            FaultType = failType;
            ProblemEntitiesInTarget = new List<Topology>();
            ProblemEntitiesInTool = new List<Topology>();
            ProblemPoints = new List<Point>();
        }

        /// <summary>
        /// Rebuilds the exception from the keys written by GetObjectData. Each key name here must
        /// match the one used there, or the lookup fails during deserialization.
        /// </summary>
        protected BooleanException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            BooleanFailureType failType;
            // FaultType is written as an enum value but read back as text and parsed by member
            // name. If parsing fails, the property keeps the enum's default of zero, which is
            // NoFailure.
            if(Enum.TryParse(info.GetString("FaultType"), out failType))
            {
            FaultType = failType;
            }
            // The casts expect List instances. That holds for what GetObjectData writes, because
            // the properties are always backed by lists created in one of the two constructors.
            ProblemEntitiesInTarget = (List<Topology>)info.GetValue("ProblemEntitiesInTarget",typeof(List<Topology>));
            ProblemEntitiesInTool = (List<Topology>)info.GetValue("ProblemEntitiesInTool",typeof(List<Topology>));
            ProblemPoints= (List<Point>)info.GetValue("ProblemPoints", typeof(List<Point>));
        }

        // Serialization
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Calls the base first so the message and other Exception state are stored beside the
            // four keys below; the base serialization constructor reads that state back.
            base.GetObjectData(info, context);
            info.AddValue("FaultType", FaultType);
            info.AddValue("ProblemEntitiesInTarget", ProblemEntitiesInTarget);
            info.AddValue("ProblemEntitiesInTool", ProblemEntitiesInTool);
            info.AddValue("ProblemPoints", ProblemPoints);
        }

        /// <summary>
        /// Converts an internal failure record and throws. A caller can invoke it unconditionally
        /// after a Boolean operation, because a record with NoFailure makes it return without
        /// throwing.
        /// </summary>
        internal static void Throw(OblaLio.Modeler.BooleanFailureInfo info)
        {
            if(info.ErrorType == OblaLio.Modeler.BooleanFailure.NoFailure)
            {
                return;
            }
            // ft has no initializer; every branch of the switch, including default, assigns it, as
            // the compiler requires before ft is passed to the constructor.
            BooleanFailureType ft;
            string message = string.Empty;
            // Maps each internal code to the public member of the same name and picks a fixed
            // message. TSheet and NonManifold share the same message text, so only FaultType tells
            // them apart.
            switch (info.ErrorType)
            {
                case OblaLio.Modeler.BooleanFailure.NoFailure:
                    ft = BooleanFailureType.NoFailure;
                    break;
                case OblaLio.Modeler.BooleanFailure.Failure:
                    ft = BooleanFailureType.Failure;
                    message = "General Failure.";
                    break;
                case OblaLio.Modeler.BooleanFailure.OpposedSheets:
                    ft = BooleanFailureType.OpposedSheets;
                    message = "Trying to unite opposite sheets.";
                    break;
                case OblaLio.Modeler.BooleanFailure.SolidHasVoid:
                    ft = BooleanFailureType.SolidHasVoid;
                    message = "Solid has illegal void.";
                    break;
                case OblaLio.Modeler.BooleanFailure.PartialCoincidence:
                    ft = BooleanFailureType.PartialCoincidence;
                    message = "Partial Coincidence.";
                    break;
                case OblaLio.Modeler.BooleanFailure.TSheet:
                    ft = BooleanFailureType.TSheet;
                    message = "Result may become non-manifold.";
                    break;
                case OblaLio.Modeler.BooleanFailure.NonManifold:
                    ft = BooleanFailureType.NonManifold;
                    message = "Result may become non-manifold.";
                    break;
                case OblaLio.Modeler.BooleanFailure.NonManifoldTarget:
                    ft = BooleanFailureType.NonManifoldTarget;
                    message = "Input target is non-manifold.";
                    break;
                case OblaLio.Modeler.BooleanFailure.NonManifoldTool:
                    ft = BooleanFailureType.NonManifoldTool;
                    message = "Input tool is non-manifold.";
                    break;
                case OblaLio.Modeler.BooleanFailure.ImprintingFailed:
                    ft = BooleanFailureType.ImprintingFailed;
                    message = "Imprinting failed.";
                    break;
                case OblaLio.Modeler.BooleanFailure.IntersectFailed:
                    ft = BooleanFailureType.IntersectFailed;
                    message = "Intersections failed.";
                    break;
                case OblaLio.Modeler.BooleanFailure.InvalidFace:
                    ft = BooleanFailureType.InvalidFace;
                    message = "Invalid faces detected.";
                    break;
                case OblaLio.Modeler.BooleanFailure.InsideOut:
                    ft = BooleanFailureType.InsideOut;
                    message = "Result will become inside out.";
                    break;
                case OblaLio.Modeler.BooleanFailure.SameToolAndTarget:
                    ft = BooleanFailureType.SameToolAndTarget;
                    message = "Input target and tool are the same.";
                    break;
                case OblaLio.Modeler.BooleanFailure.MissingGeom:
                    ft = BooleanFailureType.MissingGeom;
                    message = "Input is missing geometry.";
                    break;
                case OblaLio.Modeler.BooleanFailure.DuplicateTools:
                    ft = BooleanFailureType.DuplicateTools;
                    message = "Input tools contain duplicate bodies.";
                    break;
                case OblaLio.Modeler.BooleanFailure.InvalidTarget:
                    ft = BooleanFailureType.InvalidTarget;
                    message = "Target body is invalid.";
                    break;
                case OblaLio.Modeler.BooleanFailure.InvalidTool:
                    ft = BooleanFailureType.InvalidTool;
                    message = "Tool body is invalid.";
                    break;
                case OblaLio.Modeler.BooleanFailure.ResultNotSolid:
                    ft = BooleanFailureType.ResultNotSolid;
                    message = "Result could become not solid.";
                    break;
                case OblaLio.Modeler.BooleanFailure.TargetConsumed:
                    ft = BooleanFailureType.TargetConsumed;
                    message = "Target body has been consumed and now is deleted.";
                    break;
                // Any internal code without its own case becomes a general Failure with the
                // general message, so an unrecognized code still throws instead of returning.
                default:
                    ft = BooleanFailureType.Failure;
                    message = "General Failure.";
                    break;
            }

            BooleanException be = new BooleanException(ft, message);

            // Target and tool entities already marked deleted are skipped, so the problem
            // collections can hold fewer entries than the record supplied. The remaining entities
            // are wrapped as API topologies.
            foreach (var entity in info.TargetEntities)
            {
                if (!entity.IsDeleted)
                {
                    be.ProblemEntitiesInTarget.Add(Topology.Wrap(entity));
                }
            }
            foreach (var entity in info.ToolEntities)
            {
                if (!entity.IsDeleted)
                {
                    be.ProblemEntitiesInTool.Add(Topology.Wrap(entity));
                }
            }
            // Problem points are rebuilt from their X, Y and Z coordinates as new API points, and
            // none is skipped.
            foreach (var point in info.ProblemPoints)
            {
                be.ProblemPoints.Add(Point.Create(point.X, point.Y, point.Z));
            }
            // Reaching this line always throws, so Throw never returns normally for a record that
            // reports a failure.
            throw be;
        }

        /// <summary>
        /// The fault type of the boolean operation  failure
        /// </summary>
        public BooleanFailureType FaultType { get; }
        /// <summary>
        /// The collection of topologies in the target body(s) involved with the boolean operation.
        /// </summary>
        public ICollection<Topology> ProblemEntitiesInTarget { get; }
       /// <summary>
       /// The collection of topologies in the tool body(s) involved with the boolean operation.
       /// </summary>
       public ICollection<Topology> ProblemEntitiesInTool { get; }
       /// <summary>
       /// The collection of potential problem points found
       /// </summary>
       public  ICollection<Point> ProblemPoints { get; }
    }
}
