using System.Web.Script.Serialization;

namespace OblaLio.Connect
{
    /// <summary>
    /// One message of a session, sent and received as JSON: what it is (command, code), who sent
    /// it in which session, and up to four arguments.
    /// </summary>
    public class OblaLioCloudCommand
    {
        public string command;
        public string code;
        public string sessionId;
        public string senderId;
        public string senderName;
        public object arg1;
        public object arg2;
        public object arg3;
        public object arg4;

        public OblaLioCloudCommand()
        {
        }

        /// <summary>
        /// Reads a command from the JSON that Send writes.
        /// </summary>
        public OblaLioCloudCommand(string JSONString)
        {
            OblaLioCloudCommand read = new JavaScriptSerializer().Deserialize<OblaLioCloudCommand>(JSONString);
            command = read.command;
            code = read.code;
            sessionId = read.sessionId;
            senderId = read.senderId;
            senderName = read.senderName;
            arg1 = read.arg1;
            arg2 = read.arg2;
            arg3 = read.arg3;
            arg4 = read.arg4;
        }
    }
}
