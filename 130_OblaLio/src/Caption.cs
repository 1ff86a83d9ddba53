namespace OblaLio
{
    /// <summary>
    /// The caption of a subject in one context: the name and description that name the subject, read
    /// and written through its definition.
    /// </summary>
    public class Caption : Wrapper, ICaption
    {
        /// <summary>
        /// Adds a new caption for the subject, even when it already has one.
        /// </summary>
        public static Caption Create(IPresentation parent, IEvaluation subject, string name)
        {
            return Create(parent, subject, name, CaptionType.Normal);
        }

        private static Caption Create(IPresentation parent, IEvaluation subject, string name, CaptionType type)
        {
            Argument.IsNotNull("parent", parent);
            CaptionDef def = new CaptionDef(parent.Definition, subject.Definition, name, type);
            return (Caption)def.GetEvaluation(((IEvaluation)parent).Context);
        }

        /// <summary>
        /// Names the subject through its existing caption, or adds a caption when it has none.
        /// </summary>
        public static Caption Demand(IPresentation parent, IEvaluation subject, string name)
        {
            Caption caption = GetExisting(parent, subject);
            if (caption == null)
                return Create(parent, subject, name, CaptionType.Normal);
            caption.Name = name;
            return caption;
        }

        /// <summary>
        /// As Demand, also setting the caption type of an existing caption.
        /// </summary>
        public static Caption Demand(IPresentation parent, IEvaluation subject, string name, CaptionType type)
        {
            Caption caption = GetExisting(parent, subject);
            if (caption == null)
                return Create(parent, subject, name, type);
            caption.Type = type;
            caption.Name = name;
            return caption;
        }

        private static readonly System.Collections.Generic.Dictionary<string, int> uniqueNameCounts = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.CurrentCultureIgnoreCase);

        /// <summary>
        /// A new name made of the root name and the next number handed out for it in this session
        /// (name1, name2, ...), so each call gives a name no earlier call gave.
        /// </summary>
        public static string GetUniqueName(string name)
        {
            int number;
            lock (uniqueNameCounts)
            {
                uniqueNameCounts.TryGetValue(name, out number);
                number++;
                uniqueNameCounts[name] = number;
            }
            return Names.FormatUniqueNameFromPostfix(name, number);
        }

        private static Caption GetExisting(IPresentation parent, IEvaluation subject)
        {
            Argument.IsNotNull("parent", parent);
            ICaption caption;
            parent.CaptionTable.TryGetValue(subject, out caption);
            return caption as Caption;
        }

        protected internal Caption(IEvalContext context, ICaptionDef def)
            : base(context, def)
        {
        }

        public new IMoniker<ICaption> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICaption>(sourceContext);
        }

        public new IMoniker<ICaption> Moniker
        {
            get { return GetMoniker<ICaption>(Context); }
        }

        public new ICaptionDef Definition
        {
            get { return (ICaptionDef)base.Definition; }
        }

        public new IPresentation Parent
        {
            get { return (IPresentation)base.Parent; }
        }

        public string Name
        {
            get { return Definition.Name; }
            set { Definition.Name = value; }
        }

        public string Description
        {
            get { return Definition.Description; }
            set { Definition.Description = value; }
        }

        public void GetNameAndDescription(out string name, out string description)
        {
            Definition.GetNameAndDescription(out name, out description);
        }

        public CaptionType Type
        {
            get { return Definition.Type; }
            set { Definition.Type = value; }
        }

        public bool IsMutable
        {
            get { return Definition.IsMutable; }
        }

        public bool IsNormal
        {
            get { return Definition.IsNormal; }
        }
    }
}
