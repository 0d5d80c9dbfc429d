using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Input;

namespace BelveNex.Plugins.Dissection.Activities.Input
{
    [ActivityMetadata(
        LabelResource = "LabelReleaseKey", 
        TitleResource = "TitleReleaseKey", 
        KeywordsResource = "KeywordsReleaseKey", 
        CategoryResource = "CategoryKeyboard", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003303, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "release_key", 
        BelongsTo = typeof(InputAction), 
        BinderType = typeof(ReleaseKeyBinder))]
    public class ReleaseKeyActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            ReleaseKeyBinder binder = (ReleaseKeyBinder)args.Binder;

            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescReleaseKey_f,
                HoldKeyActivity.GetKeysDescription(binder.ReleaseShift, binder.ReleaseAlt, binder.ReleaseCtrl, binder.ReleaseWinKey, binder.ReleaseAltGr));
        }
    }
}
