/*
 * Makes a pattern dimension's text field take focus on the first click, and passes clicks to the
 * base field only once it already has focus.
 */
namespace OblaLio.UserInterface
{
    internal class PatternUIDimensionTextField : UIDimensionTextField
    {
        public PatternUIDimensionTextField(UIDimensionText parent)
            : base(parent)
        {
        }

        public override void StartClick(OblaLio.Geometry.ILine cursorRay)
        {
            if (HasFocus)
                base.StartClick(cursorRay);
            else
                RootUIObject.SetFocus(this);
        }

    }
}
