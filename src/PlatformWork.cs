/*
 * Prepares the writable copy of the bundled data file at startup. CheckPlatform is the only public
 * entry. It fixes the Android read path, creates the copy on first run, and otherwise hands off to
 * DataFileUpdateWork. Version change is detected by comparing the "CurVersion" PlayerPrefs value
 * with DevelopmentInfo.version. After a change, the data is either wiped or migrated: the old file
 * is backed up to a temp path, the bundled file is copied over it, and rows read from the backup
 * are replayed into the fresh copy. The static paths and isChecked are shared by every method
 * here.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// Copies the bundled data file to writable storage and, on a version change with the update flag
/// set, replaces it while keeping the player's progress.
/// </summary>
public class PlatformWork : MonoBehaviour
{
    public static string writePath = Application.persistentDataPath + "/ff";
    public static string readPath = Application.dataPath + "/ff";
    public static string writeTempPath = Application.persistentDataPath + "/ff_temp";
    /// <summary>
    /// Set after a first-run copy, a skipped DB update or a finished migration; when the versions
    /// match it stays false, so a later CheckPlatform call repeats the check.
    /// </summary>
    public static bool isChecked = false;

    public static void CheckPlatform()
    {
        if (isChecked)
        {
            return;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the bundled file sits inside the package and can only be read through
            // this jar URL, which is why CreateAndroidFile uses WWW instead of File.
            readPath = "jar:file://" + Application.dataPath + "!/assets/bin/Data/ff";
        }

        Debug.Log("read path => " + readPath);
        if (!IsDataFileExsist())
        {
            // A fresh copy stores the current version, so later launches have something to compare
            // against.
            PlayerPrefs.SetString("CurVersion", Singleton2Mono<DevelopmentInfo>.GetInstance().version);
        }
        else
        {
            DataFileUpdateWork();
        }
    }        

    protected static void CreateAndroidFile()
    {
        WWW readFile = new WWW(readPath);
        // Spins on the calling thread until the read completes, so the bytes are ready before the
        // file is written.
        while (!readFile.isDone) { }
        // File.Create truncates any existing file, so this also serves as an overwrite for the
        // clean and migrate paths.
        var fs = File.Create(writePath);
        fs.Write(readFile.bytes, 0, readFile.size);
        fs.Close();
    }

    protected static bool IsDataFileExsist()
    {
        if (!File.Exists(writePath))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                CreateAndroidFile();
            }
            else
            {
                // The copy has no overwrite flag, which holds here only because the enclosing
                // branch checked that writePath is absent.
                DbManager.CreateIfMissing(readPath); File.Copy(readPath, writePath);
            }

            isChecked = true;
            // False means the copy was just created, and the caller then records the version
            // instead of migrating.
            return false;
        }
        return true;
    }

    // Clean steam and local data
    protected static void ForceCleanData()
    {
        Debug.Log("Force Clean");
        // Steam
        PlayerPrefs.DeleteAll();
        // Local
        DbManagerEx.GetInstance().Close();
        // PlayerPrefs.DeleteAll removes "CurVersion" too, which is why the caller sets it again
        // after this returns.
        File.Delete(writeTempPath);
        if (Application.platform == RuntimePlatform.Android)
        {
            CreateAndroidFile();
        }
        else
        {
            File.Copy(readPath, writePath, true);
        }
        // writePath was just rewritten, so this finds the file and returns true without copying or
        // setting isChecked.
        IsDataFileExsist();        
    }

    protected static void DataFileUpdateWork()
    {
        File.Delete(writeTempPath);
        string oldVersion = PlayerPrefs.GetString("CurVersion", string.Empty);
        string curVersion = Singleton2Mono<DevelopmentInfo>.GetInstance().version;
        // A missing stored version counts as the current one, so no migration runs.
        if (oldVersion == string.Empty)
        {
            oldVersion = curVersion;
        }
        Debug.Log("Old version => " + oldVersion);
        Debug.Log("Cur version => " + curVersion);
        // Migration runs only when the stored and current versions differ.
        if (CommonUtils.VersionCompare(curVersion, oldVersion) != 0)
        {
            // The force-clean path discards all saved progress instead of migrating it.
            if (DevelopmentInfo.isForceCleanData)
            {
                ForceCleanData();
                // This must come after ForceCleanData, because its DeleteAll erased the key.
                PlayerPrefs.SetString("CurVersion", curVersion);
                Singleton2Mono<SteamWork>.GetInstance().ResetAllStats();
                return;
            }
            PlayerPrefs.SetString("CurVersion", curVersion);
            // 如果 DB 不需要update
            if (!DevelopmentInfo.isUpdateDB)
            {
                Debug.Log("Update db");
                isChecked = true;
                return;
            }

            // Backs up the player's file first, because the next step overwrites writePath with
            // the bundled data.
            File.Copy(writePath, writeTempPath, true);
            if (Application.platform == RuntimePlatform.Android)
            {
                CreateAndroidFile();
            }
            else
            {
                File.Copy(readPath, writePath, true);
            }
            Debug.Log("Read temp data");
            // 临时db读取保存字段内容
            DbManagerEx.LoadDB(writeTempPath);
            // These values are all read while the backup is the loaded database and are held in
            // memory across the switch.
            var tHeroAttrClones = DbObjectBase<HeroAttrClone>.ReadAll(true);
            var tHeroAttrClonePlus = DbObjectBase<HeroAttrClonePlus>.ReadAll(true);
            var userStars = DbObjectBase<UserStarsAttribute>.ReadAll(true);
            var gods = DbObjectBase<GodAttribute>.ReadAll(true);
            var hints = DbObjectBase<HintAttribute>.ReadAll(true);
            var auxiliaries = DbObjectBase<AuxiliaryAttribute>.ReadAll(true);
            var equips = DbObjectBase<EquipBaseAttribute>.ReadAll(true);
            var props = DbObjectBase<PropAttribute>.ReadAll(true);
            var carryoverGroups = DbObjectBase<CarryOverGroupAttribute>.ReadAll(true);
            var userCarryovers = DbObjectBase<UserCarryOverAttribute>.ReadAll(true);
            var tUserPlayInfo = UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.userId);
            var tUserProp = UserPropertyAttribute.GetUserProperty(GameData.userId);
            var heroId = UserActiveHeroAttribute.GetUserActiveHeroId(GameData.userId);
            // The backup connection is closed before the fresh file is loaded.
            DbManagerEx.GetInstance().Close();
            Debug.Log("Write data");
            // 所有数据重置             

            DbManagerEx.LoadDB(writePath);
            // 恢复原有的数据
            if (CommonUtils.HasAny(tHeroAttrClones))
            {
                foreach (var heroAttr in tHeroAttrClones)
                {
                    heroAttr.Change2Unlock(heroAttr.isUnlock);
                }                
            }
            if (CommonUtils.HasAny(tHeroAttrClonePlus))
            {
                foreach (var heroAttrPlus in tHeroAttrClonePlus)
                {
                    heroAttrPlus.UpdateDataByType();
                }
            }
            if (CommonUtils.HasAny(gods))
            {
                foreach (var god in gods)
                {
                    god.Change2Enable(god.isEnabled);
                    god.Change2Unlock(god.isUnlock);
                }
            }
            if (CommonUtils.HasAny(userStars))
            {
                foreach (var us in userStars)
                {
                    UserStarsAttribute.UpdateStarNumsEx(us.mainType, us.subType, us.starNums);
                }
            }
            if (CommonUtils.HasAny(hints))
            {
                foreach (var h in hints)
                {
                    h.UpdateShowState(h.isShowed);
                }
            }
            if (CommonUtils.HasAny(auxiliaries))
            {
                foreach (var at in auxiliaries)
                {
                    at.Change2Showed(at.isShowed);
                }
            }
            if (CommonUtils.HasAny(equips))
            {
                foreach (var eq in equips)
                {
                    eq.UpdatePrice(eq.price);
                }
            }
            if (CommonUtils.HasAny(props))
            {
                foreach (var pr in props)
                {
                    pr.UpdatePrice(pr.price);
                }
            }
            if (CommonUtils.HasAny(carryoverGroups))
            {
                foreach (var cg in carryoverGroups)
                {
                    cg.Change2Unlock(cg.isUnlock);
                }
            }
            if (CommonUtils.HasAny(userCarryovers))
            {
                foreach (var uc in userCarryovers)
                {
                    uc.UpdateData();
                }
            }
            // Either lookup can return null when the user has no row, and that part is then
            // skipped.
            if (tUserPlayInfo != null)
            {
                UserPlayInfoAttribute.UpdateCurrentLvl(GameData.userId, tUserPlayInfo.curLvl);
                UserPlayInfoAttribute.UpdateCurrentArenaLvl(GameData.userId, tUserPlayInfo.curArenaLvl);
            }
            if (tUserProp != null)
            {
                UserPropertyAttribute.UpdateUserProrperty(tUserProp.tokenCoins, tUserProp.goldCoins);
            }
            // The active hero id is written back as read, with no check.
            UserActiveHeroAttribute.UpdateUserActiveHero(GameData.userId, heroId);
            // 负责关闭连接
            DbManagerEx.GetInstance().Close();
            // Marks the migration done so a repeat CheckPlatform call returns at once.
            isChecked = true;
        }
    }
}
