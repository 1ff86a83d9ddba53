namespace OblaLio.UserInterface
{
    /// <summary>
    /// GD&amp;T decoding tool: the window tool the decode GD&amp;T command sets, which the object
    /// tooltip and the command's checked state recognise. The tolerance explorer of its options panel
    /// reads whether the envelope rule bonus is applied.
    /// </summary>
    public class GDTDecodingTool : WindowTool
    {
        public GDTDecodingTool(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Whether the form bonus of the envelope rule is added in the tolerance explorer; off until
        /// set, so the form bonus shows zero.
        /// </summary>
        public bool EnvelopeRuleApplyBonus { get; set; }
    }
}
