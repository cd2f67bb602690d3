/*
 * Covers the login screen and the ways of leaving and returning to it, using scripted sessions
 * against a server started per test. It checks the notice and the server list, a refused password,
 * and the switch between world and city. It also checks the quit and change-user prompts and the
 * disconnect alert that appears when the server is stopped. Substrings taken after the last
 * occurrence of a marker prove that a screen came after that point.
 */
using Xunit;

// Login screen, scene switches and the ways back to login, through the start and the stand-in server.
public class LoginTests
{
    [Fact]
    public void TheNoticeButtonAndTheServerListWorkOnTheLoginScreen()
    {
        using (var run = Run.WithServer())
        {
            // The notice alert is dismissed before the server list is opened, and the single entry
            // is then chosen.
            var screen = run.Client("wait 3", "click _btnNotice", "wait 1", "click AlertOK(Clone)/_btn", "click _btnChooseServer",
                "wait 1", "click _listItemModel(Clone)", "wait 1");
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"当前没有公告。\"", screen);
            Assert.Contains("pfb_Login(Clone)/_serverList/_listContent/_listItemModel(Clone)/_textServerName \"Local\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AWrongPasswordForAKnownAccountShowsTheServersRefusal()
    {
        using (var run = Run.WithServer())
        {
            // The first session signs in as fay with pw. The second session on the same server
            // types only a different password.
            run.Client("wait 3", "type AccountField fay", "type PasswordField pw", "click _btnLogin", "click _btnStartGame", "wait 3");
            var screen = run.Client("wait 3", "click _btnSwitchAccount", "type PasswordField bad", "click _btnLogin", "click _btnStartGame", "wait 3");
            // The alert shows the server's refusal text as it was sent.
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"wrong password\"", screen);
        }
    }

    [Fact]
    public void TheWorldButtonShowsTheWorldAndTheBaseButtonTheCity()
    {
        using (var run = Run.WithServer())
        {
            // The trailing "screen" step forces one more dump after the return to the city.
            var screen = run.Client(Run.IntoCity("gus", "click ButtonWorld", "wait 5", "click ButtonBase", "wait 5", "screen"));
            Assert.Contains("World/WorldWithoutCamera/pfb_WorldMainMenu/_txtArea \"Orion\"", screen);
            Assert.Contains("/Canvas/UIroot/MyName/UserName_Mine", screen);
            // The city header must appear after the last world menu line, which proves the city
            // came back after leaving the world.
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/User/TextName", screen.Substring(screen.LastIndexOf("pfb_WorldMainMenu")));
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheBackKeyAsksToQuitAndChangeUserReturnsToTheLoginScreen()
    {
        using (var run = Run.WithServer())
        {
            // Escape raises the quit prompt, which _btnNo declines. The settings menu then offers
            // change user, which _btnYes confirms.
            var screen = run.Client(Run.IntoCity("hal", "key escape", "wait 1", "click _btnNo", "click Button_Show2nd", "click Button_Setting",
                "wait 1", "click Button_ChangeUser", "wait 1", "click _btnYes", "wait 8"));
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"是否退出游戏?\"", screen);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"是否返回登录界面?\"", screen);
            // The login button is looked for only after the return prompt.
            Assert.Contains("pfb_Login(Clone)/_btnStartGame [button]", screen.Substring(screen.LastIndexOf("是否返回登录界面")));
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AClosedConnectionShowsTheDisconnectAlertAndReturnsToTheLoginScreen()
    {
        using (var run = Run.WithServer())
        {
            // The "stop server" step ends the server during the session. This test has no
            // "[Exception]" assertion.
            var screen = run.Client(Run.IntoCity("ida", "stop server", "wait 5", "click AlertOK(Clone)/_btn", "wait 8"));
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"网络连接错误: 与服务器连接已断开，请稍后再试.\"", screen);
            // The login screen must appear after the disconnect alert.
            Assert.Contains("pfb_Login(Clone)/_btnStartGame [button]", screen.Substring(screen.LastIndexOf("与服务器连接已断开")));
        }
    }
}
