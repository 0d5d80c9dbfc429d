using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Input;
using BelveNex.Plugins.Utilities;

namespace BelveNex.Plugins.Dissection.Activities.Input
{
    [ActivityMetadata(
        LabelResource = "LabelSendKeystrokes", 
        TitleResource = "TitleSendKeystrokes", 
        KeywordsResource = "KeywordsSendKeystrokes", 
        CategoryResource = "CategoryKeyboard", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003301, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "send_keystrokes", 
        BelongsTo = typeof(InputAction), 
        BinderType = typeof(SendKeystrokesBinder))]
    public class SendKeystrokesActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            SendKeystrokesBinder binder = (SendKeystrokesBinder)args.Binder;

            if (binder.IsKeystrokeEncryptionEnabled)
                args.Builder.Append(BelveNex.Resources.Plugins.Dissection.R.DescSendKeystrokesEncrypted);
            else
                args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescSendKeystrokes_f, binder.Keystrokes);

            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescSendKeystrokesMethod_f, binder.KeystrokeMethod.GetLabel());
        }
    }
}
