/*
 * Plain data holder for one chat participant: display name, host flag, status text, colour, and a
 * good-or-bad model status.
 */
using System.Drawing;

namespace OblaLio
{
    public class ConnectParticipant
    {
        public string Name { get; set; }
        public bool Host { get; set; }
        public string Status { get; set; }
        public Color Color { get; set; }
        public ModelStatusType ModelStatus { get; set; }
        public enum ModelStatusType
        {
            Good,
            Bad
        }
    }
}
