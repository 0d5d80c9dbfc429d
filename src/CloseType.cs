/*
 * Two close modes, Request at 0 and Force at 1, tagged with the Parameter strings "request" and
 * "force". Both values are set explicitly.
 */
using BelveNex.Utilities.UI.Attributes;

using ArsvcResources = global::BelveNex.Resources.Plugins.Dissection.R;

namespace BelveNex.Plugins.Dissection
{
    public enum CloseType : int
    {
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "request")]
        Request = 0,
        [EnumMarkup(ResourceClass = typeof(ArsvcResources), Parameter = "force")]
        Force = 1
    }
}
