namespace OblaLio.UserInterface
{
    using OblaLio.Collections;
    using OblaLio.Commands.SheetMetal;
    using OblaLio.Geometry;
    using OblaLio.SheetMetal;

    /// <summary>  
    /// A tool which lets users add corner reliefs.  
    /// </summary>  
    class SmtCornerReliefHandler : SmtBaseAssignmentHandler<ISheetMetalCornerRelief>
    {
        /// <summary>  
        /// Create corner relief handler  
        /// </summary>  
        public SmtCornerReliefHandler(IInteractionWindow window)
            : base(window)
        {

        }
        /// <summary>  
        /// Invoked when an eval is assigned.  
        /// </summary>  
        /// <param name="obj"></param>  
        protected override void Assign(ISheetMetalCornerRelief obj)
        {
            // The window is cast to IHasSheetMetalManager without a check, so this handler only
            // works in windows that expose a sheet metal manager; the relief type applied is
            // whatever that manager currently holds.
            SmtToolHelper.TrySetCornerReliefs(this.Window, CollectionHelper.Collection(obj).ToArray(), ((IHasSheetMetalManager)this.Window).SheetMetalManager.CurrentCornerReliefType);
        }
        /// <summary>
        /// Only edge points are handled here; any other evaluation passed in is ignored without
        /// effect.
        /// </summary>
        protected override void AssignEval(IEvaluation obj)
        {
            IEdgePoint edgePoint = obj as IEdgePoint;
            if (edgePoint == null)
            {
                return;
            }
            IInteractionWindow window = this.Window;
            var reliefType = ((IHasSheetMetalManager)this.Window).SheetMetalManager.CurrentCornerReliefType;
            // For the cutting relief type, a default relief built from the point is tried first;
            // the type is set on the point only when that creation fails.
            if (reliefType == SheetMetalCornerReliefType.SheetMetalCuttingCornerRelief)
            {
                if (SmtToolHelper.TryCreateDefaultCornerReliefFromPoints(window, CollectionHelper.Collection(edgePoint)))
                {
                    return;
                }
            }

            SmtToolHelper.TrySetCornerReliefs(window, CollectionHelper.Collection(edgePoint).ToArray(), reliefType);

        }
        /// <summary>  
        /// Return whether target selected is valid for assigning settings.  
        /// This tool also supports assigning settings to edge point like collar edge point.  
        /// </summary>  
        /// <param name="target"></param>  
        /// <param name="preselection"></param>  
        /// <param name="initializing"></param>  
        /// <returns></returns>  
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (target == null)
            {
                return false;
            }

            // Edge points such as collar points are validated by the relief command itself,
            // because the base check only covers existing relief objects.
            IEdgePoint edgePoint = target as IEdgePoint;
            if (edgePoint != null)
            {
                return CreateSheetMetalReliefCommand.IsValidSelection(CollectionHelper.Collection(target));
            }
            else
            {
                return base.IsValid(target, preselection, initializing);
            }

        }
    }
}
