using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildToolsTests
{
    [Fact]
    public void FileEncodeWorkGivesTheScriptsWithoutBomABom()
    {
        string root = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(root, "Scripts", "Sub"));
        string plain = Path.Combine(root, "Scripts", "Sub", "A.cs");
        string withBom = Path.Combine(root, "Scripts", "B.cs");
        File.WriteAllText(plain, "class A {} // é", new System.Text.UTF8Encoding(false));
        File.WriteAllText(withBom, "class B {}", new System.Text.UTF8Encoding(true));
        File.WriteAllText(Path.Combine(root, "Scripts", "note.txt"), "x");
        Engine.dataPath = root;

        FileEncodeWork.DoWork();

        byte[] bytes = File.ReadAllBytes(plain);
        Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
        Assert.Equal("class A {} // é", File.ReadAllText(plain));
        Assert.Equal(3 + 10, File.ReadAllBytes(withBom).Length);
        Assert.Equal((byte)'x', File.ReadAllBytes(Path.Combine(root, "Scripts", "note.txt"))[0]);
    }
}
