/*
 * Routes custom-object operations to the add-in that registered the object's type, and falls back
 * to the base forwarder when no add-in has claimed that type. RegisterAddIn fills a private map
 * from type string to add-in. Each override then looks up the Type of the object, or of its
 * definition, in that map before choosing where to send the call. Registration must happen before
 * objects of an add-in's types are processed; until then those objects get the base behaviour and
 * IsAddInLoaded reports false. Refresh is the one override that ignores the map.
 */
using System.Collections.Generic;
using System.Threading;
using OblaLio.Geometry;
using OblaLio.UserInterface;


namespace OblaLio.AddIns
{
    internal class AddInCustomObjectForwarder : CustomObjectForwarder
    {
        /// <summary>
        /// Must run before objects of this add-in's types are routed. An add-in whose CustomTypes
        /// is empty leaves the map unchanged.
        /// </summary>
        public void RegisterAddIn(AddIn addIn)
        {
            foreach(var type in addIn.CustomTypes)
            {
                // The explicit cast throws InvalidCastException if the add-in does not implement
                // ICustomObjectForwarder, but only once a type is listed. Indexer assignment
                // replaces any earlier claim on the same type, so the last add-in registered for a
                // type wins.
                this.customTypeToAddIn[type] = (ICustomObjectForwarder)addIn;
            }
        }

        /// <summary>
        /// Answers only from the map. It neither asks the base class nor checks anything about the
        /// add-in itself.
        /// </summary>
        public override bool IsAddInLoaded(ICustomObjectDef customDef)
        {
            return this.customTypeToAddIn.ContainsKey(customDef.Type);
        }

        /// <summary>
        /// For example, if an add-in registered type "X", an object whose Type is "X" gets that
        /// add-in's filter and any other type gets the base filter. The key must match exactly,
        /// because the default string comparer is case-sensitive.
        /// </summary>
        public override int GetPickBoxFilter(ICustomObject custom)
        {
            ICustomObjectForwarder addIn;
            if (!this.customTypeToAddIn.TryGetValue(custom.Type, out addIn))
            {
                return base.GetPickBoxFilter(custom);
            }

            return addIn.GetPickBoxFilter(custom);
        }

        public override bool IsAlive(ICustomObjectDef customDef)
        {
            if (this.customTypeToAddIn.TryGetValue(customDef.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.IsAlive(customDef);
            }
            else
            {
                return base.IsAlive(customDef);
            }
        }

        public override bool SupportsAsync(ICustomObjectDef customDef)
        {
            if (this.customTypeToAddIn.TryGetValue(customDef.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.SupportsAsync(customDef);
            }
            else
            {
                return base.SupportsAsync(customDef);
            }
        }

        public override ICollection<IEvaluation> GetDeterminants(ICustomObject custom)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.GetDeterminants(custom);
            }
            else
            {
                return base.GetDeterminants(custom);
            }
        }

        public override bool Update(ICustomObject custom)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.Update(custom);
            }
            else
            {
                return base.Update(custom);
            }
        }

        /// <summary>
        /// The caller's token is passed on unchanged, so cancellation is handled by whichever
        /// implementation is chosen.
        /// </summary>
        public override void UpdateAsync(ICustomObject custom, CancellationToken token)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                addIn.UpdateAsync(custom, token);
            }
            else
            {
                base.UpdateAsync(custom, token);
            }
        }

        public override void UpdateWrapperData(ICustomObject custom)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                addIn.UpdateWrapperData(custom);
            }
            else
            {
                base.UpdateWrapperData(custom);
            }
        }

        /// <summary>
        /// Calls the current session's RefreshWorld instead of an add-in or the base class, so the
        /// result does not depend on what is registered.
        /// </summary>
        public override void Refresh()
        {
            Session.Current.RefreshWorld();
        }

        public override void OldUpdate(ICustomObject custom)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                addIn.OldUpdate(custom);
            }
            else
            {
                base.Update(custom);
            }
        }

        /// <summary>
        /// The compiler requires every path to assign both out parameters, and each branch does so
        /// by passing them straight through.
        /// </summary>
        public override bool TryGetTransformFrame(ICustomObject custom, out IFrame frame, out Transformations transformations)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.TryGetTransformFrame(custom, out frame, out transformations);
            }
            else
            {
                return base.TryGetTransformFrame(custom, out frame, out transformations);
            }
        }

        public override bool TryGetPositionOrigin(ICustomObject custom, out Point3D origin)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.TryGetPositionOrigin(custom, out origin);
            }
            else
            {
                return base.TryGetPositionOrigin(custom, out origin);
            }
        }

        public override IDictionary<string, object> GetValidationData(ICustomObject custom)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.GetValidationData(custom);
            }
            else
            {
                return base.GetValidationData(custom);
            }
        }

        public override bool Validate(ICustomObject custom, string name, object value)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.Validate(custom, name, value);
            }
            else
            {
                return base.Validate(custom, name, value);
            }
        }

        public override void Transform(ICustomObject custom, Matrix trans, bool final)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                addIn.Transform(custom, trans, final);
            }
            else
            {
                base.Transform(custom, trans, final);
            }
        }

        public override bool TryGetTransformPath(ICustomObject custom, out ITrimmedCurve trimmedCurve)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.TryGetTransformPath(custom, out trimmedCurve);
            }
            else
            {
                return base.TryGetTransformPath(custom, out trimmedCurve);
            }
        }

        public override ICustomObject Copy(ICustomObject custom)
        {
            if (this.customTypeToAddIn.TryGetValue(custom.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.Copy(custom);
            }
            else
            {
                return base.Copy(custom);
            }
        }

        /// <summary>
        /// Unlike the other overrides, this one is keyed by a bare type string, so a decoration can
        /// be looked up without having an object or definition.
        /// </summary>
        public override Decoration GetDecoration(string customType)
        {
            if (this.customTypeToAddIn.TryGetValue(customType, out ICustomObjectForwarder addIn))
            {
                return addIn.GetDecoration(customType);
            }
            else
            {
                return base.GetDecoration(customType);
            }
        }

        public override bool ShowInDesignTree(ICustomObjectDef customDef)
        {
            if (this.customTypeToAddIn.TryGetValue(customDef.Type, out ICustomObjectForwarder addIn))
            {
                return addIn.ShowInDesignTree(customDef);
            }
            else
            {
                return base.ShowInDesignTree(customDef);
            }
        }

        /// <summary>
        /// Maps a custom type string to the add-in that handles it. Only RegisterAddIn writes to
        /// it, and nothing removes entries. A null Type makes the Dictionary lookup throw
        /// ArgumentNullException.
        /// </summary>
        private readonly Dictionary<string, ICustomObjectForwarder> customTypeToAddIn = new Dictionary<string, ICustomObjectForwarder>();
    }
}
