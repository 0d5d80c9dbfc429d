/*
 * Holds the mouse button and click type for a click step and maps them to and from the BUTTON and
 * CLICK parameters of an AML parameter set. Load reads both after the base class fills its shared
 * fields, and Save writes them back in the same order, so a load followed by a save returns the
 * same two values.
 */
namespace BelveNex.Plugins.Dissection.Binders.Input
{
    public class ClickMouseBinder : GenericBinder
    {
        private ClickType _Click;

        public ClickType Click
        {
            get { return _Click; }
            set
            {
                _Click = value;
                RaisePropertyChanged("Click");
            }
        }

        private MouseButton _Button;

        public MouseButton Button
        {
            get { return _Button; }
            set
            {
                _Button = value;
                RaisePropertyChanged("Button");
            }
        }

        #region Aml Binding
        private const string PButton = "BUTTON";
        private const string PClick = "CLICK";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Button = p.GetEnum<MouseButton>(PButton, false);
            Click = p.GetEnum<ClickType>(PClick, false);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PButton, Button, false);
            p.Set(PClick, Click, false);
        }
        #endregion
    }
}
