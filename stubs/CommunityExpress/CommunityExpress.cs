// Stand-in for CommunityExpress (the Steamworks wrapper): stats, achievements and leaderboards of the one local user, kept in a file on this machine.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

namespace CommunityExpress
{
    public class CommunityExpress
    {
        static CommunityExpress instance;

        /// <summary>The service, with what was kept in CommunityExpress.json under Application.persistentDataPath.</summary>
        public static CommunityExpress Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = File.Exists(FilePath) ? JsonSerializer.Deserialize<CommunityExpress>(File.ReadAllText(FilePath)) : new CommunityExpress();
                }
                return instance;
            }
        }

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "CommunityExpress.json"); }
        }

        [JsonIgnore]
        public bool IsInitialized { get; private set; }

        /// <summary>The local user's name, as it shows on the leaderboards.</summary>
        [JsonIgnore]
        public string UserName { get; set; } = Environment.UserName;

        public UserStats UserStats { get; set; } = new UserStats();
        public UserAchievements UserAchievements { get; set; } = new UserAchievements();
        public Leaderboards Leaderboards { get; set; } = new Leaderboards();

        /// <summary>The local service is always there.</summary>
        public bool Initialize()
        {
            IsInitialized = true;
            return true;
        }

        internal void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(this));
        }
    }
}
