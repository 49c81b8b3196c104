#define EnableGameCenter

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.SocialPlatforms;

#if EnableGameCenter
using UnityEngine.SocialPlatforms.GameCenter;
#endif
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GameCenterController : MonoBehaviour
{
    public static GameCenterController current;

    public List<AchievementInfo> achievementList;

    protected void Awake()
    {
        current = this;
    }

    IEnumerator Start()
    {
        if (isValid())
        {
            GooglePlayGames.PlayGamesPlatform.Activate();
            Social.localUser.Authenticate(didAuthenticate);
            yield return new WaitUntil(delegate()
            {
                return Social.localUser.authenticated;
            });
            Debug.Log("Start:GameCenter authenticate success!");

            loadAchievements();
        }
    }

    void Update()
    {
    }

    protected void OnDestroy()
    {
        current = null;
    }

    public static bool isValid()
    {
        bool isValid = false;

        switch (AppDelegate.current.getPublisher())
        {
            case AppDelegate.kPublisher.androidGooglePlay:
            case AppDelegate.kPublisher.iOSAppStore:
                isValid = true;
                break;

            default:
                isValid = false;
                break;
        }
        return isValid;
    }

    private void didAuthenticate(bool success)
    {
    }

    public void reportBestTime(int bestTime)
    {
        if (!isValid())
            return;
        if (!Social.localUser.authenticated)
            return;

        if (Application.platform == RuntimePlatform.Android)
            Social.ReportScore(bestTime, "ANDROID_LEADERBOARD_SURVIVE_ID",  didReportBestTime);
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            Social.ReportScore(bestTime, "IOS_LEADERBOARD_SURVIVE_ID", didReportBestTime);
    }

    private void didReportBestTime(bool success)
    {
    }

    public void reportHighCombo(int highCombo)
    {
        if (!isValid())
            return;
        if (!Social.localUser.authenticated)
            return;
        if (Application.platform == RuntimePlatform.Android)
            Social.ReportScore(highCombo, "ANDROID_LEADERBOARD_COMBO_ID",  didReportHighCombo);
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            Social.ReportScore(highCombo, "IOS_LEADERBOARD_COMBO_ID", didReportHighCombo);
    }

    private void didReportHighCombo(bool success)
    {
    }

    public void showLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void showAchievementBoard()
    {
        Social.ShowAchievementsUI();
    }

    private void loadAchievements()
    {
        achievementList = new List<AchievementInfo>
        {
            new AchievementInfo("ACHIEVEMENT_KILL_100_ID",100, kAchievementType.killEnemy),
            new AchievementInfo("ACHIEVEMENT_KILL_300_ID",300, kAchievementType.killEnemy),
            new AchievementInfo("ACHIEVEMENT_KILL_1000_ID",1000, kAchievementType.killEnemy),
            new AchievementInfo("ACHIEVEMENT_KILL_3000_ID",3000, kAchievementType.killEnemy),
            new AchievementInfo("ACHIEVEMENT_KILL_10000_ID",10000, kAchievementType.killEnemy),
        };

        Social.LoadAchievements((IAchievement[] achievements) =>
        {
            if(achievements == null)
            {
                return;
            }
            Debug.Log("Active achievement number = " + achievements.Length);
            if (achievements.Length > 0)
            {
                string str = "My achievements:\n";
                foreach (IAchievement achievement in achievements)
                {
                    str += "\t" + achievement.id + " " + achievement.percentCompleted + " " + achievement.completed + " " + achievement.lastReportedDate + "\n";

                    AchievementInfo localInfo = achievementList.Find((AchievementInfo tmp)=>
                    {
                        return tmp.id == achievement.id;
                    });
                    if(localInfo != null)
                    {
                        localInfo.completed = achievement.completed;
                    }
                }
                Debug.Log(str);
            }
            Debug.Log("Total achievement number = " + achievementList.Count);
        });
    }

    public void reportAchievement(AchievementInfo achievement)
    {
        if (!isValid())
            return;
        if(string.IsNullOrEmpty(achievement.id))
        {
            return;
        }
        if (!Social.localUser.authenticated)
            return;

        Social.ReportProgress(achievement.id, achievement.progress, (success)=>
        {
            if (success)
            {
                achievement.completed = true;
                Debug.LogFormat("achieve id:{0} report success", achievement.id);
            }
        });
    }
}
