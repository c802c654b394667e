using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests : GameTest
{
    [Fact]
    public void Job01_Splash()
    {
        play("wait 2.9");
        Assert.Equal(0, SceneManager.loaded);
        Assert.Equal(-1, PlayerPrefs.GetInt("LAST_PLAY_N"));
        Assert.True(PlayerPrefs.HasKey("LAST_PLAY_DATA") && PlayerPrefs.GetString("LAST_PLAY_DATA") == "");
        play("wait 0.1");
        Assert.Equal(1, SceneManager.loaded);
    }
}
