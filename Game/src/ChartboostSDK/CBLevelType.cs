namespace ChartboostSDK
{
    /// <summary>
    /// An enum of your game's progression types for usage with CBAnalyitcs.LevelStarted and CBAnalytics.LevelCompleted.
    /// In your choice of word, leveling up for a given player can take many forms
    /// </summary>
    public enum CBLevelType
    {
        /// <summary>
        /// Represents a player moving onto *new* content (a level, a stage, a page of a book, a battle, etc)
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        /// <summary>
        /// Represents a player returning to an area that has been loaded before (a level, a stage, a page of a book, a battle, etc)
        /// </summary>
        CURRENT_AREA = 2,
        /// <summary>
        /// Represents a player improving his or her character (items like cards, heroes, weapons, etc)
        /// </summary>
        CHARACTER_LEVEL = 3,
        /// <summary>
        /// Represents a player making your game's sequential progress metric (like hit points, strength, intelligence, wisdom, etc)
        /// </summary>
        OTHER_SEQUENTIAL = 4,
        /// <summary>
        /// Represents a player making a non-sequential progess or choice metric (selecting a power)
        /// </summary>
        OTHER_NONSEQUENTIAL = 5
    }
}
