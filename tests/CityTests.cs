/*
 * Walks a brand-new account from the login screen into the city using raw client steps rather than
 * Run.IntoCity, because the login and naming are what is under test. It checks that the intro's
 * skip button and the naming form appear, then checks the city header and the first building level
 * shown for the new commander.
 */
using Xunit;

// The way from login to the city, through the start and the stand-in server.
public class CityTests
{
    [Fact]
    public void ANewAccountLogsInSeesTheIntroNamesItsCommanderAndReachesTheCity()
    {
        using (var run = Run.WithServer())
        {
            // The long waits of 10 s and 15 s cover the intro and the scene loads. The account and
            // password are typed before login, while the commander name is typed only after the
            // intro is skipped.
            var screen = run.Client("wait 3", "type AccountField erin", "type PasswordField pw", "click _btnLogin",
                "click _btnStartGame", "wait 10", "click _btnSkip", "wait 5", "type InputField Erin", "click IntoGameButton", "wait 15");
            Assert.Contains("Director/_btnSkip [button]", screen);
            Assert.Contains("pfb_NewAccount(Clone)/UI/Login/IntoGameButton [button]", screen);
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/User/TextName \"Erin\"", screen);
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/User/TextLv \"Lv.1\"", screen);
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Nub/01/TextMetal \"50K\"", screen);
            Assert.Contains("City/UI/CityBuildingUI/LvRoot/pfb_BuildingUILv(Clone) \"1\"", screen);
            Assert.Contains("Canvas/Menu/Button_Root_Main/Button_Fleet [button]", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
