/*
 * Criteria for finding a tab, with explicit values Title 0, Domain 1, Url 2 and Id 3. Each is
 * tagged with a Parameter string and an EnumLabelSearchBy label resource, so reordering the
 * members keeps their numbers.
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum SwitchTabByEnum : int
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "title", LabelResource = "EnumLabelSearchByTitle")]
        Title = 0,
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "domain", LabelResource = "EnumLabelSearchByDomain")]
        Domain = 1,
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "url", LabelResource = "EnumLabelSearchByUrl")]
        Url = 2,
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "id", LabelResource = "EnumLabelSearchById")]
        Id = 3,
    }
}
