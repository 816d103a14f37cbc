using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests : GameTest
{
    [Fact]
    public void Start_PlaysTheFlaggedMovieThenOpensTheMainMenu()
    {
        Assert.Contains("Movie: PELDERIX.mp4 (CancelOnInput)", Printed);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Active("main_menu_screen"));
    }
}
