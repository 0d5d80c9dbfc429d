/*
 * Carries one BlockAction choice for a lock-input step and stores it under the ACTION parameter.
 */
namespace BelveNex.Plugins.Dissection.Binders.Input
{
    public class LockInputBinder : GenericBinder
    {
        /// <summary>
        /// Load assigns Action unconditionally from ACTION, so this BlockInput value only lasts
        /// until the binder is loaded.
        /// </summary>
        public LockInputBinder()
        {
            Action = BlockAction.BlockInput;        //  ensure parameter list will be interpreted correctly
        }

        private BlockAction _Action;
        public BlockAction Action
        {
            get { return _Action; }
            set
            {
                _Action = value;
                RaisePropertyChanged("Action");
            }
        }

        #region Aml Binding
        private const string PAction = "ACTION";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Action = p.GetEnum<BlockAction>(PAction, false);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PAction, Action, false);
        }
        #endregion
    }
}
