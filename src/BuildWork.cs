using System;

using UnityEngine;
using System.Diagnostics;
using System.IO;

using Process = System.Diagnostics.Process;
using Debug = UnityEngine.Debug;

public class BuildWork
{
    public BuildWork() { }

    public static int mainVer = 1;
    public static int mileStone = 4627;
    public static string buildVer = string.Empty;

    public static void VersiontWork()
    {
        //目前在 Assets/BuildWork/目录一下，把依赖文件单独copy了一份，不知道为什么git不更随TortoiseSVN,导致build失败
        //但是反过来的话 Build.Cs 会 认为VersionWork.cs 的内容【发生改变】,导致重新加到 Editor的脚本列表中
#if true        
        Process process = new Process();
        //使用win下格式将用斜杠替换反斜杠，在程序中打开格式将用反斜杠替换斜杠。
        process.StartInfo.FileName = "./Assets/BuildWork/build.bat";
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.RedirectStandardInput = true;
        process.StartInfo.RedirectStandardOutput = true;
        process.StartInfo.RedirectStandardError = true;
        //CreateNoWindow:获取或设置指示是否在新窗口中启动该进程的值。
        process.StartInfo.CreateNoWindow = false;
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        process.WaitForExit();
        string exitCode = process.ExitCode.ToString();
        Debug.Log("exit code => " + exitCode);

        if (exitCode == "0")
        {
            StreamReader sr = File.OpenText("sum.txt");
            string content = sr.ReadToEnd();
            sr.Close();
            string[] datas = content.Split(new char[1] { ':' });
            int sum = int.Parse(datas[1]);

            int total = sum - mileStone;
            int middleVer = total / 10000 % 10000;
            int lowVer = total % 10000;

            string version = mainVer.ToString() + "." + middleVer.ToString() + "." + lowVer.ToString();
            Debug.Log("version => " + version);
            
            buildVer = version;

            BuildInfoAttribute info = new BuildInfoAttribute();
            info.buildVer = buildVer;
            info.buildTime = System.DateTime.Now.ToString("MM/dd/yyyy");
            info.buildTimeSec = System.DateTime.Now.Ticks;
            info.UpdateBuildInfo();
        }

#endif            
    }

    public static void StartPublish(string publishDir, string batFile, string version = null)
    {
        var process = new Process();
        process.StartInfo.FileName = publishDir + "/" + batFile;
        process.StartInfo.WorkingDirectory = publishDir;
        if (version != null)
        {
            process.StartInfo.Arguments = version;
        }
        process.StartInfo.UseShellExecute = true;
        process.StartInfo.CreateNoWindow = false;
        process.Start();
        process.WaitForExit();
    }

    public static void RestDatabase()
    {
        //每次public的时候更新种子
        DataFactory.SaveSeed(System.DateTime.Now.Ticks);
        //系统数值
        UserPropertyAttribute.ResetUserProperty();
        //当前等级
        UserPlayInfoAttribute.UpdateCurrentLvl(GameData.userId, 0);
        UserPlayInfoAttribute.UpdateCurrentArenaLvl(GameData.userId, 1);


        //玩家数
        DataFactory.ResetActiveHero();
        DataFactory.ResetDiedCount();
        //怪物表
        MonsterDatabase.ResetMonsterSeen();
        //道具数值  
        DataFactory.initProp();
        //操作提示信息重置
        HintAttribute.ResetAllState();
        UserStarsAttribute.ResetStars(1);
        HeroDatabase.ResetHeroTables();
        GeniusDatabase.ResetGeniusPoints();
        //神
        DataFactory.EnableAllGods();
        GodAttribute.ResetGodLocks();
        EventAttribute.ResetEvent();
        //动态属性
        HeroAttrClonePlus.ResetHeroPlus();
        EquipBaseAttribute.ResetAllPrice();
        PropAttribute.ResetAllPrice();
        //遗产
        CarryOverGroupAttribute.Reset();
        UserCarryOverAttribute.Reset();


        DbManagerEx.GetInstance().Close();
    }

    public static void EncryptDatabase(string path)
    {
        DbManager dbManager = new DbManager(DbManager.URI_PREFIX + path);
        dbManager.SetPassword(Localization.Get("db_pwd"));
        dbManager.Close();
    }
}
