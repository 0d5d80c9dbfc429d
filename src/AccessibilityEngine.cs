/*
 * Lists the accessibility back ends a user can choose from. Each member carries an EnumMarkup
 * Parameter string and the Dissection resource class REx, and the members take implicit values 0
 * to 4 in the order they are declared.
 */
using BelveNex.Utilities.UI.Attributes;
using REx = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum AccessibilityEngine
    {
        [EnumMarkup(ResourceClass = typeof(REx), Parameter = "auto")]
        Auto,

        [EnumMarkup(ResourceClass = typeof(REx), Parameter = "ui_automation")]
        UIAutomation,

        [EnumMarkup(ResourceClass = typeof(REx), Parameter = "active")]
        Active,

        [EnumMarkup(ResourceClass = typeof(REx), Parameter = "java")]
        Java,

        [EnumMarkup(ResourceClass = typeof(REx), Parameter = "ie")]
        InternetExplorer,
    }
}
