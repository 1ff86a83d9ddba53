namespace OblaLio.UserInterface
{
    public partial class Session
    {
        /// <summary>
        /// The name a design made from a template takes until it is saved: "New Design" in the
        /// user's language.
        /// </summary>
        public static string NewDesignName
        {
            get { return global::OblaLio.Properties.Resources.NewDesignName; }
        }
    }
}
