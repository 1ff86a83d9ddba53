using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Check result for one body of the faceted modeler. The messages are kept in the order the
    /// check gave them.
    /// </summary>
    public class BodyCheckResult : BodyCheckResultBase
    {
        public BodyCheckResult(INominalBody nomBody, IList<CheckMessage> messages)
            : base(nomBody)
        {
            foreach (CheckMessage message in messages)
            {
                if (!AddDetail(message))
                    continue;
                if (message.MessageType == CheckMessageType.Error)
                    errorCount++;
                else if (message.MessageType == CheckMessageType.Warning)
                    warningCount++;
            }
        }
    }
}
