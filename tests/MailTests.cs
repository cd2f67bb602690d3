/*
 * Drives the client through scripted mail flows against a server that each test starts, then
 * searches the text the client returns. Each test gives Run.IntoCity a run name and a list of
 * commands: clicks on object paths, waits, typed input and confirmations. run.Client returns
 * everything the client printed as one string, and the assertions look in it for object paths with
 * their texts and button flags. Every test ends by checking that no "[Exception]" line appears
 * anywhere in that output. Three tests share a command prefix that removes both scout reports so
 * that the battle report can be opened.
 */
using Xunit;

// Mail: the inbox, reading, claiming, deleting, sharing and sending, through the start and the stand-in server.
public class MailTests
{
    /// <summary>
    /// Path of the Yes button on the yes/no alert. It is placed straight after each command that
    /// asks for confirmation, such as delete, share and send.
    /// </summary>
    const string Yes = "click AlertRoot/AlertYesNo(Clone)/_btnYes";

    [Fact]
    public void TheInboxListsTheMailsUnreadAndClaimingTheGiftFillsTheBag()
    {
        using (var run = Run.WithServer())
        {
            // The script switches to the reports tab and back, opens the top mail and claims its
            // gift. It then closes both mail dialogs and opens the bag, so one output holds the
            // inbox rows, the claimed state and the item that arrived in the bag.
            var screen = run.Client(Run.IntoCity("mailgift", "click Btn_Next", "click Button_Mail", "wait 2",
                "click Btn_Tap/Btn_02", "wait 1", "click Btn_Tap/Btn_01", "wait 1", "click Btn_open", "wait 2", "click Btn_get", "wait 2",
                "click DialogRoot/_D_Top_Email(Clone)/__BtnClose", "click DialogRoot/_D_Email(Clone)/__BtnClose", "click Button_Bag", "wait 2"));
            Assert.Contains("Tab_01/Viewport/Content/Mail_01(Clone)/Text_title \"Welcome gift\"", screen);
            Assert.Contains("_D_Email(Clone)/Btns/Btn_readall [button]", screen);
            Assert.Contains("Tab_02/Viewport/Content/Mail_01(Clone)/Text_title \"Mail from Alice\"", screen);
            Assert.Contains("Tab_02/Viewport/Content/Mail_01(Clone)/Text_title \"Scout report\"", screen);
            Assert.Contains("MailTab1/Msg/Text_Title \"Welcome, commander\"", screen);
            // After the claim, the prize button shows its claimed text and is off. The read-all
            // button is off as well, so both the claim and the read are checked.
            Assert.Contains("MailTab1/Prize/Btn_get \"已领取\" [button, off]", screen);
            Assert.Contains("_D_Email(Clone)/Btns/Btn_readall [button, off]", screen);
            Assert.Contains("Top/Money/TextGold \"1100\"", screen);
            Assert.Contains("_D_Bag(Clone)/Tap_T1/Scroll_root/Viewport/ContentsAll/Content_1/List_01(Clone)/Text_name \"<Color=#CCCCCCFF>Speed-up 5 min</Color>\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AReportIsDeletedAndAScoutReportSharedToChat()
    {
        using (var run = Run.WithServer())
        {
            // The first open shows the failed scout report, which is deleted. The next open shows
            // a scout report with the barracks count, and that report is shared; each action is
            // confirmed with Yes.
            var screen = run.Client(Run.IntoCity("mailshare", "click Btn_Next", "click Button_Mail", "wait 2", "click Btn_Tap/Btn_02", "wait 1",
                "click Btn_open", "wait 1", "click Btn_dele1", Yes, "wait 1", "click Btn_open", "wait 1", "click Btn_share", Yes, "wait 2",
                "click DialogRoot/_D_Top_Email(Clone)/__BtnClose", "click DialogRoot/_D_Email(Clone)/__BtnClose", "wait 1"));
            Assert.Contains("MailTab2/FailView/view/Text_title \"Scout failed\"", screen);
            Assert.Contains("HintWithBg(Clone)/Text \"删除成功\"", screen);
            Assert.Contains("MailTab2/SuccessView/Viewport/Content/02/Text_soldier \"兵营总兵力为：1200\"", screen);
            Assert.Contains("HintWithBg(Clone)/Text \"分享成功\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AFailedScoutReportIsReScoutedAtItsCoordinatesInTheWorldForEnergyAndGoldAndTheNewReportOpens()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("mailspy", "click Btn_Next", "click Button_Mail", "wait 2", "click Btn_Tap/Btn_02", "wait 1",
                "click Btn_open", "wait 1", "click Btn_ReScout", "wait 8", "click _btnRLv", "wait 1", "click _btnDo", "wait 2", Yes, "wait 2"));
            // The failed report's text names the target's coordinates. They are captured here
            // rather than written in, so every later check follows whatever this report says; if
            // the match fails, the next assertion stops the test.
            var at = System.Text.RegularExpressions.Regex.Match(screen, "FailView/view/Text_content \"Our scouts were driven off at Rigel\\[(\\d+),(\\d+)\\]\"");
            Assert.True(at.Success);
            // The world menu's coordinate inputs must hold the report's two numbers, which shows
            // that the re-scout jumped to the target.
            Assert.Contains("pfb_WorldMainMenu/_inputX [input: " + at.Groups[1].Value + "]", screen);
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: " + at.Groups[2].Value + "]", screen);
            Assert.Matches("_D_Reconnaissance\\(Clone\\)/_txtTitle \"侦察目标 <Color=#ff9900ff>\\[.+\\] Lv.3 Rigel</Color>\"", screen);
            Assert.Contains("_D_Reconnaissance(Clone)/_txtResCost \"<Color=#66ff66ff>消耗能源 x300</Color>   <Color=#ffcc00ff>消耗氪晶 x10</Color>\"", screen);
            Assert.Contains("AlertYesNo(Clone)/AlertText \"已对目标发起侦查，点击即可查看侦察结果。\"", screen);
            // 990 is the 1000 starting gold less the x10 in the cost line above; the daily mission
            // test counts from the same 1000.
            Assert.Contains("pfb_WorldMainMenu/_textGold \"990\"", screen);
            Assert.Contains("MailTab2/SuccessView/Viewport/Content/05/Text_title \"防守战舰\"", screen);
            // The report opened by the last Yes is a success view that names the same planet and
            // coordinates, so it belongs to the new scout.
            Assert.Contains("Lv.3 Rigel [" + at.Groups[1].Value + "," + at.Groups[2].Value + "]</Color>侦察，结果如下\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AMailToAPlayerIsSentForCrystalAndAnEmptyOneIsRefused()
    {
        using (var run = Run.WithServer())
        {
            // The first send, with an empty field, is refused only after its cost prompt is
            // confirmed, and the refusal is dismissed with OK. Typing a text and confirming again
            // then sends the mail.
            var screen = run.Client(Run.IntoCity("mailsend", "click Btn_Next", "click Bars/Chat/Image", "wait 1", "click Img_Head", "wait 2",
                "click _btnSendMsg", "wait 1", "click Btn_send", Yes, "wait 1", "click AlertRoot/AlertOK(Clone)/_btn",
                "type _D_Tips_SendMail(Clone)/InputField Shall we trade?", "click Btn_send", Yes, "wait 2",
                "click DialogRoot/_D_CheckPlayerInfo(Clone)/__BtnClose", "click DialogRoot/_D_Talk(Clone)/__BtnClose", "wait 1"));
            Assert.Contains("_D_CheckPlayerInfo(Clone)/GameObject/Text/_txtName \"Orion-1\"", screen);
            Assert.Contains("AlertYesNo(Clone)/AlertText \"本次发送需要消耗Crystal×1000，确定发送么？\"", screen);
            Assert.Contains("AlertOK(Clone)/AlertText \"请不要发送无意义的信息\"", screen);
            Assert.Contains("HintWithBg(Clone)/Text \"邮件已发送\"", screen);
            Assert.Contains("TextCrystal \"49K\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    // The reports tab lists the letter, the battle report and two scout reports: the scout reports are deleted so the battle report is the last row.
    static readonly string[] ToBattleReport = { "click Btn_Next", "click Button_Mail", "wait 2", "click Btn_Tap/Btn_02", "wait 1",
        "click Btn_open", "wait 1", "click Btn_dele1", Yes, "wait 1", "click Btn_open", "wait 1", "click Btn_dele2", Yes, "wait 1", "click Btn_open", "wait 2" };

    [Fact]
    public void ABattleReportIsSharedItsChatCardOpensItAndItsCoordinatesGoToTheWorld()
    {
        using (var run = Run.WithServer())
        {
            // Concat followed by ToArray joins the shared prefix and this test's own steps into
            // one command array. After the share, the chat card is opened and its coordinate
            // button is followed into the world, with an eight-second wait.
            var screen = run.Client(Run.IntoCity("mailbattle", System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(ToBattleReport, new[] {
                "click Btn_share", Yes, "wait 2", "click DialogRoot/_D_Top_Email(Clone)/__BtnClose", "click DialogRoot/_D_Email(Clone)/__BtnClose",
                "click Bars/Chat/Image", "wait 1", "click ListItemModelMe(Clone)/Chat/State/Text_msg", "wait 2", "click Btn_defworld", "wait 8" }))));
            Assert.Contains("MailTab3/Victory/Text_title \"Victory over Pirates\"", screen);
            Assert.Contains("MailTab3/ScrollView/Viewport/Content/0(Clone)/Text_num \"x5000\"", screen);
            Assert.Contains("HintWithBg(Clone)/Text \"分享成功\"", screen);
            // LastIndexOf finds the last time the shared card appears, and the victory title must
            // come after it. This shows that tapping the card opened the report, not only that the
            // report was shown earlier. Both -1 (not found) and 0 fail.
            var card = screen.LastIndexOf("ListItemModelMe(Clone)/Chat/State/Text_msg \"Battle report: Pirates\" [button]");
            Assert.True(card > 0);
            Assert.Contains("MailTab3/Victory/Text_title \"Victory over Pirates\"", screen.Substring(card));
            // The coordinates are taken from the opened report's second user row, and the world
            // inputs must match them.
            var x = System.Text.RegularExpressions.Regex.Match(screen, "User_02/Text_coord \"\\[(\\d+),(\\d+)\\]\"");
            Assert.Contains("pfb_WorldMainMenu/_inputX [input: " + x.Groups[1].Value + "]", screen);
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: " + x.Groups[2].Value + "]", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void APrivateMailIsReadAndAnswered()
    {
        using (var run = Run.WithServer())
        {
            // After the prefix, the battle report is also deleted, so the next open shows the
            // private mail. The reply's cost prompt is the prompt variant, so its Yes is clicked
            // by its full path and not through Yes.
            var screen = run.Client(Run.IntoCity("mailreply", System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(ToBattleReport, new[] {
                "click Btn_dele", Yes, "wait 1", "click Btn_open", "wait 2", "click Btn_remail", "wait 1",
                "type _D_Tips_SendMail(Clone)/InputField Yes, metal for crystal", "click Btn_send", "click AlertRoot/AlertYesNoWithPrompt(Clone)/_btnYes", "wait 2" }))));
            Assert.Contains("_D_Top_Email(Clone)/Title_Main/Text_title \"私人邮件\"", screen);
            Assert.Contains("MailTab4/Content/Mail_02/Text_content \"Hello, neighbour! Shall we trade?\"", screen);
            Assert.Contains("_D_Tips_SendMail(Clone)/Text_receive \"<Color=#00CCFFFF>联盟</Color> Alice\"", screen);
            // A reply costs Gold×2, unlike the Crystal×1000 for a new mail sent from a player's
            // card.
            Assert.Contains("AlertYesNoWithPrompt(Clone)/AlertText \"本次发送需要消耗Gold×2，确定发送么？\"", screen);
            Assert.Contains("HintWithBg(Clone)/Text \"邮件已发送\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void ABattleReportIsReplayedInTheBattleScene()
    {
        using (var run = Run.WithServer())
        {
            // The screen command records the battle scene during the replay, where the Guard's
            // name is checked. The thirty-second wait lets the replay end, so the reward dialog
            // appears.
            var screen = run.Client(Run.IntoCity("mailreplay", System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(ToBattleReport,
                new[] { "click Btn_replay", "wait 5", "screen", "wait 30" }))));
            Assert.Contains("Battle/BattleUI/Bottom/03/TextName \"Guard\"", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Root_Ships/Main/Ship1/Name \"Lv.1 Guard\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
