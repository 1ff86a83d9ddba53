using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Check result for one body of the precise modeler. The messages are put in the order of
    /// <see cref="BodyCheckResultBase.sortErrorMessages"/> first.
    /// </summary>
    public class BodyCheckResultPS : BodyCheckResultBase
    {
        public BodyCheckResultPS(INominalBody nomBody, IList<CheckMessage> messages)
            : base(nomBody)
        {
            foreach (CheckMessage message in sortErrorMessages(messages))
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
