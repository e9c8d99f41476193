using System;

namespace RPM2_Utilities
{
    /// <summary>
    /// One rail page's supported models and the rule that decides its visibility for a model.
    /// </summary>
    public class PersonalityRailItem
    {
        private readonly Radios[] _supportedRadios;
        private readonly Func<Radios, Radios[], bool> _visibilityDelegate;

        public PersonalityRailItem(Radios[] supportedRadios, Func<Radios, Radios[], bool> visibilityDelegate)
        {
            _supportedRadios = supportedRadios;
            _visibilityDelegate = visibilityDelegate;
        }

        public bool IsVisible(Radios radio)
        {
            return _visibilityDelegate(radio, _supportedRadios);
        }
    }
}
