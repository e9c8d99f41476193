/*
 * Holds one shared ResxTranslationProvider in a static property, which stays null until some code
 * assigns it.
 */
using System.Windows;
namespace RPM2_Utilities
{
    public class Translator
    {
        static ResxTranslationProvider translate;
        public static ResxTranslationProvider Translate 
        { 
            get { return translate; } 
            set { translate=value; }
        }
    }
}
