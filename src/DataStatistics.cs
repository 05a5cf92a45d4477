/*
 * Collects gameplay statistics for the current run in a static DataInfo, folds each finished run
 * into a running total, and writes that total to a timestamped XML file under the persistent data
 * path. SubTotal merges `data` into `total` through GetTotal, then starts a fresh `data`. Save
 * builds its file name from total.outerIp and total.innerIp as they stand, and both are empty
 * until something fills them. GetOuterIp asks the statistics server for a redirect target, fetches
 * that page and cuts the address out from between brackets. It uses a web client whose timeout is
 * given in seconds.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

using UnityEngine;

/// <summary>
/// Serializable pair of a level index and the hero level reached, with heroLevel starting at 1.
/// </summary>
[System.Serializable]
public class LevelInfo
{
    public int levelIndex;
    public int heroLevel = 1;
}

/// <summary>
/// Holds counters for one run, or the sum of several runs once GetTotal has merged them. It is
/// serialized as a whole by XmlWork.Save.
/// </summary>
[System.Serializable]
public class DataInfo
{
    /// <summary>
    /// GetTotal makes this flag sticky: once a merged run had god mode on, the total keeps it true.
    /// </summary>
    public bool isGodMode;

    /// <summary>
    /// An empty string means not yet set. GetTotal fills these from the first merged run that has a
    /// value.
    /// </summary>
    public string startTime = string.Empty;
    public string endTime = string.Empty;
    public string outerIp = string.Empty;
    public string innerIp = string.Empty;

    public string avatarName = string.Empty;
    /// <summary>
    /// Not summed: GetTotal overwrites these with the values of the most recently merged run.
    /// </summary>
    public int finalLvl = 1;
    public int finalFloor = 1;

    // event appear counts
    public int propAppearCounts;
    public int templeAppearCounts;
    public int palaceAppearCounts;
    public int randomItemAppearCounts;
    public int gameAppearCounts;
    public int furnaceAppearCounts;
    public int shopAppearCounts;

    public int mixSucccessCounts;
    public int mixFailCounts;

    // kill monsters
    public int killNormalMonsterCounts;
    public int killNormalMonsterScores;
    public int killRemoteMonsterCounts;
    public int killEliteMonsterCounts;
    public int killEliteMonsterScores;
    public int killBossMonsterCounts;
    public int killBossMonsterScores;

    // 陷阱
    public int trapCounts;
    public int trapScores;

    // 货币方面
    public int gainedCoins;
    public int usedCoins;

    // 使用物品方面
    public int usedAuxiliaries;
    public int auxiliarySores;

    public int usedProps;
    public int propScores;

    public int getTokenCoins;
    public int usedTokenCoins;

    public int getSoulPoints;
    public int soulBottleUseCounts;
    public int soulScores;

    public int usedRunestone;
    public int runstoneScores;

    public int extraBonus;

    /// <summary>
    /// GetTotal replaces this list rather than appending to it.
    /// </summary>
    public List<LevelInfo> levelInfo = new List<LevelInfo>();

    public DataInfo()
    {
    }

    /// <summary>
    /// Adds every counter of `data` into this instance and returns true, or returns false on null
    /// and changes nothing. Text fields and the god-mode flag keep the first value set, level and
    /// floor keep the last one. For example, a total trapCounts of 3 merged with a run holding 2
    /// becomes 5, while finalLvl becomes the run's finalLvl.
    /// </summary>
    public bool GetTotal(DataInfo data)
    {
        if (data == null)
        {
            return false;
        }

        if (this.startTime.Length <= 0)
        {
            this.startTime = data.startTime;
        }

        if (this.endTime.Length <= 0)
        {
            this.endTime = data.endTime;
        }

        if (this.avatarName.Length <= 0)
        {
            this.avatarName = data.avatarName;
        }

        if (!this.isGodMode)
        {
            this.isGodMode = data.isGodMode;
        }

        // Last run wins, unlike the first-wins text fields above.
        this.finalLvl = data.finalLvl;
        this.finalFloor = data.finalFloor;

        this.propAppearCounts += data.propAppearCounts;
        this.templeAppearCounts += data.templeAppearCounts;
        this.palaceAppearCounts += data.palaceAppearCounts;
        this.randomItemAppearCounts += data.randomItemAppearCounts;
        this.gameAppearCounts += data.gameAppearCounts;
        this.furnaceAppearCounts += data.furnaceAppearCounts;
        this.shopAppearCounts += data.shopAppearCounts;

        this.mixSucccessCounts += data.mixSucccessCounts;
        this.mixFailCounts += data.mixFailCounts;

        this.killNormalMonsterCounts += data.killNormalMonsterCounts;
        this.killNormalMonsterScores += data.killNormalMonsterScores;
        this.killRemoteMonsterCounts += data.killRemoteMonsterCounts;
        this.killEliteMonsterCounts += data.killEliteMonsterCounts;
        this.killEliteMonsterScores += data.killEliteMonsterScores;
        this.killBossMonsterCounts += data.killBossMonsterCounts;
        this.killBossMonsterScores += data.killBossMonsterScores;

        this.trapCounts += data.trapCounts;
        this.trapScores += data.trapScores;

        this.gainedCoins += data.gainedCoins;
        this.usedCoins += data.usedCoins;

        this.usedAuxiliaries += data.usedAuxiliaries;
        this.auxiliarySores += data.auxiliarySores;

        this.usedProps += data.usedProps;
        this.propScores += data.propScores;

        this.getTokenCoins += data.getTokenCoins;
        this.usedTokenCoins += data.usedTokenCoins;

        this.getSoulPoints += data.getSoulPoints;
        this.soulBottleUseCounts += data.soulBottleUseCounts;
        this.soulScores += data.soulScores;

        this.usedRunestone += data.usedRunestone;
        this.runstoneScores += data.runstoneScores;

        this.extraBonus += data.extraBonus;

        // Assigns the reference, so the total and the merged DataInfo share one list object.
        this.levelInfo = data.levelInfo;

        return true;
    }

    /// <summary>
    /// Sums the score fields only. Counts, coins, propScores and auxiliarySores are left out. For
    /// example, normal 10 + elite 20 + boss 50 + extraBonus 5 with the other scores at 0 gives 85.
    /// </summary>
    public int CalculateScores()
    {
        return killNormalMonsterScores + killEliteMonsterScores + killBossMonsterScores + soulScores + trapScores + runstoneScores + extraBonus;
    }
}

/// <summary>
/// WebClient whose requests take both their response and read/write timeouts from Timeout, which is
/// in seconds.
/// </summary>
public class NewWebClient : WebClient
{
    /// <summary>
    /// Default of 2 seconds, used until Timeout is set.
    /// </summary>
    private int _timeOut = 2;             //单位为秒

    public int Timeout
    {
        get
        {
            return _timeOut;
        }
        set
        {
            // A zero or negative value falls back to 10 seconds, not to the 2-second default.
            if (value <= 0)
            {
                _timeOut = 10;
            }
            else
            {
                _timeOut = value;
            }
        }
    }

    protected override WebRequest GetWebRequest(Uri address)
    {
        HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(address);
        // Converts seconds to milliseconds: a Timeout of 2 gives 2000 ms for getting the response
        // and for each stream read or write.
        request.Timeout = (1000 * Timeout);
        request.ReadWriteTimeout = (1000 * Timeout);
        return request;
    }
}

public class DataStatistics
{
    /// <summary>
    /// `data` accumulates the run in progress, and `total` accumulates finished runs through
    /// SubTotal.
    /// </summary>
    public static DataInfo data = new DataInfo();
    public static DataInfo total = new DataInfo();

    /// <summary>
    /// Evaluated once, when the class is first initialized.
    /// </summary>
    protected static string xmlDirPath = Application.persistentDataPath + @"/Xml_work";

    /// <summary>
    /// Sends two POSTs with an empty body. The first reply must contain a location.href redirect,
    /// and the second reply's text between the first '[' and the next ']' is returned, so
    /// "...[x]..." yields "x". Any failure, including a reply with no '[', is caught and logged,
    /// and an empty string is returned.
    /// </summary>
    public static string GetOuterIp()
    {
        try
        {
            NewWebClient webClient = new NewWebClient();
            // Replies are decoded with the platform's default code page.
            webClient.Encoding = Encoding.Default;
            string ipInfo = webClient.UploadString(DevelopmentInfo.dataServer + "/ipcity.asp", string.Empty);
            // Group 1 captures the redirect URL. The greedy .* stretches to the last quote on that
            // line.
            Match match = Regex.Match(ipInfo, "location.href=\"(.*)\"");
            if (match.Success && match.Groups.Count > 1)
            {
                ipInfo = webClient.UploadString(match.Groups[1].Value, string.Empty);
                string[] sArray = ipInfo.Split('[');
                ipInfo = sArray[1];//ip138.com
                sArray = ipInfo.Split(']');
                return sArray[0];
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
        }
        return string.Empty;
    }

    public static string GetInnerIp()
    {
        // Reads the address from Unity's legacy networking API.
        return Network.player.ipAddress;
    }

    /// <summary>
    /// Writes the current total, not the in-progress run, and returns the file path. The timestamp
    /// has one-second resolution, so two saves in the same second share one path.
    /// </summary>
    public static string Save()
    {
        string path = xmlDirPath + @"/DataStatistics_" + total.outerIp + "_" + total.innerIp + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml";

        // if not exist, create folder
        if (!System.IO.Directory.Exists(xmlDirPath))
        {
            System.IO.Directory.CreateDirectory(xmlDirPath);
        }
        // if not exist, create file
        if (!XmlWork.CheckExist(path))
        {
            XmlWork.CreateFile(path);
        }
        XmlWork.Save<DataInfo>(path, total);

        return path;
    }

    public static void Reset()
    {
        // Drops both the run in progress and the accumulated total.
        data = new DataInfo();
        total = new DataInfo();
    }

    /// <summary>
    /// Call at the end of each run. Replacing `data` afterwards keeps the same run from being added
    /// to the total twice.
    /// </summary>
    public static void SubTotal()
    {
        total.GetTotal(data);
        data = new DataInfo();
    }
}
