using System;
using System.Linq;
using Xunit;

// Guide and pushes (issue 19): the server time clock.
public class GuideTests
{
    [Fact]
    public void TheClockShowsTheServersTime()
    {
        using (var run = Run.WithServer())
        {
            var output = run.Client(Run.IntoCity("pia", "wait 2"));
            var screen = output.Split("\n> ").Last(s => s.Trim().Length > 0);
            var now = DateTime.UtcNow.AddHours(8);
            Assert.True(screen.Contains("ServerTime/Text_ServerTime \"服务器时间 " + now.ToString("HH:mm") + "\"")
                || screen.Contains("ServerTime/Text_ServerTime \"服务器时间 " + now.AddMinutes(-1).ToString("HH:mm") + "\""), screen);
            Assert.DoesNotContain("[Exception]", output);
        }
    }
}
