using System.IO;
using Xunit;

// The boot from the start: asset unpacking, the version check, the login screen with the server list.
public class BootTests
{
    [Fact]
    public void BootUnpacksAssetsPassesTheVersionCheckAndShowsTheServerFromTheList()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client("wait 4");
            Assert.True(File.Exists(Path.Combine(run.Data, "AssetBundle", "AssetBundle")));
            Assert.Contains("update2.php?func=checkver", run.ServerLog.ToString());
            Assert.DoesNotContain("游戏更新失败", screen);
            Assert.Contains("pfb_Login(Clone)/_currentServerListItem/_textServerName \"Local\"", screen);
            Assert.Contains("pfb_LocalAccount(Clone)/AccountField [input: ]", screen);
            // The game part came in through the reflection loader and its Game runs: it read the config data.
            Assert.True(File.Exists(Path.Combine(run.Data, "Assembly-CSharp.dll")));
            Assert.True(File.Exists(Path.Combine(run.Data, "p16.db")));
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void WithoutTheServerTheUpdateFailureLetsThePlayerGoOnToTheRetryDialog()
    {
        using (var run = Run.WithoutServer())
        {
            var screen = run.Client("wait 3", "click AlertYesNo(Clone)/_btnYes", "wait 3");
            Assert.Contains("游戏更新失败", screen);
            Assert.Contains("\"重试\"", screen);
            Assert.Contains("\"取消\"", screen);
        }
    }
}
