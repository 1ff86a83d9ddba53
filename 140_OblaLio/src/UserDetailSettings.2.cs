namespace OblaLio
{
    public partial class UserDetailSettings
    {
        /// <summary>Settings with the field defaults; the presets and the copy constructor start from it.</summary>
        public UserDetailSettings()
        {
        }
    }
}
