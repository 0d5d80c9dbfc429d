/*
 * Classifies HTML input elements into known kinds; Unknown is value 0 and so is the default.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    public enum HtmlInputType
    {
        Unknown,
        Button,
        Checkbox,
        FileUploader,
        HiddenText,
        ImageInput,
        PasswordBox,
        RadioButton,
        ResetButton,
        SubmitButton,
        TextBox
    }
}
