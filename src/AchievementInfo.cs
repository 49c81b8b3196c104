/*
 * Tracks one achievement's counter against its goal and, once the counter reaches the goal, asks
 * GameCenterController to report it; the completed flag, set when a report succeeds or from loaded
 * platform data, makes later refreshes do nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AchievementInfo
{
    public string id;
    public int goal;
    public int data;
    public bool completed;
    public kAchievementType type;

    public AchievementInfo()
    {
    }

    public AchievementInfo(string id, int goal, kAchievementType type)
    {
        this.id = id;
        this.goal = goal;
        this.type = type;

        // Only killEnemy seeds data, from the player's running kill total; other types start at
        // zero.
        switch (type)
        {
            case kAchievementType.killEnemy:
                data = UserData.current.totalKill;
                break;
        }
    }

    public float progress
    {
        get
        {
            if (goal > 0)
            {
                // Percent of the goal, clamped: data 150 of goal 300 gives 50, and data 450 gives
                // 100.
                float progress = 100f * data / goal;
                progress = Mathf.Clamp(progress, 0f, 100f);
                return progress;
            }
            return 0f;
        }
    }

    public void refresh(int dataNew)
    {
        if(completed)
        {
            return;
        }

        data = dataNew;
        Debug.LogFormat("achieve id:{0}, data:{1}", id, data);
        if (data >= goal)
        {
            GameCenterController.current.reportAchievement(this);
        }
    }
}
