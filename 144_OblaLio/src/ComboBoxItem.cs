namespace OblaLio
{
    /// <summary>
    /// A combo box entry for an extensible enum value that is none of the box's listed values (a value
    /// this release does not know): it shows the value's text and equals any entry of the same value, so
    /// the box holds it once.
    /// </summary>
    public class ComboBoxItem<TEnum> where TEnum : struct
    {
        public ComboBoxItem(ExtensibleEnum<TEnum> tag)
        {
            this.Tag = tag;
        }

        public ExtensibleEnum<TEnum> Tag { get; }

        public override string ToString()
        {
            return this.Tag.ToString();
        }

        public override bool Equals(object obj)
        {
            ComboBoxItem<TEnum> other = obj as ComboBoxItem<TEnum>;
            return other != null && other.Tag == this.Tag;
        }

        public override int GetHashCode()
        {
            return this.Tag.GetHashCode();
        }
    }
}
