namespace RPM2_RadioOperations
{
    public enum RadioConnectionType
    {
        /// <summary>
        /// The order of these members sets their numeric values, so new members must go at the end.
        /// </summary>
        UnityXG100,
        Daytona,
        // Name another part uses for this enum (a new member).
        USB
    }
}
