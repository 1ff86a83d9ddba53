namespace OblaLio.UserInterface
{
    /// <summary>
    /// A display name in the path of the KeyShot tree; the kinds below say what it stands for.
    /// </summary>
    internal abstract class KeyShotTreePathItem
    {
        protected KeyShotTreePathItem(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
