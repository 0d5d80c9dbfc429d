/*
 * Describes a mouse move: target X and Y, a pause after the move and what the position is relative
 * to. Coordinates and pause are kept as raw text and become numbers only when RX, RY or
 * RPauseAfterMove are read. Load accepts both the older MOVEX/MOVEY names and the current X/Y.
 * Save writes only X/Y, so loading and then saving moves an old step to the current names.
 */
using System;

namespace BelveNex.Plugins.Dissection.Binders.Input
{
    public class MoveMouseBinder : GenericBinder
    {
        private string _X;
        public string X
        {
            get { return _X; }
            set
            {
                _X = value;
                RaisePropertyChanged("X");
            }
        }

        private string _Y;
        public string Y
        {
            get { return _Y; }
            set
            {
                _Y = value;
                RaisePropertyChanged("Y");
            }
        }

        private string _PauseAfterMove;

        public string PauseAfterMove
        {
            get { return _PauseAfterMove; }
            set 
            {
                _PauseAfterMove = value;
                RaisePropertyChanged("PauseAfterMove"); 
            }
        }

        public const string DefaultX = "0";
        public const string DefaultY = "0";
        public const string DefaultPauseAfterMove = "0";

        private MousePositioning _MousePositioning;

        public MousePositioning MousePositioning
        {
            get { return _MousePositioning; }
            set
            {
                _MousePositioning = value;
                RaisePropertyChanged("MousePositioning");
            }
        }
        public int RX
        {
            // The conversion runs on every read through the inherited GetInt, which is given the
            // AML name X alongside the text.
            get { return GetInt(PX, X); }

        }

        public int RY
        {
            get { return GetInt(PY, Y); }

        }

        public TimeSpan RPauseAfterMove
        {
            // The pause text is taken as milliseconds: "250" gives a 250 ms TimeSpan.
            get { return TimeSpan.FromMilliseconds(GetInt(PPauseAfterMove, PauseAfterMove)); }
        }

        #region Aml Binding
        private const string PX = "X";
        private const string PY = "Y";
        private const string PLegacyX = "MOVEX";
        private const string PLegacyY = "MOVEY";
        private const string PMousePositioning = "RELATIVETO";
        private const string PPauseAfterMove = "DELAY";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // The legacy name wins when both are present: with MOVEX=5 and X=9, X loads as "5".
            if (p.Has(PLegacyX))
                X = p.GetString(PLegacyX, DefaultX);
            else
                X = p.GetString(PX, DefaultX);
            if (p.Has(PLegacyY))
                Y = p.GetString(PLegacyY, DefaultY);
            else
                Y = p.GetString(PY, DefaultY);
            PauseAfterMove = p.GetString(PPauseAfterMove, DefaultPauseAfterMove);
            MousePositioning = p.GetEnum<MousePositioning>(PMousePositioning, false);

        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PX, X);
            p.Set(PY, Y);
            // The pause is left out when it equals "0", compared ignoring case, so the default is
            // not written. Any other text, such as "00", is kept.
            if (!string.Equals(DefaultPauseAfterMove, PauseAfterMove, StringComparison.InvariantCultureIgnoreCase))
                p.Set(PPauseAfterMove, PauseAfterMove, false);
            p.Set(PMousePositioning, MousePositioning, false);
        }
        #endregion
    }
}
