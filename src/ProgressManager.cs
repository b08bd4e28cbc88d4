using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs: read at first use, written back by save().
/// </summary>
public static class ProgressManager {
  public static bool _helpViewed = PlayerPrefs.GetInt("helpViewed") == 1;
  // Ads are removed only by a purchase, which this part of the game does not make.
  public static bool _adsRemoved;
  public static int _coins = PlayerPrefs.GetInt("coins");
  public static int _highScore = PlayerPrefs.GetInt("highScore");

  public static bool getAchievementStatus(int id){
    return PlayerPrefs.GetInt("achievement" + id) == 1;
  }

  public static void save(){
    PlayerPrefs.SetInt("helpViewed", _helpViewed ? 1 : 0);
    PlayerPrefs.SetInt("coins", _coins);
    PlayerPrefs.SetInt("highScore", _highScore);
    PlayerPrefs.Save();
  }
}
