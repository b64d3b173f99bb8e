namespace Power
{
    /// <summary>
    /// Underlying values follow declaration order, so inserting members shifts numbers stored in
    /// serialized fields.
    /// </summary>
    public enum Scenario 
    {
        /// <summary>
        /// NULL is the default value, 0, so an unset Scenario field reads as no scenario rather
        /// than Scenario1.
        /// </summary>
        NULL,
        Scenario1,
        Scenario2,
        Scenario3,
        Scenario4,
        Scenario5,
        Scenario6,
        Scenario7
    }

    public enum VibrateType
    {
        VERTICAL,
        HORIZONTAL,
        RANDOM
    }

    public enum RotateType
    {
        NORMAL,
        FLIP_UP,
        FLIP_SIDE
    }

    public enum PowerType
    {
        ATTACK,
        DEFEND,
        BOTH
    }
}
