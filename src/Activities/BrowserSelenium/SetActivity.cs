/*
 * Registers the step that writes a value to element attributes, with VALUE as its default
 * attribute, and describes it while keeping disguised values hidden.
 */
using BelveNex.Plugins.Dissection.Actions;
using BelveNex.Resources.Plugins.Web;
using BelveNex.Plugins.Dissection.Binders.BrowserSelenium;
using System;

namespace BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

[ActivityMetadata(ResourceClass = typeof(R), HelpId = 1207, LabelResource = "ActivityLabelBrowserSet",
    TitleResource = "ActivityTitleBrowserSet", CategoryResource = "CategoryManipulation",
    KeywordsResource = "KeywordsBrowserSet")]
[Activity(Id = "setvalue", BelongsTo = typeof(BrowserAction), BinderType = typeof(SetBinder),
    DefaultAttribute = "VALUE", EvaluateDefaultAttribute = true, ExpandRuntimeAttributes = true, UseCDATA = true)]
public class SetActivity : BrowserActivity
{
    public override void DescribeStep(DescribeStepArgs args)
    {
        base.DescribeStep(args);

        var binder = (SetBinder)args.Binder;

        // The value is shown as disguised either when the binder asks for it, or when the value
        // starts with one of three fixed prefixes and ends with a fixed suffix. A null or blank
        // value never passes the pattern check.
        var isValueDisguised = binder.DisguiseValue;
        if (!string.IsNullOrWhiteSpace(binder.NewValue) && (binder.NewValue.StartsWith("AM3") ||
                                                            binder.NewValue.StartsWith("AM4") ||
                                                            binder.NewValue.StartsWith("AM5")) &&
            binder.NewValue.EndsWith("aME"))
            isValueDisguised = true;

        // SetAllMatches chooses between the multiple and single taglines. Both take the attribute,
        // then either the quoted value or the disguised label, then the session and the search
        // criteria.
        if (binder.SetAllMatches)
            args.Builder.AppendFormat(R.ActivityTaglineBrowserSetMultiple_f,
                BrowserAction.GetAttrDescription(binder.AttributeType, binder.SpecificAttribute),
                isValueDisguised ? R.ActivityTaglineBrowserSetDisguisedValue : "\"" + binder.NewValue + "\"",
                binder.SessionName,
                GetSearchCriteria(binder));
        else
            args.Builder.AppendFormat(R.ActivityTaglineBrowserSetSingle_f,
                BrowserAction.GetAttrDescription(binder.AttributeType, binder.SpecificAttribute),
                isValueDisguised ? R.ActivityTaglineBrowserSetDisguisedValue : "\"" + binder.NewValue + "\"",
                binder.SessionName,
                GetSearchCriteria(binder));
    }
}
