/*
 * Records a pull operation as a proxy whose definition holds monikers of the anchor and end
 * evaluations, optional points and the pull options. Create builds the definition, evaluates it in
 * the parent's context, and may then attach a measure-script derived value. CreateTransformedCopy
 * remaps the derived value, transforms the evaluations and points, and calls Create without the
 * upgrade. Execute makes a PullTool the active tool of a window, and UpdateEndPoint moves a free
 * end point when the selection changes. The option properties read straight from the definition.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class PullToolProxy : ToolProxy, IPullToolProxy
    {
        public static IPullToolProxy Create(IStoredSelection parent, IEvaluation anchor, Point3D? anchorPoint, IEvaluation endEval, Point3D? endPoint,
            IDerivedValue derivedValue, PullSelectMode mode, Commands.ExtrudeType extrudeType, PullMode pullMode, bool? isHandleInEdgeLeftSide, bool thickenSurfaces,
            bool tryUpgrade = true)
        {
            // A null evaluation is stored as a null moniker.
            IMoniker<IEvaluation> anchorMoniker = anchor == null ? null : anchor.Moniker;
            IMoniker<IEvaluation> endEvalMoniker = endEval == null ? null : endEval.Moniker;

            IPullToolProxyDef proxyDef = new PullToolProxyDef(parent.Definition, anchorMoniker, anchorPoint, endEvalMoniker, endPoint,
                derivedValue, mode, extrudeType, pullMode, isHandleInEdgeLeftSide, thickenSurfaces);

            IPullToolProxy proxy = proxyDef.GetEvaluation(parent.Context);

            string script;
            // The upgrade only happens when it is allowed and no derived value was given. The
            // script is then set on the definition after the proxy has been evaluated from it.
            if (tryUpgrade && derivedValue == null
                && Commands.UpgradeToAdvancedParameterCommand.TryGetMeasureScript(InteractionWindow.ActiveWindow, proxy, out script))
                proxyDef.DerivedValue = new ScriptToolProxyDerivedValue(script);

            return proxy;
        }
        #region construction
        protected internal PullToolProxy(IEvalContext context, IPullToolProxyDef def)
            : base(context, def)
        { }
        #endregion

        #region Transform Support
        public override IToolProxy CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform)
        {
            IDerivedValue derivedValueToPass = DerivedValue;
            if (derivedValueToPass != null)
            {
                IDerivedObject remappedObject;
                // If remapping fails, the original derived value is passed on. If the remapped
                // object is not an IDerivedValue, the as-cast leaves null.
                if (derivedValueToPass.TryCreateRemappedCopy(Context, newParent.Context, delegate (IEvaluation o)
                {
                    return transform.GetTransformedVersion(o);
                }, out remappedObject))
                    derivedValueToPass = remappedObject as IDerivedValue;
            }
            // Points are moved by the transform's matrix, and points without a value stay null.
            var matrix = ComponentHelper.GetMatrix(transform);
            return Create(newParent, transform.GetTransformedVersion(Anchor), AnchorPoint.HasValue ? matrix * AnchorPoint.Value : (Point3D?)null,
                transform.GetTransformedVersion(EndEvaluation), EndPoint.HasValue ? matrix * EndPoint.Value : (Point3D?)null, derivedValueToPass,
                PullSelectMode, ExtrudeType, PullMode, IsHandleInEdgeLeftSide, ThickenSurfaces, tryUpgrade: false);
        }
        #endregion

        #region Accessors

        public override bool UpdateEndPoint(ICollection<IEvaluation> formerSelections, Point3D formerEndpoint, ICollection<IEvaluation> newSelections)
        {
            // Only a free end point, one with no end evaluation, is moved, and only when both
            // selection sets are non-empty and their first members differ. In every other case the
            // method returns false.
            if ((EndEvaluation != null) || !EndPoint.HasValue ||
                    Collections.CollectionHelper.IsEmpty(formerSelections) || Collections.CollectionHelper.IsEmpty(newSelections))
                return false;

            var formerSelection = Collections.CollectionHelper.GetFirstMember(formerSelections);
            var newSelection = Collections.CollectionHelper.GetFirstMember(newSelections);
            if (formerSelection == newSelection)
                return false;

            var formerBox = Commands.OrientationHelper.GetSelectionBox(new[] { formerSelection }, true);
            var newBox = Commands.OrientationHelper.GetSelectionBox(new[] { newSelection }, true);

            // Keeps the end point's distance from the selection box centre and reapplies it along
            // the new box's Z. For example, with the centre at z 0, the end point at z 5 and DirZ
            // up, the vector is (0,0,-5), the dot product is -5, the sign is 1, and the new end
            // point lies 5 along the new DirZ. Only the magnitude is used, so any sideways offset
            // counts as distance along Z.
            var movementVector = formerBox.Center - formerEndpoint;
            var movementSign = Vector.Dot(movementVector, formerBox.Frame.DirZ) < 0 ? 1 : -1;
            var normalMovement = movementSign * movementVector.Magnitude;
            EndPoint = newBox.Center + normalMovement * newBox.Frame.DirZ;
            return true;
        }

        public new IPullToolProxyDef Definition { get { return (IPullToolProxyDef)base.Definition; } }
        #endregion
        public override Type ToolType
        {
            get { return typeof(PullTool); }
        }

        public override void Execute(object windowObj)
        {
            IInteractionWindow window = windowObj as IInteractionWindow;
            if (window != null)
            {
                // The active tool is reused only when its exact type is PullTool. A subclass or
                // any other tool is replaced by a new PullTool.
                IInteractionTool tool = window.ActiveTool ?? new PullTool(window);
                if ((tool.GetType() != typeof(PullTool)))
                {
                    tool = new PullTool(window);
                }

                Commands.SetToolCommand.Execute(window, tool, this.ToolType.Name);
            }
        }
        #region IPullToolProxy Members

        public PullSelectMode PullSelectMode
        {
            get { return Definition.PullSelectMode; }
        }

        public Commands.ExtrudeType ExtrudeType
        {
            get { return Definition.ExtrudeType; }
        }

        public PullMode PullMode
        {
            get { return Definition.PullMode; }
        }

        public bool? IsHandleInEdgeLeftSide
        {
            get { return Definition.IsHandleInEdgeLeftSide; }
        }

        public bool ThickenSurfaces
        {
            get { return Definition.ThickenSurfaces; }
        }

        #endregion
    }
}
