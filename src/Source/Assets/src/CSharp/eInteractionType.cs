/**** The Requests the Game sends to the Android Plug-in, its int value is the request's type number ****/
public enum eInteractionType
{
    eSUBMIT_SCORE,
    eSHOW_SCORE,
    eSHOW_FULL_SCREEN_AD,
    eSHOW_BANNER_TOP_AD,
    eSHOW_BANNER_BOTTOM_AD,
    eHIDE_BANNER_AD,
    eSHOW_RATE_POPUP,
    eMORE_GAMES,
    eAPP_QUIT
}
