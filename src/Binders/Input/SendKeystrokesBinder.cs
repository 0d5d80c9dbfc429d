/*
 * Holds the settings of a send-keystrokes step: the text to send, how it is sent, delays, focus
 * and input-lock options, and whether the keystrokes are stored encrypted. The constructor sets a
 * full default state, which Load then overwrites from the AML parameters. When a context is given,
 * Load detects encrypted keystroke text, decrypts it and records that it was encrypted, and Save
 * encrypts it again through the context, so an encrypted step stays encrypted in the saved
 * parameters. Delays stay as text until RPreSendDelay or RInterSendDelay convert them, and Save
 * leaves out options that equal their defaults or do not apply to the chosen method.
 */
using System;

namespace BelveNex.Plugins.Dissection.Binders.Input
{
    public class SendKeystrokesBinder : GenericBinder
    {
        /// <summary>
        /// Load overwrites every field set here except IsTranspositionEnabled. It also leaves
        /// IsKeystrokeEncryptionEnabled alone when there is no context or no keystroke text, so in
        /// those cases these two keep the values set here after loading.
        /// </summary>
        public SendKeystrokesBinder()
        {
            //  encourage a specific encoding for keystrokes
            KeystrokeMethod = KeystrokeMethod.SimulateKeypress;
            
            Keystrokes = String.Empty;
            IsKeystrokeEncryptionEnabled = false;
            IsTranspositionEnabled = false;
            PreSendDelay = DefaultPreSendDelay;
            InterSendDelay = DefaultInterSendDelay;
            KeepFgWindowFocused = false;
            LockInputDevices = false;
            UseDosKeystrokes = false;
        }
        private string _Keystrokes;

        public string Keystrokes
        {
            get { return _Keystrokes; }
            set 
            {
                _Keystrokes = value;
                RaisePropertyChanged("Keystrokes"); 
            }
        }

        private KeystrokeMethod _KeystrokeMethod;

        public KeystrokeMethod KeystrokeMethod
        {
            get { return _KeystrokeMethod; }
            set
            {
                _KeystrokeMethod = value;
                RaisePropertyChanged("KeystrokeMethod");
            }
        }

        private string _PreSendDelay;

        public string PreSendDelay
        {
            get { return _PreSendDelay; }
            set 
            {
                _PreSendDelay = value;
                RaisePropertyChanged("PreSendDelay"); 
            }
        }

        private string _InterSendDelay;

        public string InterSendDelay
        {
            get { return _InterSendDelay; }
            set 
            {
                _InterSendDelay = value; 
                RaisePropertyChanged("InterSendDelay");
            }
        }

        private bool _KeepFgWindowFocused;

        public bool KeepFgWindowFocused
        {
            get { return _KeepFgWindowFocused; }
            set 
            {
                _KeepFgWindowFocused = value;
                RaisePropertyChanged("KeepFgWindowFocused");
            }
        }

        private bool _LockInputDevices;

        public bool LockInputDevices
        {
            get { return _LockInputDevices; }
            set 
            {
                _LockInputDevices = value;
                RaisePropertyChanged("LockInputDevices"); 
            }
        }

        private bool _UseDosKeystrokes;

        public bool UseDosKeystrokes
        {
            get { return _UseDosKeystrokes; }
            set
            {
                _UseDosKeystrokes = value;
                RaisePropertyChanged("UseDosKeystrokes");
            }
        }

        private bool _IsTranspositionEnabled;

        public bool IsTranspositionEnabled
        {
            get { return _IsTranspositionEnabled; }
            set
            {
                _IsTranspositionEnabled = value; 
                RaisePropertyChanged("IsTranspositionEnabled");
            }
        }

        private bool _IsKeystrokeEncryptionEnabled;

        public bool IsKeystrokeEncryptionEnabled
        {
            get { return _IsKeystrokeEncryptionEnabled; }
            set 
            {
                _IsKeystrokeEncryptionEnabled = value; 
                RaisePropertyChanged("IsKeystrokeEncryptionEnabled");
            }
        }

        public const string DefaultSpecialKeyDelay = "500";
        public const string DefaultPreSendDelay = "100";
        public const string DefaultInterSendDelay = "25";
        public const KeystrokeMethod DefaultKeystrokeMethod = KeystrokeMethod.SimulateKeypress;

        public string RKeystrokes
        {
            get
            {
                // A null text is treated as an absent required parameter and raises
                // MissingRequiredParameterException naming KEYSTROKES. An empty string passes and
                // is returned as is.
                if (Keystrokes == null) throw new MissingRequiredParameterException(PKeystrokes);
                return Keystrokes;
            }

        }

        public TimeSpan RInterSendDelay
        {
            // The delay text is read as milliseconds on each access: "25" gives 25 ms between
            // keys.
            get { return TimeSpan.FromMilliseconds(GetInt(PInterSendDelay, InterSendDelay)); }
        }

        public TimeSpan RPreSendDelay
        {
            get { return TimeSpan.FromMilliseconds(GetInt(PPreSendDelay, PreSendDelay)); }
        }

        #region Bindings
        private const string PKeystrokes = "KEYSTROKES";
        private const string PKeystrokeMethod = "METHOD";
        private const string PPreSendDelay = "PREDELAY";
        private const string PInterSendDelay = "DELAYBETWEENKEYS";
        private const string PKeepFgWindowFocused = "STAYFOCUSED";
        private const string PLockInputDevices = "LOCKKEYBOARD";
        private const string PUseDosKeystrokes = "DOS";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            string keystrokes = p.GetString(PKeystrokes);
            // Without a context, or with no keystroke text, decryption is skipped and the
            // encryption flag keeps its earlier value.
            if (context != null && keystrokes != null)
            {
                // The single = is an assignment: the flag records whether the loaded text was
                // encrypted, and Save relies on it to encrypt the text again.
                if (IsKeystrokeEncryptionEnabled = context.IsEncrypted(keystrokes))
                    keystrokes = context.Decrypt(keystrokes);
            }
            Keystrokes = keystrokes;
            
            KeystrokeMethod = p.GetEnum<KeystrokeMethod>(PKeystrokeMethod, false);
            // Unlike the flags, the delays fall back to their defaults when absent. This matches
            // Save leaving them out when they equal those defaults.
            PreSendDelay = p.GetString(PPreSendDelay, DefaultPreSendDelay);
            InterSendDelay = p.GetString(PInterSendDelay, DefaultInterSendDelay);
            KeepFgWindowFocused = p.GetBoolean(PKeepFgWindowFocused);
            LockInputDevices = p.GetBoolean(PLockInputDevices);
            UseDosKeystrokes = p.GetBoolean(PUseDosKeystrokes);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            string cleartext = Keystrokes;
            if (IsKeystrokeEncryptionEnabled)
                p.Set(PKeystrokes, context.Encrypt(cleartext));
            else
                p.Set(PKeystrokes, cleartext);

            p.Set(PKeystrokeMethod, KeystrokeMethod, false);

            // This is a plain string comparison, so only exactly "100" counts as the default and
            // is left out. "0100" is written.
            if (PreSendDelay != DefaultPreSendDelay)
                p.Set(PPreSendDelay, PreSendDelay);

            //  send key method options only show up for SimulateKeypress
            if (KeystrokeMethod == KeystrokeMethod.SimulateKeypress)
            {
                p.Set(PKeepFgWindowFocused, KeepFgWindowFocused);
                if(InterSendDelay != DefaultInterSendDelay)
                    p.Set(PInterSendDelay, InterSendDelay);
            }

            p.Set(PLockInputDevices, LockInputDevices);
                
            // The DOS flag is written for every method except Text.
            if (!(KeystrokeMethod == KeystrokeMethod.Text))
            {
                p.Set(PUseDosKeystrokes, UseDosKeystrokes); 
            }
        }
        #endregion
    }
}
