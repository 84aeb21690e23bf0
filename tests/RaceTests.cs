/*
 * Drives the "InGame" scene through scripted command lines and checks the race's visible results:
 * positions, object states, UI text, speeds and printed output. Each test gets a freshly loaded
 * scene from the constructor, and SceneTest's Load, Do, Get and Printed helpers carry every step.
 * Printed returns only what was written since its previous call, so tests call it to discard
 * earlier output before the output they check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    public RaceTests()
    {
        // The 0.1 s wait lets the scene run briefly before any test starts.
        Load("InGame");
        Do("wait 0.1");
        // Clears the startup output so that later Printed calls see only what the test itself
        // triggers.
        Printed();
    }

    static Vector3 Position(string name) => Get(name).transform.position;

    static move Player => Get("player").GetComponent<move>();

    static string Text(string name) => Get(name).GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>
    /// Tests that index into this array depend on the order FindGameObjectsWithTag returns.
    /// </summary>
    static GameObject[] Cars() => GameObject.FindGameObjectsWithTag("localCar");

    [Fact]
    public void PlayerDrivesAheadWithDumpyBehind()
    {
        // One 0.02 s wait is expected to move the player 5 along z. Miles is expected to equal the
        // z from before the wait divided by 10, and dumpy to sit in x -127, 3 ahead of that z.
        Vector3 before = Position("player");
        Do("wait 0.02");
        Assert.Equal(before + new Vector3(0, 0, 5), Position("player"));
        Assert.Equal((before.z / 10).ToString(), Text("Miles"));
        Assert.Equal(new Vector3(-127, 0, before.z + 3), Position("dumpy"));
    }

    [Fact]
    public void RoadPiecesMoveAheadInARingOnce()
    {
        // Touching boundary0 a second time must not move road0 again. Only after the other three
        // boundaries are touched does boundary0 move a piece again: road1 gains 1510 and road0
        // reaches 3020, which is two steps of 1510.
        Do("touch player boundary0");
        Assert.Equal(1510, Position("road0").z);
        Do("touch player boundary0");
        Assert.Equal(1510, Position("road0").z);
        Assert.Equal(400, Position("road1").z);
        Do("touch player boundary1", "touch player boundary2", "touch player boundary3", "touch player boundary0");
        Assert.Equal(400 + 1510, Position("road1").z);
        Assert.Equal(3020, Position("road0").z);
    }

    [Fact]
    public void MagnetAndPowerUpHideThenSwapLanes()
    {
        // Each cycle touches all four boundaries. Both pickups are expected to be inactive after
        // the second cycle only, and to end in x -153 and -101 after the third.
        for (int cycle = 1; cycle <= 3; cycle++)
        {
            Do("touch player boundary0", "touch player boundary1", "touch player boundary2", "touch player boundary3");
            Assert.Equal(cycle != 2, Get("Magnet").activeSelf);
            Assert.Equal(cycle != 2, Get("powerUp").activeSelf);
        }
        Assert.Equal(-153, Position("Magnet").x);
        Assert.Equal(-101, Position("powerUp").x);
    }

    [Fact]
    public void LaneChangesSlideOverAndDriveOn()
    {
        // A half-second hold to the right is expected to end at x -126, and forward driving then
        // adds 5 to z per 0.02 s wait.
        Do("player OnRight", "wait 0.5", "player OfRight");
        Assert.Equal(-126, Position("player").x);
        float z = Position("player").z;
        Do("wait 0.02");
        Assert.Equal(new Vector3(-126, 0, z + 5), Position("player"));
        Do("player OnLeft", "wait 0.5", "player OfLeft");
        Assert.Equal(-152, Position("player").x);
    }

    [Fact]
    public void LaneChangesStopAtEachEdge()
    {
        // -153 is the left edge and -101 the right edge. A third right press at the right edge
        // must leave x unchanged.
        Do("player OnLeft", "wait 0.5");
        Assert.Equal(-153, Position("player").x);
        Do("player OnRight", "wait 0.5", "player OnRight", "wait 0.5");
        Assert.Equal(-101, Position("player").x);
        Do("player OnRight", "wait 0.5");
        Assert.Equal(-101, Position("player").x);
    }

    [Fact]
    public void MarkersSpawnPairsInTheirLanes()
    {
        // marker3 gives one car in each outer lane (z 700 and 800), and marker1 gives two cars in
        // x -127. marker2 adds a car in x -101 at z 1200 and a car named car2(Clone) in x -127 at
        // z 1300.
        Do("touch player marker3");
        Assert.Equal(new Vector3(-153, 0, 700), Position("car0(Clone)"));
        Assert.Equal(new Vector3(-101, 0, 800), Position("car1(Clone)"));
        Do("touch player marker1");
        Assert.Equal(new Vector3(-127, 0, 1700), Position("car2(Clone)"));
        Assert.Equal(new Vector3(-127, 0, 1800), Cars().Last().transform.position);
        Do("touch player marker2");
        Assert.Equal(new Vector3(-101, 0, 1200), Cars()[4].transform.position);
        Assert.Equal("car2(Clone)", Cars()[5].name);
        Assert.Equal(new Vector3(-127, 0, 1300), Cars()[5].transform.position);
        // After these calls the count must stay at 6, so this generation call adds no cars.
        Do("LocalCarsGen SetPatchValue 4", "LocalCarsGen CarGenerations");
        Assert.Equal(6, Cars().Length);
    }

    [Fact]
    public void TrafficStopsAtOneHundredCarsUntilOneIsRemoved()
    {
        // Each marker1 touch spawns two cars, so 51 touches would give 102, but the count must
        // stop at 100. Once one car is removed (99), a single touch gives 101. The limit therefore
        // stops whole pairs and does not stop individual cars.
        for (int i = 0; i < 51; i++)
            Do("touch player marker1");
        Assert.Equal(100, Cars().Length);
        Do("touch Destroyer car0(Clone)");
        Assert.Equal(99, Cars().Length);
        Do("touch player marker1");
        Assert.Equal(101, Cars().Length);
    }

    [Fact]
    public void TrafficSpeedsUpBumpsAndIsCleared()
    {
        Do("touch player marker3", "wait 0.1");
        CarAutomoving first = Get("car0(Clone)").GetComponent<CarAutomoving>();
        CarAutomoving second = Get("car1(Clone)").GetComponent<CarAutomoving>();
        // Expected speeds: 1 shortly after spawning, 4 after 2 s, then 6 for the hitting car and 3
        // for the car it hits.
        Assert.Equal(1, first.speed);
        Do("wait 2");
        Assert.Equal(4, first.speed);
        Do("hit car0(Clone) car1(Clone)");
        Assert.Equal(6, first.speed);
        Assert.Equal(3, second.speed);

        // Raising car0 by 5 on y is expected to get it removed by GenerationController within 0.6
        // s, while car1 is kept.
        first.transform.position += new Vector3(0, 5, 0);
        Do("LocalCarsGen GenerationController", "wait 0.6");
        Assert.Null(Get("car0(Clone)"));
        Assert.NotNull(Get("car1(Clone)"));
    }

    [Fact]
    public void CoinsSpinAndAreCollectedOrRemoved()
    {
        Quaternion turned = Get("coin0").transform.rotation;
        Do("wait 0.02");
        Assert.NotEqual(turned.eulerAngles, Get("coin0").transform.rotation.eulerAngles);
        // Collecting coin0 hides it, sets coinText to "1" and prints the pickup sound.
        // CoinDestroyer must then remove coin1 but leave the Magnet in place.
        Do("touch player coin0");
        Assert.False(Get("coin0").activeSelf);
        Assert.Equal("1", Text("coinText"));
        Assert.Contains("PlayOneShot CoinPickUp", Printed());
        Do("touch CoinDestroyer coin1", "touch CoinDestroyer Magnet");
        Assert.Null(Get("coin1"));
        Assert.NotNull(Get("Magnet"));
    }

    [Fact]
    public void MagnetPullsNearCoinsForTenSeconds()
    {
        // Moving coin2 to z 5000 puts it out of the magnet's reach, so its position must stay
        // unchanged while coin0 is pulled below z 200.
        Get("coin2").transform.position = new Vector3(-127, 0, 5000);
        Do("touch player Magnet", "wait 0.02");
        Assert.False(Get("Magnet").activeSelf);
        Assert.True(Position("coin0").z < 200);
        Assert.Equal(5000, Position("coin2").z);
        // After 9.2 s the magnet is expected to have stopped pulling, so coin1 stays still across
        // the next frame.
        Do("wait 9.2");
        Assert.Equal(1, Time.timeScale);
        Vector3 left = Position("coin1");
        Do("wait 0.02");
        Assert.Equal(left, Position("coin1"));
    }

    [Fact]
    public void PowerUpBlastsTrafficForFourSeconds()
    {
        // An active power-up sets player speed to 6 and shows the texts and effects. Hitting a car
        // then must print blastSound before the car's explosion line, parent a dust effect to the
        // car and clear its constraints, with no health lost.
        Do("touch player powerUp", "touch player marker3", "wait 1");
        Assert.Equal(6, Player.speed);
        Assert.True(Get("DestoryText").activeSelf);
        Assert.True(Get("PowerEffect").activeSelf);
        Assert.Contains("PlayOneShot PowerUp", Printed());
        GameObject car = Get("car0(Clone)");
        Do("hit player car0(Clone)");
        Assert.Contains("PlayOneShot blastSound", Printed().Split("car0(Clone): explosion force 4000")[0]);
        Assert.Same(car.transform, Get("DustEffect(Clone)").transform.parent);
        Assert.Equal(RigidbodyConstraints.None, car.GetComponent<Rigidbody>().constraints);
        Assert.True(Get("HealthImage3").activeSelf);
        // 4.1 s after the power-up, speed is back to 5 and both displays are off. One second later
        // the blasted car and its dust are gone.
        Do("wait 3.1");
        Assert.Equal(5, Player.speed);
        Assert.False(Get("DestoryText").activeSelf);
        Assert.False(Get("PowerEffect").activeSelf);
        Do("wait 1");
        Assert.Null(Get("car0(Clone)"));
        Assert.Null(Get("DustEffect(Clone)"));

        // A hit after the power-up has ended costs health and plays no blast sound.
        Do("hit player car1(Clone)");
        Assert.False(Get("HealthImage3").activeSelf);
        Assert.DoesNotContain("blastSound", Printed());
    }

    [Fact]
    public void ThreeCrashesEndTheGame()
    {
        // A crash sets the player's speed to 2 and the car's to 4, and removes one health image.
        // Speed returns to 5 within 2.1 s, and the third crash shows GameOverPanel.
        Do("touch player marker3", "hit player car0(Clone)");
        Assert.Equal(2, Player.speed);
        Assert.Equal(4, Get("car0(Clone)").GetComponent<CarAutomoving>().speed);
        Assert.False(Get("HealthImage3").activeSelf);
        Do("wait 2.1");
        Assert.Equal(5, Player.speed);
        Do("hit player car0(Clone)");
        Assert.False(Get("HealthImage2").activeSelf);
        Assert.False(Get("GameOverPanel").activeSelf);
        Do("hit player car0(Clone)");
        Assert.False(Get("HealthImage1").activeSelf);
        Assert.True(Get("GameOverPanel").activeSelf);
    }

    [Fact]
    public void TimerRunsOutAtOne()
    {
        Assert.Equal("30", Text("timeText"));
        Do("wait 28.5");
        Assert.Equal("2", Text("timeText"));
        Assert.False(Get("GameOverPanel").activeSelf);
        Printed();
        Do("wait 1");
        Assert.True(Get("GameOverPanel").activeSelf);
        // Splitting on the ad call gives two parts, so the interstitial was requested exactly
        // once.
        Assert.Equal(2, Printed().Split("Show_Unity_Interstitial").Length);

        Load("InGame");
        // levelTime[0] is set after the scene has loaded. Reading "30" after 60.5 s shows that the
        // timer uses the changed value.
        Get("player").GetComponent<timer>().levelTime[0] = 90;
        Do("wait 60.5");
        Assert.Equal("30", Text("timeText"));
    }

    [Fact]
    public void CheckpointAddsTimeAndLaysCoins()
    {
        // After 5 s, the checkpoint is expected to bring the timer back to "30" and lay six coins
        // in one lane (x -101 or -127) at z 1550 to 1800, 50 apart. The checkpoint itself moves to
        // z 4020.
        Do("wait 5", "touch player checkPoint", "wait 0.02");
        Assert.Equal("30", Text("timeText"));
        Assert.Equal("Time add ", Text("TimeAdderText"));
        Assert.True(Get("TimeAdderText").activeSelf);
        Assert.Contains("PlayOneShot levelClear", Printed());
        Vector3[] coins = GameObject.FindGameObjectsWithTag("coin").Where(c => c.name == "Coin(Clone)").Select(c => c.transform.position).ToArray();
        Assert.Equal(6, coins.Length);
        Assert.All(coins, c => Assert.Equal(coins[0].x, c.x));
        Assert.Contains(coins[0].x, new float[] { -101, -127 });
        Assert.Equal(new float[] { 1550, 1600, 1650, 1700, 1750, 1800 }, coins.Select(c => c.z));
        Do("wait 2");
        Assert.False(Get("TimeAdderText").activeSelf);
        Assert.Equal(1000 + 3020, Position("checkPoint").z);
    }

    [Fact]
    public void PauseFreezesTheRaceAndResumeGoesOn()
    {
        // Pausing sets timeScale to 0, so a 0.1 s wait must leave the player where it was.
        Do("UIManager PauseButton");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Get("PausePanel").activeSelf);
        Assert.Contains("AudioSource.Stop", Printed());
        Vector3 stopped = Position("player");
        Do("wait 0.1");
        Assert.Equal(stopped, Position("player"));
        Do("UIManager Resume", "wait 0.02");
        Assert.Contains("AudioSource.Play inGame", Printed());
        Assert.Equal(1, Time.timeScale);
        Assert.False(Get("PausePanel").activeSelf);
        Assert.NotEqual(stopped, Position("player"));

        // The button route takes up to 0.3 s before the panel changes.
        Do("UIManager BtnPressed PauseBtn", "wait 0.3");
        Assert.True(Get("PausePanel").activeSelf);
        Do("PausePanel BtnPressedParent ResumeBtn", "wait 0.3");
        Assert.False(Get("PausePanel").activeSelf);
    }

    [Fact]
    public void GameOverFreezesAndShowsThePanel()
    {
        Do("UIManager GameOver");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Get("GameOverPanel").activeSelf);
        string printed = Printed();
        Assert.Contains("AudioSource.Stop", printed);
        Assert.Contains("Ads: Show_Unity_Interstitial", printed);
    }

    [Fact]
    public void RestartReloadsTheRaceAndHomeTheMenu()
    {
        // After Restart and a short wait, the reload must have reset timeScale to 1 and hidden
        // GameOverPanel.
        Do("UIManager GameOver", "UIManager Restart", "wait 0.04");
        Assert.Contains("Loading scene InGame", Printed());
        Assert.Equal(1, Time.timeScale);
        Assert.False(Get("GameOverPanel").activeSelf);
        Do("UIManager home", "wait 0.02");
        Assert.Contains("Loading scene MainMenu", Printed());
    }
}
