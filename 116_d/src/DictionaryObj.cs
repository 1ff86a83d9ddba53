/// <summary>
/// Object written between &lt;&lt; and &gt;&gt;; its Write adds nothing.
/// </summary>
class DictionaryObj : BaseObject
{
    public DictionaryObj(Writer writer, string name) : base(writer, name, Objtype.dictionary)
    {
    }

    public override void Write() { }
}
