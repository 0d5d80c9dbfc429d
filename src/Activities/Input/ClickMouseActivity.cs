using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Input;
using BelveNex.Plugins.Utilities;

namespace BelveNex.Plugins.Dissection.Activities.Input
{
    [ActivityMetadata(
        LabelResource = "LabelClickMouse", 
        TitleResource = "TitleClickMouse", 
        KeywordsResource = "KeywordsClickMouse", 
        CategoryResource = "CategoryMouse", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003305, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "click_mouse", 
        BelongsTo = typeof(InputAction), 
        BinderType = typeof(ClickMouseBinder))]
    public class ClickMouseActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            ClickMouseBinder binder = (ClickMouseBinder)args.Binder;

            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescClickMouse_f, binder.Click.GetLabel(), binder.Button.GetLabel());
        }
    }
}
