/*
 * Checks the game's link to the platform's social service. Kills report achievement progress, and
 * best time and combo go to the leaderboard of whichever platform is current when they are
 * reported. Achievements loaded at sign-in keep what the platform already marked complete, and the
 * Taptap publisher gets no achievements or boards at all.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests
{
    [Fact]
    public void KillsReportTheAchievementReachedAndScoresGoToThePlatformsBoard()
    {
        Game.start(SceneName.main);
        GameCenterController center = GameCenterController.current;
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(5, center.achievementList.Count);

        // The 99 stored kills plus the one below reach the hundred-kill achievement, which reports
        // 100 percent and completes the first list entry; Assert.Single shows that no other
        // achievement got progress.
        UserData.current.totalKill = 99;
        Game.spawn(1, new Vector3(0, 0, 20)).hurtOnce(1000);
        Assert.Equal(100, Social.reportedProgress["ACHIEVEMENT_KILL_100_ID"].percentCompleted);
        Assert.True(center.achievementList[0].completed);
        Assert.Single(Social.reportedProgress);

        // The best time is reported before the platform switches and the combo after it, so they
        // land on the Android and the iOS board ids; the board is picked at each report, not once
        // at start.
        center.reportBestTime(120);
        Engine.SetPlatform(RuntimePlatform.IPhonePlayer);
        center.reportHighCombo(7);
        Assert.Equal(new[] { "ANDROID_LEADERBOARD_SURVIVE_ID", "IOS_LEADERBOARD_COMBO_ID" }, Social.reportedScores.Select(s => s.Key));
    }

    [Fact]
    public void LoadedAchievementsKeepWhatThePlatformCompleted()
    {
        Game.start(SceneName.main);
        // Progress is reported before the controller is built, and the wait lets it load. The
        // second entry (300 kills) comes back completed while the first stays open.
        Social.ReportProgress("ACHIEVEMENT_KILL_300_ID", 100, null);
        Engine.Build(() => new GameObject("signIn").AddComponent<GameCenterController>());
        Game.wait(0.1f);
        Assert.True(GameCenterController.current.achievementList[1].completed);
        Assert.False(GameCenterController.current.achievementList[0].completed);
    }

    [Fact]
    public void TaptapHasNoSignInAchievementsOrBoards()
    {
        Game.start(SceneName.main, AppDelegate.kPublisher.androidTaptap);
        Assert.Null(GameCenterController.current.achievementList);
        GameCenterController.current.reportBestTime(120);
        Game.spawn(1, new Vector3(0, 0, 20)).hurtOnce(1000);
        Assert.Empty(Social.reportedScores);
        // The kill is still counted in the user data when there are no achievements.
        Assert.Equal(1, UserData.current.totalKill);
    }
}
