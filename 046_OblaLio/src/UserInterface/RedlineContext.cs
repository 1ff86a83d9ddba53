namespace OblaLio.UserInterface
{
    /// <summary>
    /// RedlineContext handles additional behavior for Redline context
    /// </summary>
    internal class RedlineContext : DesignContext, IRedlineContext
    {
        public RedlineContext(DesignWindow window, IRedlinePart rootPart) : base(window, rootPart)
        {
        }

        public new IRedlinePart RootPart 
        {
            // Relies on the constructor passing an IRedlinePart to the base as root.
            get { return (IRedlinePart)base.RootPart; }
        }

        public override IPart CurrentPart
        {
            get { return base.CurrentPart; }
            // Values outside the root's base part are silently dropped, leaving the current part
            // unchanged.
            set 
            {
                // RDL-238972 If the choosen part is not a child of the current redline part, current redline part will not be set.
                if (RedlineDiffHelper.IsChildOfBasePart(RootPart, value))
                    base.CurrentPart = value;
            }
        }
    }
}
