namespace OblaLio.UserInterface
{
    using OblaLio.Collections;
    using OblaLio.SheetMetal;

    /// <summary>  
    /// A tool which lets users add bend reliefs on sheet metal.  
    /// </summary>  
    class SmtBendReliefHandler : SmtBaseAssignmentHandler<ISheetMetalBendRelief>
    {
        /// <summary>  
        /// Create the bend relief tool  
        /// </summary>  
        public SmtBendReliefHandler(IInteractionWindow window)
            : base(window)
        {

        }
        /// <summary>  
        /// Invoked when an eval is assigned.  
        /// </summary>  
        /// <param name="obj"></param>  
        protected override void Assign(ISheetMetalBendRelief obj)
        {
            // The relief type is read from the window's sheet metal manager at assignment time, so
            // changing the current type affects later assignments only.
            SmtToolHelper.TrySetBendReliefs(this.Window, CollectionHelper.Collection(obj), ((IHasSheetMetalManager)this.Window).SheetMetalManager.CurrentReliefType);
        }
    }
}
