using System.Collections.Generic;
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Plugins.Dissection.Binders.Input;

namespace BelveNex.Plugins.Dissection.Activities.Input
{
    [ActivityMetadata(
        LabelResource = "LabelHoldKey", 
        TitleResource = "TitleHoldKey", 
        KeywordsResource = "KeywordsHoldKey", 
        CategoryResource = "CategoryKeyboard", 
        ResourceClass = typeof(Resources.Plugins.Dissection.R), 
        HelpId = 1003302, 
        Traits = ActivityTrait.InputSimulation), 
    Activity(
        Id = "hold_key", 
        BelongsTo = typeof(InputAction), 
        BinderType = typeof(HoldKeyBinder))]
    public class HoldKeyActivity : ActivityInfo
    {
        public override void DescribeStep(DescribeStepArgs args)
        {
            HoldKeyBinder binder = (HoldKeyBinder)args.Binder;

            args.Builder.AppendFormat(BelveNex.Resources.Plugins.Dissection.R.DescHoldKey_f,
                GetKeysDescription(binder.HoldShift, binder.HoldAlt, binder.HoldCtrl, binder.HoldWinKey, binder.HoldAltGr));
        }

        internal static string GetKeysDescription(bool shift, bool alt, bool ctrl, bool winKey, bool altGr)
        {
            List<string> keys = new List<string>();

            if (shift)
                keys.Add(BelveNex.Resources.Plugins.Dissection.R.KeyShift);
            if (alt)
                keys.Add(BelveNex.Resources.Plugins.Dissection.R.KeyAlt);
            if (ctrl)
                keys.Add(BelveNex.Resources.Plugins.Dissection.R.KeyCtrl);
            if (winKey)
                keys.Add(BelveNex.Resources.Plugins.Dissection.R.KeyWinKey);
            if (altGr)
                keys.Add(BelveNex.Resources.Plugins.Dissection.R.KeyAltGr);

            if (keys.Count < 1)
                return BelveNex.Resources.Plugins.Dissection.R.DescNoKeys;
            else
                return string.Join(", ", keys);
        }
    }
}
