/*
 * Binds an action carrying only a session name. Load and Save let the base class run first, then
 * move the name through the context's action info.
 */
using System;

using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public class CloseOtherTabsBinder : GenericBinder
	{
		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			SessionName = context.Info.Action.GetSessionName(p);
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);
		}
	}
}
