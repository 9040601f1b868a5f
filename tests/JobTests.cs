using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void Countdown_counts_down_once_a_second()
    {
        var timer = new GameObject("timer");
        timer.SetActive(false);
        var script = timer.AddComponent<TimeScript>();
        script.TimerText = timer.AddComponent<Text>();
        script.TimerVal = 95;
        script.mm_ss = true;
        timer.SetActive(true);

        Engine.Run(3);

        Assert.Equal("01:32", script.TimerText.text);
    }
}
