using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Input;

namespace BelveNex.Plugins.Dissection.Activities.Input
{
    [ActivityMetadata(
        LabelResource = "LabelLockInput", 
        TitleResource = "TitleLockInput", 
        KeywordsResource = "KeywordsLockInput", 
        CategoryResource = "CategoryKeyboard", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003306, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "lock_input", 
        BelongsTo = typeof(InputAction), 
        BinderType = typeof(LockInputBinder))]
    public class LockInputActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            LockInputBinder binder = (LockInputBinder)args.Binder;

            if (binder.Action == BlockAction.BlockInput)
                args.Builder.Append(BelveNex.Resources.Plugins.Dissection.R.DescLockInput);
            else
                args.Builder.Append(BelveNex.Resources.Plugins.Dissection.R.DescUnlockInput);
        }
    }
}
