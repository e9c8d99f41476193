namespace RPM2_ViewModel
{
    /// <summary>
    /// Names the keypad view models use: the error-panel element of the keypad screens and the change
    /// notice names of their key properties (each equal to its property name).
    /// </summary>
    internal static class VMStrings
    {
        public const string ControlUnitKeypadOptions = "Control Unit Keypad Options";
        public const string EmptyStr = "";
        public const string Key0 = nameof(Key0);
        public const string Key1 = nameof(Key1);
        public const string Key2 = nameof(Key2);
        public const string Key3 = nameof(Key3);
        public const string Key4 = nameof(Key4);
        public const string Key5 = nameof(Key5);
        public const string Key6 = nameof(Key6);
        public const string Key7 = nameof(Key7);
        public const string Key8 = nameof(Key8);
        public const string Key9 = nameof(Key9);
        public const string KeyCLR = nameof(KeyCLR);
        public const string KeyEmergency = nameof(KeyEmergency);
        public const string KeyMenu = nameof(KeyMenu);
        public const string KeyOpt = nameof(KeyOpt);
        public const string KeyPound = nameof(KeyPound);
        public const string KeyRDot = nameof(KeyRDot);
        public const string KeyRDotDot = nameof(KeyRDotDot);
        public const string KeyRMinus = nameof(KeyRMinus);
        public const string KeyRPlus = nameof(KeyRPlus);
        public const string KeyScan = nameof(KeyScan);
        public const string KeyStar = nameof(KeyStar);
    }
}
