using Xunit;

// Chat (issue 14): the chat bar, the history and a faction message, through the start and the stand-in server.
public class ChatTests
{
    [Fact]
    public void ATypedFactionMessageComesBackToTheListAndTheBarAndAnEmptyOneIsRefused()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("chatter", "click Btn_Next", "click Bars/Chat/Image", "wait 1", "click SendToLocal/Btn_send",
                "wait 1", "type Input/InputField Hello faction", "click SendToLocal/Btn_send", "wait 2",
                "click DialogRoot/_D_Talk(Clone)/__BtnClose", "wait 1"));
            Assert.Contains("ListItemModelOther(Clone)/Chat/State/Text_msg \"Pirates at my planet, send help!\"", screen);
            Assert.Contains("HintWithBg(Clone)/Text \"请输入聊天信息\"", screen);
            Assert.Contains("ListItemModelMe(Clone)/Chat/State/Text_msg \"Hello faction\"", screen);
            Assert.Matches("Bars/Chat/Mask/Text \"<Color=#6DFFA4FF>\\[Commander\\d+\\]</Color>: Hello faction\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
