/*
 * Boots a host with no arguments, runs 40 frames and checks that controls2 loaded at a 60
 * frame-a-second target.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void Boot_loads_controls2_at_60_frames_a_second()
    {
        var play = new Play().Do("frames 40");
        Assert.True(play.Printed("Scene loaded: controls2"));
        Assert.Equal("controls2", Application.loadedLevelName);
        Assert.Equal(60, Application.targetFrameRate);
    }
}
