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
        /// <summary>
        /// Same value as NULL: PowerManager reads Default as "no scenario forced".
        /// </summary>
        Default = NULL,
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

    /// <summary>
    /// Values follow declaration order and are stored in the power assets and character data, so
    /// new members go at the end. NONE and NOT_A_POWER are other names for NULL, the id that
    /// PowerManager gives back when a player has no power left.
    /// </summary>
    public enum PowerID
    {
        NULL,
        DRILL,
        Pie,
        Mirror,
        Revitalize,
        Protect,
        Meditate,
        Genius,
        VitruvianMan,
        PopArt,
        Cubism,
        StarryNight,
        DotPainting,
        Shanshui,
        NONE = NULL,
        NOT_A_POWER = NULL
    }

    /// <summary>
    /// Starts at 1: CharacterResponse uses the value as a bounce count.
    /// </summary>
    public enum PowerClassiﬁcation
    {
        COOL = 1,
        COOLER,
        COOLEST
    }

    /// <summary>
    /// One id per handler kind; a power's handlers need distinct ids, since its attack and defend
    /// halves are told apart by the ids they run.
    /// </summary>
    public enum HandlerId
    {
        BACKGROUND,
        BLOCK,
        CLEAR,
        CRACK,
        GUARD,
        MIRROR,
        ROTATE,
        SHUFFLE,
        TELEPORT,
        VIBRATE,
        VISIBILITY,
        WALL
    }

    /// <summary>
    /// NONE is the default, 0, so a player starts undefended.
    /// </summary>
    public enum DefenseType
    {
        NONE,
        GUARD,
        MIRROR,
        CLEAR
    }

    public enum PowerLevel
    {
        BASIC
    }

    public enum PowerPack
    {
        COOL_TOOLS
    }

    public enum MoveType
    {
    }
}
