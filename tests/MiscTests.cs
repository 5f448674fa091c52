/*
 * Covers the smaller components: SoundManager's sources and on/off switches, the bike jump and
 * push, background scrolling with the scenario leapfrog, the swinging and moving animations, the
 * static moving event, the Facebook Pay example menu and the JSON logger. Each test builds its own
 * objects through Scenes. It advances time with Host.Frame, Host.Run or Host.Press, then checks
 * positions, forces, clip names or Host.Logged.
 */
using Boomlagoon.JSON;
using Facebook.Unity.Example;
using UnityEngine;
using Xunit;

public class MiscTests
{
    [Fact]
    public void SoundSwitchesPlaysByIndexAndDrivesBikeSound()
    {
        Game.Reset();
        Game.Load("InGame");
        SoundManager sound = SoundManager.obj;
        // On loading InGame, the first music source is expected to be looping the Music1 clip.
        Assert.True(sound.MUSICSOURCE[0].isPlaying && sound.MUSICSOURCE[0].loop);
        Assert.Equal("Music1", sound.MUSICSOURCE[0].clip.name);

        // Clip index 1 on the first source is named Ui2. The two calls that follow, index 2 on
        // source 1 and index 8 on source 2, are expected to change nothing: source 1 keeps Ui2 and
        // source 2 does not play.
        sound.PlaySource1Clip(1, 0f);
        Assert.Equal("Ui2", sound.SORUCE1.clip.name);
        sound.PlaySource1Clip(2, 0f);
        sound.PlaySource2Clip(8, 0f);
        Assert.Equal("Ui2", sound.SORUCE1.clip.name);
        Assert.False(sound.SOURCE2.isPlaying);

        // While sounds are disabled, neither a source-3 clip nor the bike sound starts, and source
        // 3 is muted. After EnableSounds, the bike sound loops on source 4 and setPitch sets that
        // source's pitch.
        sound.DisableSounds();
        sound.PlaySource3Clip(0, 0f);
        sound.playBikeSound(0, 0f, true);
        Assert.False(sound.SOURCE3.isPlaying || sound.SOURCE4.isPlaying);
        Assert.True(sound.SOURCE3.mute);
        sound.EnableSounds();
        sound.playBikeSound(1, 0f, true);
        sound.setPitch(1.5f);
        Assert.True(sound.SOURCE4.isPlaying && sound.SOURCE4.loop && sound.SOURCE4.pitch == 1.5f);
        // PlaySource4Clip(0) puts the Engine2 clip on source 4, and stopBikeSound stops that
        // source.
        sound.PlaySource4Clip(0, 0f);
        Assert.Equal("Engine2", sound.SOURCE4.clip.name);
        sound.stopBikeSound();
        Assert.False(sound.SOURCE4.isPlaying);

        // The first music source is stopped by hand after DisableMusic so the test can check that
        // PlayBgM(true) does not restart it while music is off. The second source stays muted, and
        // EnableMusic both plays and unmutes the first.
        sound.DisableMusic();
        sound.MUSICSOURCE[0].Stop();
        sound.PlayBgM(true);
        Assert.False(sound.MUSICSOURCE[0].isPlaying);
        Assert.True(sound.MUSICSOURCE[1].mute);
        sound.EnableMusic();
        Assert.True(sound.MUSICSOURCE[0].isPlaying && !sound.MUSICSOURCE[0].mute);
    }

    [Fact]
    public void BikeJumpsOnRightControlAndPushesWhatItHitsForThreeSeconds()
    {
        Game.Reset();
        Rigidbody bike = Scenes.Add<Rigidbody>("Bike");
        bike.gameObject.AddComponent<Bikejump>();
        Rigidbody rock = Scenes.Add<Rigidbody>("Rock");
        Host.Frame();
        // Right Control makes the bike jump with an upward force of 10000.
        Host.Press(KeyCode.RightControl);
        Host.Run(0.1f);
        Assert.Equal(10000f, bike.force.y);

        // Touching the object named Ground must log no error. Touching the rock starts an upward
        // push on it. After about 3.1 s the push has stopped, since the rock's force no longer
        // changes, and the bike's force is still the jump's 10000.
        bike.gameObject.SendMessage("OnCollisionEnter", new Collision(Scenes.Make("Ground")));
        Host.Run(0.1f);
        Assert.DoesNotContain(Host.Logged, line => line.StartsWith("Error: "));
        bike.gameObject.SendMessage("OnCollisionEnter", new Collision(rock.gameObject));
        Host.Run(1f);
        Assert.True(rock.force.y > 0f);
        Host.Run(2.1f);
        float pushed = rock.force.y;
        Host.Run(1f);
        Assert.Equal(pushed, rock.force.y);
        Assert.Equal(10000f, bike.force.y);
    }

    [Fact]
    public void BackgroundScrollsAndScenariosLeapfrogAroundCamera()
    {
        Game.Reset();
        Forscrolling scroll = Scenes.Add<Forscrolling>("Sky");
        // With speed 0.1, 10 s of scrolling is expected to give a texture x offset of 1, that is
        // 0.1 × 10.
        scroll.speed = 0.1f;
        scroll.gameObject.AddComponent<Renderer>();
        Transform camera = Scenes.Add<Camera>("Main Camera").transform;
        camera.gameObject.tag = "MainCamera";
        ScenarioCamTrigger scenarios = Scenes.Add<ScenarioCamTrigger>("Scenarios");
        scenarios.scenario1 = Scenes.Make("Scenario1");
        scenarios.scenario2 = Scenes.Make("Scenario2");
        // The two scenarios start 91 units apart, each holding its own trigger child. With the
        // camera at x 70, scenario1 jumps ahead of scenario2 to 182, that is 91 + 91.
        // ResetScenarios puts it back at 0. With the camera at -40, scenario2 moves behind to -91.
        scenarios.scenario2.transform.position = new Vector3(91, 0, 0);
        scenarios.scenario1Trigger = Scenes.Make("Trigger1", scenarios.scenario1.transform);
        scenarios.scenario2Trigger = Scenes.Make("Trigger2", scenarios.scenario2.transform);
        Host.Run(10f);
        Assert.Equal(1f, scroll.GetComponent<Renderer>().material.mainTextureOffset.x, 3);

        camera.position = new Vector3(70, 0, 0);
        Host.Frame();
        Assert.Equal(182f, scenarios.scenario1.transform.position.x);
        Assert.Equal(91f, scenarios.scenario2.transform.position.x);
        scenarios.ResetScenarios();
        Assert.Equal(0f, scenarios.scenario1.transform.position.x);
        camera.position = new Vector3(-40, 0, 0);
        Host.Frame();
        Assert.Equal(-91f, scenarios.scenario2.transform.position.x);
    }

    [Fact]
    public void BlinkScalesBackAndForthAndRopeJarSwings()
    {
        Game.Reset();
        Transform blink = Scenes.Add<Pingpong>("Blink").transform;
        RopeJarAnimScript jar = Scenes.Add<RopeJarAnimScript>("Jar");
        jar.axis = "z";
        RopeJarAnimScript mover = Scenes.Add<RopeJarAnimScript>("Mover");
        mover.ismoveto = true;
        mover.moveaxis = "x";
        mover.movefrom = 5f;
        mover.moveto = -5f;
        mover.movetime = 1f;
        // Lows and highs start at 0, so a low is recorded only once a value goes below zero. Over
        // 200 frames, the jar's z angle is expected to span -80 to 80, the mover's x to span its
        // movefrom 5 and moveto -5, and the blink scale to dip to -0.08 and end above that low.
        float jarLow = 0, jarHigh = 0, moverLow = 0, moverHigh = 0, blinkLow = 0;
        for (int i = 0; i < 200; i++)
        {
            Host.Frame();
            jarLow = System.Math.Min(jarLow, jar.transform.localRotation.eulerAngles.z);
            jarHigh = System.Math.Max(jarHigh, jar.transform.localRotation.eulerAngles.z);
            moverLow = System.Math.Min(moverLow, mover.transform.position.x);
            moverHigh = System.Math.Max(moverHigh, mover.transform.position.x);
            blinkLow = System.Math.Min(blinkLow, blink.localScale.x);
        }
        Assert.Equal(new[] { -80f, 80f, -5f, 5f, -0.08f }, new[] { jarLow, jarHigh, moverLow, moverHigh, blinkLow });
        Assert.True(blink.localScale.x > blinkLow);
    }

    [Fact]
    public void MovingEventReachesListenersAndNeedsNone()
    {
        GameObject moved = null;
        GameObject bike = new GameObject("Bike");
        // The listener sees only the first call. After it is removed, tellIamMoving(null) must not
        // throw and must leave moved as the bike, so raising the event with no listeners is
        // allowed.
        MironoCustomEvent.CustomEvent listener = g => moved = g;
        MironoCustomEvent.onSomeBodyMoving += listener;
        MironoCustomEvent.tellIamMoving(bike);
        MironoCustomEvent.onSomeBodyMoving -= listener;
        MironoCustomEvent.tellIamMoving(null);
        Assert.Same(bike, moved);
    }

    [Fact]
    public void PayMenuSendsTypedProductAndLogsUnpaidResult()
    {
        Game.Reset();
        MenuBase pay = Scenes.Add<Pay>("Pay");
        // Clicking with no product typed logs a product-is-empty error. After typing coins, the
        // Pay call logs the product, the purchaseitem action and quantity 1, and the result is
        // logged as cancelled with the product named.
        pay.Click("Call Pay");
        Assert.Contains("Error: Result error: product is empty", Host.Logged);
        pay.Type("Product: ", "coins");
        pay.Click("Call Pay");
        Assert.Contains("FB.Canvas.Pay product=coins action=purchaseitem quantity=1", Host.Logged);
        Assert.Contains(Host.Logged, line => line.StartsWith("Result cancelled: ") && line.Contains("coins"));
    }

    [Fact]
    public void JsonLoggerWritesToConsole()
    {
        Game.Reset();
        // Plain messages are logged as given and errors get an Error: prefix, in call order and
        // with nothing else logged.
        JSONLogger.Log("parsed");
        JSONLogger.Error("bad json");
        Assert.Equal(new[] { "parsed", "Error: bad json" }, Host.Logged);
    }
}
