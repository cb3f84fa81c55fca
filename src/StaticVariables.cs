using UnityEngine;

/// <summary>
/// Holds process-wide state shared between scenes: the current game, menu and scene states; the
/// chosen level, car, starting level and theme; the sound flag; and a set of fixed string values.
/// All are mutable statics, so they keep their values across scene loads. Until assigned they hold
/// defaults: the enum zero value, 0, false or null.
/// </summary>
public class StaticVariables
{
    public static e_GameState enum_GameState;
    public static e_MenuState enum_MenuState;
    public static e_SCENE_STATE mCurrentScene;

    #region Level Data
    public static int sv_ilevelSelected;
    public static int sv_iselectedCar;
    public static int sv_iInitialLevel;
    public static int sv_iThemeNumber;
    public static string sv_sLoadScene;

    /// <summary>
    /// Unlike the other strings, this one ends in an underscore and does not match its field name.
    /// </summary>
    public static string _levelStarsData = "Game_LevelStars_";

    public static string sv_prefVehiclesBought = "sv_prefVehiclesBought";
    public static string sv_iprefLevels = "sv_iprefLevels";
    public static string sv_prefBadgeWon = "sv_prefBadgeWon";
    public static string sv_iprefMoneyEarned = "sv_iprefMoneyEarned";
    public static string sv_ipreftutorial = "sv_ipreftutorial";
    public static string latestVehicleUnlockIndex = "latestVehicleUnlockIndex";
    public static string sv_LevelSelectionArray = "LevelSelectionStringArray";
    #endregion

    #region Sound Data
    public static bool sv_bsound;
    #endregion

    #region HelpId
    public static string sv_helpShow = "sv_helpShow";
    #endregion

    #region
    public static string isshareFB = "isshareFB";
    #endregion


}
