/*
 * Routes transform and measurement queries for implicit custom objects to the add-in that declared
 * the object's type. Any type no add-in has claimed falls back to the base forwarder's behavior.
 * RegisterAddIn fills a map from type name to add-in, and every override looks up the object's
 * Type string in that map. An add-in must be registered before its objects are transformed, or its
 * objects get the default handling.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.AddIns
{
    class AddInImplicitCustomObjectForwarder : ImplicitCustomObjectForwarder
    {
        /// <summary>
        /// Keyed by lightweight custom type name, using the default case-sensitive string
        /// comparison. The value is the add-in itself, used only through its forwarder interface.
        /// </summary>
        readonly Dictionary<string, IImplicitCustomObjectForwarder> customTypeToAddIn =
            new Dictionary<string,IImplicitCustomObjectForwarder>();

        public void RegisterAddIn(AddIn addIn)
        {
            foreach (string lightweightType in addIn.LightweightCustomTypes)
            {
                // This uses indexer assignment rather than Add. If two add-ins declare the same
                // type name, the later registration replaces the earlier one instead of throwing,
                // and registering the same add-in twice is harmless.
                customTypeToAddIn[lightweightType] = addIn;
            }
        }

        public override bool AdjustTransformToWindow(IImplicitCustomObject custom)
        {
            IImplicitCustomObjectForwarder forworder;
            // Every override below repeats this lookup-then-delegate pattern. A hit hands the
            // whole call to the owning add-in; a miss keeps the base class behavior.
            if (customTypeToAddIn.TryGetValue(custom.Type, out forworder))
            {
                return forworder.AdjustTransformToWindow(custom);
            }
            else
            {
                return base.AdjustTransformToWindow(custom);
            }
        }

        public override bool TryGetTransformFrame(IImplicitCustomObject custom, out IFrame frame, out Transformations transformations)
        {
            IImplicitCustomObjectForwarder forworder;
            if (customTypeToAddIn.TryGetValue(custom.Type, out forworder))
            {
                // The out parameters pass straight through, so the add-in must assign both frame
                // and transformations whether it returns true or false.
                return forworder.TryGetTransformFrame(custom, out frame, out transformations);
            }
            else
            {
                return base.TryGetTransformFrame(custom, out frame, out transformations);
            }
        }

        public override void BeginTransform(IImplicitCustomObject custom)
        {
            IImplicitCustomObjectForwarder forworder;
            if (customTypeToAddIn.TryGetValue(custom.Type, out forworder))
            {
                forworder.BeginTransform(custom);
            }
            else
            {
                base.BeginTransform(custom);
            }
        }

        public override void Transform(IImplicitCustomObject custom, Matrix trans, bool final)
        {
            IImplicitCustomObjectForwarder forworder;
            if (customTypeToAddIn.TryGetValue(custom.Type, out forworder))
            {
                // The final flag reaches the add-in unchanged, just as it would reach the base
                // handler.
                forworder.Transform(custom, trans, final);
            }
            else
            {
                base.Transform(custom, trans, final);
            }
        }

        public override bool TryGetTransformPath(IImplicitCustomObject custom, out ITrimmedCurve trimmedCurve)
        {
            IImplicitCustomObjectForwarder forworder;
            if (customTypeToAddIn.TryGetValue(custom.Type, out forworder))
            {
                return forworder.TryGetTransformPath(custom, out trimmedCurve);
            }
            else
            {
                return base.TryGetTransformPath(custom, out trimmedCurve);
            }
        }

        public override bool TryGetTransformTargetPoint(IImplicitCustomObject custom, out Point3D point)
        {
            IImplicitCustomObjectForwarder forworder;
            if (customTypeToAddIn.TryGetValue(custom.Type, out forworder))
            {
                return forworder.TryGetTransformTargetPoint(custom, out point);
            }
            else
            {
                return base.TryGetTransformTargetPoint(custom, out point);
            }
        }

        public override bool TryGetMeasurementReference(IImplicitCustomObject custom, out ITrimmedCurve trimmedCurve)
        {
            IImplicitCustomObjectForwarder forworder;
            if (customTypeToAddIn.TryGetValue(custom.Type, out forworder))
            {
                return forworder.TryGetMeasurementReference(custom, out trimmedCurve);
            }
            else
            {
                return base.TryGetMeasurementReference(custom, out trimmedCurve);
            }
        }
    }
}
