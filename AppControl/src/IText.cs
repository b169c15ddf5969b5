/*
 * A control whose inner captions are translated as one string of "name|text" pairs separated by ";": the
 * language forms read them with GetLableText and AppCommon writes them back with SetLableText.
 */
namespace AppControl
{
    public interface IText
    {
        string Text { get; set; }
        string GetLableText();
        void SetLableText(string nameAndTexts);
    }
}
