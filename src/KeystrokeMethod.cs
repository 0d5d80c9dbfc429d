/*
 * Methods for entering text, each tagged with a Parameter string and a LabelResource key. The
 * values are set explicitly to 0, 1 and 2, so reordering the members keeps them stable.
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum KeystrokeMethod: int
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "simulate", LabelResource = "EnumLabelSimulateKeypress")]
        SimulateKeypress = 0, 
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "paste", LabelResource = "EnumLabelPasteCharacters")]
        PasteCharacters = 1, 
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "text", LabelResource = "EnumLabelText")]
        Text = 2
    }
}
