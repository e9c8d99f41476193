/*
 * XAML markup extension that turns a translation key into a binding to the Value of a new
 * TranslationData, so the target property follows language changes.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using RPM2_View;

namespace RPM2_View.Localization
{
    public class TranslateExtension : MarkupExtension
    {
        private string _key;
        public TranslateExtension(string key)
        {
            _key = key;
        }

        [System.Windows.Markup.ConstructorArgument("key")]
        public string Key
        {
            set { _key = value; }
            get { return _key; }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Each use gets its own TranslationData source; binding by path to Value lets the
            // target re-read the text when Value is reported as changed.
            Binding binding = new Binding("Value")
            {
                Source = new TranslationData(_key)
            };
            return binding.ProvideValue(serviceProvider);
        }

    }
}
