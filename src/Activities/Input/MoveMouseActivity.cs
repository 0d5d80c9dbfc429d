using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Input;
using BelveNex.Plugins.Utilities;

namespace BelveNex.Plugins.Dissection.Activities.Input
{
    [ActivityMetadata(
        LabelResource = "LabelMoveMouse", 
        TitleResource = "TitleMoveMouse", 
        KeywordsResource = "KeywordsMoveMouse", 
        CategoryResource = "CategoryMouse", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003304, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "move_mouse", 
        BelongsTo = typeof(InputAction), 
        BinderType = typeof(MoveMouseBinder))]
    public class MoveMouseActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            MoveMouseBinder binder = (MoveMouseBinder)args.Binder;

            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescMoveMouse_f, binder.X, binder.Y, binder.MousePositioning.GetLabel());
        }
    }
}
