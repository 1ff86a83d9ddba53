namespace OblaLio
{
    public partial class StatusQueue
    {
        /// <summary>
        /// Reports each message of the result that has text: as an error when the modification
        /// failed, else as a warning, with the objects the message is about.
        /// </summary>
        public void ReportStatus(ModificationResult result)
        {
            for (int i = 0; i < result.Count; i++)
            {
                if (!string.IsNullOrEmpty(result[i].Message))
                    this.ReportStatus(result[i].Message, result.Success ? StatusMessageType.Warning : StatusMessageType.Error, result[i].Objects);
            }
        }
    }
}
