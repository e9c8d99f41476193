using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using RPM2_Utilities;

namespace RPM2_View.Localization
{
    /// <summary>
    /// The one translation source of the views: it hands keys to the provider App sets up, lists
    /// the provider's languages and tells TranslationData (through LanguageChangedEventManager)
    /// when the UI language changes.
    /// </summary>
    public class TranslationManager
    {
        static readonly TranslationManager instance = new TranslationManager();

        public static TranslationManager Instance => instance;

        public event EventHandler LanguageChanged;

        public ResxTranslationProvider TranslationProvider { get; set; }

        public CultureInfo CurrentLanguage
        {
            get => Thread.CurrentThread.CurrentUICulture;
            set
            {
                if (value == null || value.Equals(Thread.CurrentThread.CurrentUICulture)) return;
                Thread.CurrentThread.CurrentUICulture = value;
                LanguageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IEnumerable<CultureInfo> Languages =>
            TranslationProvider != null ? TranslationProvider.Languages.ToList() : new List<CultureInfo>();

        /// <summary>
        /// The translation of key, or the key itself when there is no provider or no text for it.
        /// </summary>
        public object Translate(string key)
        {
            object translated = TranslationProvider?.Translate(key);
            return translated ?? key;
        }
    }
}
