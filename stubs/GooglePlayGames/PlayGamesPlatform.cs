// Stand-in for the Google Play Games plug-in: Activate makes Social sign in through it; the other types are declarations only.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance;

        public ILocalUser localUser { get; } = new LocalUser();

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null) Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlatformConfiguration { }

    public enum CommonStatusCodes { }

    public class PlayerStats { }
}

namespace GooglePlayGames.Native
{
    internal class Placeholder { }
}

namespace GooglePlayGames.Native.PInvoke
{
    internal class Placeholder { }
}
