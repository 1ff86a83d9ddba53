namespace OblaLio.UserInterface
{
    /// <summary>
    /// What Animation.Start drives: one frame at a time, then told how the animation ended.
    /// </summary>
    public interface IAnimator
    {
        /// <summary>
        /// Shows the given frame (0 first); a negative answer (-1) says the animation is done.
        /// </summary>
        int Advance(int frame);

        void Complete(AnimationResult result);
    }
}
