/*
 * Drives a client through the chat features with scripted steps against a server that
 * Run.WithServer starts for each test. Each test builds one script, usually through Run.IntoCity.
 * It reads back a single string of dumped screen lines and asserts on substrings or regexes: list
 * items, the chat bar's last line, hints and alerts. The third test runs a second Run on the same
 * HTTP port, so one account's broadcast can be seen by another account. Every test also requires
 * that no "[Exception]" marker appears anywhere in the text.
 */
using Xunit;

// Chat: the chat bar, the history and a faction message, through the start and the stand-in server.
public class ChatTests
{
    [Fact]
    public void ATypedFactionMessageComesBackToTheListAndTheBarAndAnEmptyOneIsRefused()
    {
        using (var run = Run.WithServer())
        {
            // The first Btn_send comes before anything is typed, which produces the empty-message
            // hint asserted below. The second send follows the typed text. Btn_Switch1 then
            // Btn_sendWorld tries the world broadcast at the default level, and the resulting
            // alert must be dismissed before the talk dialog is closed.
            var screen = run.Client(Run.IntoCity("chatter", "click Btn_Next", "click Bars/Chat/Image", "wait 1", "click SendToLocal/Btn_send",
                "wait 1", "type Input/InputField Hello faction", "click SendToLocal/Btn_send", "wait 2", "click Btn_Switch1", "click Btn_sendWorld",
                "wait 1", "click AlertOK(Clone)/_btn", "click DialogRoot/_D_Talk(Clone)/__BtnClose", "wait 1"));
            // This item from another player is expected even though this client never sent it, so
            // it must already be in the server's history.
            Assert.Contains("ListItemModelOther(Clone)/Chat/State/Text_msg \"Pirates at my planet, send help!\"", screen);
            Assert.Contains("HintWithBg(Clone)/Text \"请输入聊天信息\"", screen);
            Assert.Contains("ListItemModelMe(Clone)/Chat/State/Text_msg \"Hello faction\"", screen);
            // Matches is used because the commander number in the name varies. The square brackets
            // are escaped so the regex reads them as literal characters.
            Assert.Matches("Bars/Chat/Mask/Text \"<Color=#6DFFA4FF>\\[Commander\\d+\\]</Color>: Hello faction\"", screen);
            Assert.Contains("AlertOK(Clone)/AlertText \"需要指挥官40级才能使用星际广播\"", screen); // the star broadcast waits for level 40
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void ASharedShipsChatCardShowsItsCardAndACallForHelpGoesToItsPlanetInTheWorld()
    {
        using (var run = Run.WithServer())
        {
            // The ship is shared from the shipyard first, so that the chat holds an own share
            // item. Tapping that item opens the ship card. Tapping the other player's text then
            // moves the view to the world.
            var screen = run.Client(Run.IntoCity("chatcards", "click Btn_Next", "click Building008/0/0", "wait 2", "click Btn_Tab2", "wait 2",
                "click Busy/Button", "wait 2", "type InputField Look at my ship", "click Btn_share", "wait 1", "click _btnYes", "wait 2",
                "click __BtnClose", "wait 2", "click Bars/Chat/Image", "wait 1", "click ListItemModelMe(Clone)/Chat/State/Text_msg", "wait 3",
                "click _D_ShareShipShow(Clone)/__BtnClose", "wait 1", "click Pirates at my planet, send help!", "wait 8"));
            Assert.Contains("_D_ShareShipShow(Clone)/TextName \"<Color=#00CCFFFF>[DD] Cruiser +1</Color>\"", screen);
            Assert.Contains("_D_ShareShipShow(Clone)/Text_Num_1 \"120\"", screen);
            Assert.Contains("_D_ShareShipShow(Clone)/Text_atk \"战斗力 : 47600\"", screen);
            Assert.Contains("pfb_WorldMainMenu/_inputX [input: 102]", screen);
            // Only X is fixed at 102. Y may land anywhere from 91 to 93, so the regex accepts that
            // range.
            Assert.Matches("pfb_WorldMainMenu/_inputY \\[input: 9[1-3]\\]", screen);
            // The jump must not end in the refusal alert shown for sectors that cannot be
            // observed.
            Assert.DoesNotContain("现阶段无法观察到其他星区", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AtLevel40AStarBroadcastIsBoughtAndScrollsAsABannerOnAnotherSignedInAccount()
    {
        // The level flag lets the caller use the broadcast. The second Run shares HttpPort so both
        // clients reach the same server, and both are disposed when the block ends.
        using (var run = Run.WithServer("--level 40"))
        using (var other = new Run { HttpPort = run.HttpPort })
        {
            // Forty waits of 2 s keep the hearer's session open for about 80 s.
            var waits = new string[40];
            for (int i = 0; i < waits.Length; i++) waits[i] = "wait 2"; // a screen every 2 s while the banner scrolls by
            // The hearer starts on a background task before the caller's script runs, so it is
            // already signed in when the broadcast goes out. Reading hearer.Result later blocks
            // until its script ends.
            var hearer = System.Threading.Tasks.Task.Run(() => other.Client(Run.IntoCity("hearer", waits)));
            var screen = run.Client(Run.IntoCity("caller", "click Btn_Next", "click Bars/Chat/Image", "wait 1", "type Input/InputField Hello stars",
                "click Btn_Switch1", "click Btn_sendWorld", "wait 1", "click _btnYes", "wait 2", "click DialogRoot/_D_Talk(Clone)/__BtnClose", "wait 1"));
            // The caller holds no broadcast item, so the purchase prompt appears and _btnYes
            // accepts it. The gold value of 980 is checked after the purchase.
            Assert.Contains("AlertYesNo(Clone)/AlertText \"星际广播不足，是否花费20氪晶购买？\"", screen);
            Assert.Contains("ListItemModelMe(Clone)/Chat/World/Text_msg \"Hello stars\"", screen);
            Assert.Contains("Top/Money/TextGold \"980\"", screen);
            Assert.Matches("BroadcastRoot/BroadcastMessage\\(Clone\\)/UI/Mask/Text_Msg \"帝国 Lv.40 Commander\\d+: Hello stars\"", hearer.Result);
            Assert.DoesNotContain("[Exception]", screen + hearer.Result);
        }
    }
}
