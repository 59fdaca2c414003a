namespace ChartboostSDK
{
    public enum CBLevelType {
        /// <summary>
        /// Starts at 1, so the later members are 2 to 5 and default 0 has no name.
        /// </summary>
        HIGHEST_LEVEL_REACHED=1,
        CURRENT_AREA,
        CHARACTER_LEVEL,
        OTHER_SEQUENTIAL,
        OTHER_NONSEQUENTIAL
    }

    public enum CBClickError {
        UriInvalid, //A URI was invalid and unable to be opened
        UriUnrecognized, //The URI scheme was unrecognized and unable to be opened
        AgeGateFailure, //The age gate dialog was failed
        Internal
    }
    
    public enum CBStatusBarBehavior {
        Ignore,
        RespectButtons,
        Respect
    }
}
