/*
 * Tests of the game scene, each reached by clicking LoadGameScene from a fresh start menu with
 * empty prefs. They drive the car with stick, tilt and 1/60 s frames, and simulate contacts with
 * hit commands, which send the contact messages and then step one frame. They check the car and
 * camera transforms, the HUD lines, the sound and ad log lines, the spawned clones and the stored
 * prefs. KeyboardCarTests instead builds a lone CarController on the start menu and sets Input
 * directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    public GameTests() => Do("click LoadGameScene");

    /// <summary>
    /// These lookups are made on each use because a restart or reload replaces the objects.
    /// </summary>
    static Transform Car => PlayerController.PlayerCar.transform;

    static RoadGenerator Road => PlayerController.PlayerCar.GetComponent<RoadGenerator>();

    static PlayerController Player => GameObject.Find("PlayerGenerator").GetComponent<PlayerController>();

    [Fact]
    public void StickSpeedsUpToTheTopSpeedTiltSteersAndTheCameraFollows()
    {
        // With empty prefs the stored car id selects Car0.
        Assert.Equal("Car0(Clone)", PlayerController.PlayerCar.name);
        var camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        // The camera's z offset is taken before driving and must match, to three decimals, after
        // 1300 frames.
        float behind = camera.position.z - Car.position.z;
        var printed = Do("stick 1", "tilt 1", "frames 100");
        // Count matches whole trimmed lines, so exactly two acceleration sounds play in the first
        // 100 frames.
        Assert.Equal(2, Count(printed, "Sound: acceleration"));
        Assert.Contains("speedLabel: 180 miles/hr", Screen("frames 1200"));
        // Full tilt for that long stops the car at x 24 on the right, and at -23 on the left.
        Assert.Equal(24f, Car.position.x);
        Assert.Equal(behind, camera.position.z - Car.position.z, 3);
        Do("tilt -1", "frames 300");
        Assert.Equal(-23f, Car.position.x);
    }

    [Fact]
    public void BrakingNeverGoesUnder60()
    {
        // After 300 frames of full stick and 60 of full brake, one brake sound plays, and the
        // label then reads the 60 floor.
        var printed = Do("stick 1", "frames 300", "stick -1", "frames 60");
        Assert.Equal(1, Count(printed, "Sound: brake"));
        Assert.Contains("speedLabel: 60 miles/hr", Screen("frames 1"));
    }

    [Fact]
    public void TiltSteersTimesTheSensitivity()
    {
        float x = Car.position.x;
        Do("tilt 0.1", "frames 1");
        float once = Car.position.x - x;
        Prefs.setGameSensitivity(3);
        Do("frames 1");
        // One frame at tilt 0.1 moves the car by once. After the sensitivity is set to 3, the next
        // frame adds 3 × once, so the total is 4 × once. The setting therefore takes effect
        // without a reload, and empty prefs step as sensitivity 1.
        Assert.Equal(4 * once, Car.position.x - x, 3);
    }

    [Fact]
    public void RoadSurfacesAndTreesAreLaidAhead()
    {
        // Three trigger hits leave road clones 700 apart, at z 1400 and 2100, and 18 surface
        // clones.
        Do("hit RoadUnitCollider1", "hit RoadUnitCollider1", "hit RoadUnitCollider1");
        Assert.Equal(new[] { 1400f, 2100f }, Named("Road(Clone)").Select(r => r.transform.position.z));
        Assert.Equal(18, Named("Surface(Clone)").Length);
        Do("frames 20");
        var trees = Named("Tree(Clone)").Concat(Named("Palm(Clone)")).ToArray();
        Assert.Equal(2, trees.Length);
        Assert.All(trees, t => Assert.True(System.Math.Abs(t.transform.position.x) > 24f && t.transform.position.z > Car.position.z));
        // A negative product of the two x values puts one tree on each side of the road.
        Assert.True(trees[0].transform.position.x * trees[1].transform.position.x < 0f);
    }

    [Fact]
    public void CoinRowsAheadAreCollected()
    {
        while (Named("Coin(Clone)").Length < 4) Do("frames 1");
        var coins = Named("Coin(Clone)");
        // Every coin shares the first coin's x, so the coins form a row in one lane.
        Assert.All(coins, c => Assert.True(c.transform.position.x == coins[0].transform.position.x && c.transform.position.z > Car.position.z));
        var printed = Do("hit Coin");
        // The Object bool conversion is false once the coin is destroyed.
        Assert.True(!coins[0]);
        Assert.Contains("Sound: coinGot", printed);
        Assert.Contains("coins:  1", printed);
    }

    [Fact]
    public void HealthBoxesAddTenUpTo100()
    {
        Do("frames 900");
        Assert.Contains("healthValue: 100", Screen("hit AidBox"));
        // Two enemy hits take health from 100 to 80, and the aid box then adds 10, giving 90.
        Do("frames 900", "hit EnemyCar", "hit EnemyCar");
        Assert.Contains("healthValue: 90", Screen("hit AidBox"));
    }

    [Fact]
    public void TrafficDrivesAheadAtItsLaneSpeedAndBlockersCome()
    {
        Do("frames 240");
        var generator = GameObject.Find("CarTReeGenerator").GetComponent<EnemyCarGenerator>();
        float[] laneSpeeds = { 45f, 55f, 60f, 50f };
        var traffic = GameObject.FindGameObjectsWithTag("EnemyCar");
        // The test expects as many traffic cars as the player's velocity divided by 30. Each car
        // drives at its lane's speed, and the lane is found by matching the car's x against
        // carSpawnPoints.
        Assert.Equal(PlayerController.velocity / 30, traffic.Length);
        Assert.All(traffic, e => Assert.Equal(laneSpeeds[System.Array.FindIndex(generator.carSpawnPoints, p => p.position.x == e.transform.position.x)], e.GetComponent<EnemyCarController>().speed));
        Assert.All(traffic, e => Assert.True(e.transform.position.z > Car.position.z));
        Assert.Single(GameObject.FindGameObjectsWithTag("RoadBlocker"));
    }

    [Fact]
    public void EnemyCarsAreRemovedByCarsBlockersAndTheBackCollider()
    {
        Do("frames 500");
        int cars = GameObject.FindGameObjectsWithTag("EnemyCar").Length;
        Do("hit EnemyCar EnemyCar");
        // A car hitting a car removes both. A blocker hit and a back-collider hit each remove one,
        // and the blocker stays.
        Assert.Equal(cars - 2, GameObject.FindGameObjectsWithTag("EnemyCar").Length);
        Do("hit EnemyCar RoadBlocker", "hit EnemyCar BackCar");
        Assert.Equal(cars - 4, GameObject.FindGameObjectsWithTag("EnemyCar").Length);
        Assert.Single(GameObject.FindGameObjectsWithTag("RoadBlocker"));
    }

    [Fact]
    public void HitsAndFencesDamageTheCar()
    {
        Do("frames 200");
        var printed = Do("hit EnemyCar");
        Assert.Contains("Sound: carExplode", printed);
        Assert.Contains("HealthSlider: 90\nhealthValue: 90", printed);
        Assert.Single(Named("Explosion(Clone)"));
        // Hits cost 10 from a car or a blocker and 1 from a fence. After 60 frames the effect
        // clones are gone.
        Assert.Contains("healthValue: 80", Screen("hit RoadBlocker"));
        Assert.Contains("healthValue: 79", Screen("hit SideFenceRight"));
        Assert.Single(Named("Spark(Clone)"));
        Assert.Contains("timerLabel: Dist Coverd:4 Miles", Screen("frames 60"));
        Assert.Empty(Named("Spark(Clone)").Concat(Named("Explosion(Clone)")));
    }

    [Fact]
    public void GameOverAtNoHealthStoresScoresAndShowsThePanelAfter3Seconds()
    {
        Do("frames 400", "hit Coin");
        var printed = Do(Enumerable.Repeat("hit EnemyCar", 10).ToArray());
        Assert.Contains("healthValue: 0", printed);
        Assert.Contains("Ad: fullscreen", printed);
        Assert.True(Road.isGameOver && Player.audioSource.mute);
        Assert.Equal(1, Prefs.getHighScore());
        // One coin gives a high score of 1 and a total of 51.
        Assert.Equal(51, Prefs.getTotalCoins());
        float z = Car.position.z;
        // The panel is missing at 150 frames (2.5 s) and shown by 210 frames, and the car does not
        // move in that time.
        Assert.DoesNotContain("GameOverPanel", Screen("frames 150"));
        Assert.Contains("shown: GameOverPanel", Screen("frames 60"));
        Assert.Equal(z, Car.position.z);
        // Hits after game over leave health at 0 and show no second ad.
        var after = Do("hit EnemyCar", "hit SideFenceLeft");
        Assert.Contains("healthValue: 0", after);
        Assert.DoesNotContain("Ad: fullscreen", after);
        Assert.Equal(51, Prefs.getTotalCoins());
    }

    [Fact]
    public void PauseResumeQuitAndRestart()
    {
        Assert.Contains("shown: PlayButton, PausePanel", Screen("click OnClickPause"));
        float z = Car.position.z;
        Do("frames 60");
        // The car does not move while paused, because frame time is scaled by Time.timeScale.
        Assert.Equal(z, Car.position.z);
        Assert.Contains("shown: PauseButton", Screen("click OnClickPlay", "frames 1"));
        Assert.True(Car.position.z > z);
        Assert.Contains("shown: PauseButton", Screen("click OnClickPause", "click NoQuit"));
        Assert.Equal(1f, Time.timeScale);
        Do("click OnClickPause", "click YesQuit");
        // Time.timeScale is static, so quitting from pause must restore it to 1, or the next scene
        // would stay frozen.
        Assert.Equal(("StartScene", 1f), (Scene, Time.timeScale));
        Do("click LoadGameScene", "hit EnemyCar", "click RestartGame");
        Assert.Contains("healthValue: 100", Screen("frames 1"));
        Do("click QuitScene");
        Assert.Equal("StartScene", Scene);
    }

    [Fact]
    public void PickupsSpinAboutTheUpAxis()
    {
        Do("frames 200");
        var coin = Named("Coin(Clone)")[0].transform;
        float y = coin.rotation.eulerAngles.y;
        Do("frames 60");
        // The coin turns 90 degrees in 60 frames, that is 90 degrees per second about y only.
        Assert.Equal(y + 90f, coin.rotation.eulerAngles.y, 2);
        Assert.Equal(0f, coin.rotation.eulerAngles.x);
    }
}

public class KeyboardCarTests : Play
{
    [Fact]
    public void KeyboardCarDrivesSteersWithinTheRoadAndSlowsDown()
    {
        // AddComponent wakes the script, and its Start runs on the next frame.
        var car = new GameObject("KeyboardCar").AddComponent<CarController>().transform;
        Input.axes["Horizontal"] = 1f;
        Do("frames 240");
        // Holding right for 240 frames keeps x between 3.5 and 3.55.
        Assert.InRange(car.position.x, 3.5f, 3.55f);
        float z = car.position.z;
        Do("frames 60");
        float before = car.position.z - z;
        Assert.Equal(2.5f, before, 3);
        // Each frame clears keysDown and keysUp, so a key added here counts as pressed for the
        // next frame only.
        Input.keysDown.Add("down");
        Do("frames 1");
        z = car.position.z;
        Do("frames 60");
        Assert.True(car.position.z - z < before);
        Input.keysUp.Add("down");
        Do("frames 1");
        // Six quick presses and releases must leave the cruise speed as it was, 2.5 units per 60
        // frames.
        for (int press = 0; press < 6; press++)
        {
            Input.keysDown.Add("down");
            Do("frames 1");
            Input.keysUp.Add("down");
            Do("frames 1");
        }
        z = car.position.z;
        Do("frames 60");
        Assert.Equal(before, car.position.z - z, 3);
    }
}
