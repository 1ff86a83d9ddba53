using System;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The smart variable of a master object, linked to the feature variable and the command info
    /// of the command that made the object, when those are known.
    /// </summary>
    public class MasterSmartVariable : SmartVariable, IMasterSmartVariable
    {
        ISmartVariableMatch _beforeCopy;
        bool _beforeCopyTemp;

        public MasterSmartVariable(SmartVariableFactory factory, object target)
            : base(factory, target)
        {
        }

        public Guid FeatureId { get; private set; }

        public Guid CommandId { get; private set; }

        /// <summary>
        /// How far the best candidate of the last search stood above the second; full quality
        /// while the variable is bound to its live object.
        /// </summary>
        public double MatchQuality
        {
            get
            {
                var info = GetSearchInfo();
                if (info != null && info.SearchPerformed)
                    return info.MatchQuality;
                var match = GetLastMatch(out _);
                return match != null && match.IsAlive ? 1.0 : 0.0;
            }
        }

        /// <summary>
        /// 1 when both variables are bound to the same object, else 0.
        /// </summary>
        public double GetMatchQuality(IMasterSmartVariable other)
        {
            if (other == null)
                return 0.0;
            var mine = GetLastMatch(out _);
            var theirs = other.GetLastMatch(out _);
            return mine != null && theirs != null && Equals(mine.Object, theirs.Object) ? 1.0 : 0.0;
        }

        /// <summary>
        /// The match quality of the variables times that of their parents, up the chain.
        /// </summary>
        public double GetMatchQualityWithParents(IMasterSmartVariable other)
        {
            var quality = GetMatchQuality(other);
            if (quality == 0.0)
                return quality;
            if (Parent is IMasterSmartVariable parent && other.Parent is IMasterSmartVariable otherParent)
                quality *= parent.GetMatchQualityWithParents(otherParent);
            return quality;
        }

        public void UpdateSearchOrder()
        {
            var info = GetSearchInfo();
            if (info != null)
                info.SearchOrder = MaxSearchOrder ?? ushort.MaxValue;
        }

        public void LinkToFeatureVariable(IMasterSmartVariable variable)
        {
            FeatureId = variable?.Id ?? Guid.Empty;
        }

        public void LinkToCommandInfo(Guid id)
        {
            CommandId = id;
        }

        /// <summary>
        /// Keeps the binding before a copy, so the objects the copy makes do not take it.
        /// </summary>
        public void PreCopy()
        {
            _beforeCopy = GetLastMatch(out _beforeCopyTemp);
        }

        public void PostCopy()
        {
            if (_beforeCopy != null)
                Bind(_beforeCopy, _beforeCopyTemp);
            _beforeCopy = null;
        }
    }
}
