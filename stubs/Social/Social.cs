// Stand-in for Unity's Social API: an in-memory sign-in that keeps the scores and progress reported and gives them back.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active = new Local();
        public static List<KeyValuePair<string, long>> reportedScores = new List<KeyValuePair<string, long>>();
        public static Dictionary<string, Achievement> reportedProgress = new Dictionary<string, Achievement>();

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            reportedScores.Add(new KeyValuePair<string, long>(board, score));
            if (callback != null) callback(true);
        }

        public static void ReportProgress(string id, double percent, Action<bool> callback)
        {
            reportedProgress[id] = new Achievement { id = id, percentCompleted = percent, lastReportedDate = DateTime.Now };
            if (callback != null) callback(true);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(reportedProgress.Values.ToArray<IAchievement>());
        }

        /// <summary>
        /// Both Show...UI methods print what was reported to standard output instead of opening a
        /// platform view, as Unity's Social would.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards: " + string.Join(", ", reportedScores.Select(s => s.Key + " " + s.Value)));
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements: " + string.Join(", ", reportedProgress.Values.Select(a => a.id + " " + a.percentCompleted + "%")));
        }

        /// <summary>
        /// Reset has no counterpart in Unity's Social: it signs the user out and drops every score
        /// and progress report kept so far.
        /// </summary>
        public static void Reset()
        {
            Active = new Local();
            reportedScores.Clear();
            reportedProgress.Clear();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
        bool completed { get; }
        DateTime lastReportedDate { get; }
    }

    // The platform in use before another is activated.
    public class Local : ISocialPlatform
    {
        public ILocalUser localUser { get; } = new LocalUser();
    }

    // A local user: signing in always succeeds.
    public class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            if (callback != null) callback(true);
        }
    }

    public class Achievement : IAchievement
    {
        public string id { get; set; }
        public double percentCompleted { get; set; }
        public bool completed { get { return percentCompleted >= 100; } }
        public DateTime lastReportedDate { get; set; }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform { }
}
