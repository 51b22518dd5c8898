/*
 * Checks the level scripts by loading a level, advancing game time with Play and reading what the
 * game then shows: draws, static fields such as gui_script.HEALTH and currentscore,
 * Time.timeScale, positions, playing clips and played sounds. Tests force a case by writing those
 * static fields or planting bullets, then stepping frames of Scenes.FrameLength, so every elapsed
 * time is a whole number of 0.02 s frames. Clips and AtLeastItsLength measure animation runs frame
 * by frame for the two animation players.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
    [Fact]
    public void HudShowsHealthCountdownAndTarget()
    {
        Level(null);
        // 1.3 s rounds to 65 frames of 0.02 s.
        Play(1.3f);
        Assert.True(Drawn("h01"));
        Assert.True(Drawn("Time : 2:38"));
        Assert.True(Drawn("Target : 0/5"));
    }

    [Fact]
    public void HealthBarFollowsTheBandsAndZeroEndsTheLevel()
    {
        Level(null);
        // Each pair sits at a band edge: 111 still draws h01, while 110 already draws h02.
        foreach (var (health, band) in new[] { (111, "h01"), (110, "h02"), (41, "h08"), (11, "h11") })
        {
            gui_script.HEALTH = health;
            // A single frame is enough for the HUD to draw the new value.
            Play(Scenes.FrameLength);
            Assert.True(Drawn(band), band);
        }
        // Health 5 draws no h band yet keeps the game running; only 0 draws h12, sets kill and
        // stops time.
        gui_script.HEALTH = 5;
        Play(Scenes.FrameLength);
        Assert.DoesNotContain(Engine.draws, d => d.what.StartsWith("h"));
        Assert.Equal(1, Time.timeScale);
        gui_script.HEALTH = 0;
        Play(Scenes.FrameLength);
        Assert.True(Drawn("h12"));
        Assert.True(gui_script.kill);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Drawn("failed-frame"));
    }

    [Fact]
    public void LevelEndsWhenFiveAreKilledOrTimeRunsOut()
    {
        Level(null);
        gui_script.currentscore = 5;
        // A score of 5 completes the level at once: time stops and the complete frame replaces the
        // target text.
        Play(Scenes.FrameLength);
        Assert.False(Drawn("Target : 5/5"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Drawn("complete-frame"));
        Assert.False(Drawn("failed-frame"));
        // These taps go to the menu, open the level map and pick the tile at 385,195, which stays
        // on the menu in LevelMapOpensOnlyUnlockedLevels; after a completed level 2 it is expected
        // to load scene 3.
        Tap(380, 277);
        Tap(400, 195);
        Tap(385, 195);
        Assert.Equal(3, Application.loadedLevel);

        Level(null);
        // 158.9 s is 7945 frames, and the game must still run. Ten more frames, to 159.1 s, must
        // end the time, so the limit lies between the two.
        Play(158.9f);
        Assert.Equal(1, Time.timeScale);
        Play(0.2f);
        Assert.True(gui_script.timeOver);
        Assert.DoesNotContain(Engine.draws, d => d.what.StartsWith("Time"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Drawn("failed-frame"));
    }

    [Fact]
    public void EndDialogRestartsTheLevelOrGoesToTheMenu()
    {
        Level(null);
        gui_script.HEALTH = 0;
        gui_script.currentscore = 3;
        Play(Scenes.FrameLength);
        // From the failed dialog, this tap restarts scene 2 and resets health to 120, score to 0
        // and time scale to 1.
        Tap(430, 177);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(120, gui_script.HEALTH);
        Assert.Equal(0, gui_script.currentscore);
        Assert.Equal(1, Time.timeScale);

        // The restarted level is failed again so that the dialog's other button, 380,277, can be
        // checked: it returns to the menu.
        gui_script.HEALTH = 0;
        Play(Scenes.FrameLength);
        Tap(380, 277);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Drawn("menu_Play_N"));
    }

    [Fact]
    public void PlayerRunsForwardAndTiltMovesOneLane()
    {
        Load(2);
        // One second of running is expected to cover about 10 units of z.
        Play(1);
        Assert.InRange(Player.transform.position.z, 9.9f, 10.3f);
        Input.acceleration = new Vector3(0.5f, 0, 0);
        // Assert.Equal on floats demands the exact lane positions 50 and 0, not nearby values.
        Play(0.5f);
        Assert.Equal(50, Player.transform.position.x);
        Input.acceleration = new Vector3(-0.5f, 0, 0);
        Play(0.5f);
        Assert.Equal(0, Player.transform.position.x);
    }

    [Fact]
    public void BackKeyInALevelGoesToTheMenu()
    {
        Load(2);
        Escape();
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Handheld.activityIndicatorStarted);
        Assert.Equal(AndroidActivityIndicatorStyle.Large, Handheld.activityIndicatorStyle);
    }

    [Theory]
    [InlineData("Lion", 10, 2, "getHit", "death", 4)]
    [InlineData("Stag", 10, 2, "getHit", "death", 4)]
    [InlineData("Carnotaurus", 30, 10, "run", "die", 4)]
    // The pterosaur pursues from the start, at its one Running's pace.
    [InlineData("Pterosaur", 0.7f, 5, "swing1", "die", 3)]
    [InlineData("Spinosaurus", 25, 10, null, "die", 4)]
    [InlineData("Stegosaurus", 30, 10, "swing", "die", 4)]
    [InlineData("Triceratops", 30, 10, "run", "die", 4)]
    public void CreatureChargesOnANearBulletAndDiesAfterItsHits(string name, float closer, int hits, string hitAnimation, string deathAnimation, float gone)
    {
        // closer is the least distance the creature must gain on the player in the 3 s after a
        // bullet lands 8 units beside it, and at most twice that. hits is the number of bullets
        // that kill it. gone is the seconds from death to removal, checked to within 0.2 s.
        var creature = Level(name);
        var animation = creature.GetComponent<Animation>();
        float Distance() => Vector3.Distance(creature.transform.position, Player.transform.position);
        var distance = Distance();
        Play(1);
        // Without a bullet, it may come at most 1 unit closer in the first second.
        Assert.True(Distance() > distance - 1);
        distance = Distance();
        Bullet(creature.transform.position + new Vector3(8, 0, 0));
        Play(3);
        Assert.InRange(distance - Distance(), closer, 2 * closer);

        // A bullet on the creature's own spot counts as the first hit. The loop adds hits - 2
        // more, so the final bullet makes exactly hits: Lion takes 1 + 0 + 1, Carnotaurus 1 + 8 +
        // 1.
        Bullet(creature.transform.position);
        if (hitAnimation != null) Assert.Equal(hitAnimation, animation.playing);
        if (creature.GetComponent<spinosaurus>() is spinosaurus spinosaurus)
        {
            Assert.False(spinosaurus.head.activeSelf);
            Assert.False(creature.GetComponent<movment>().enabled);
        }
        for (int hit = 2; hit < hits; hit++) Bullet(creature.transform.position);
        Assert.Equal(0, gui_script.currentscore);
        Bullet(creature.transform.position);
        if (deathAnimation != null) Assert.Equal(deathAnimation, animation.playing);
        Assert.Equal(1, gui_script.currentscore);
        Play(gone - 0.2f);
        // Assert.True(creature) relies on the object's bool conversion, which is expected to stay
        // true until the creature is destroyed gone seconds after the kill.
        Assert.True(creature);
        Play(0.4f);
        Assert.False(creature);
    }

    [Theory]
    [InlineData("Lion", "clawsAttackCombo", 2, "death")]
    [InlineData("Stag", "hornAttack1", 2, "death")]
    [InlineData("Carnotaurus", "bite", 10, "die")]
    [InlineData("Pterosaur", null, 5, "die")]
    [InlineData("Spinosaurus", "bite", 10, "die")]
    [InlineData("Stegosaurus", "swing", 10, "die")]
    [InlineData("Triceratops", "attack", 10, "die")]
    public void CreatureInRangeBitesAtItsRatesAndCoversTheScreen(string name, string attackAnimation, int hits, string deathAnimation)
    {
        var creature = Level(name);
        var patrol = creature.GetComponent<movment>();
        // The patrol is switched off so the spinosaurus stays where it is put.
        if (patrol != null) patrol.enabled = false;
        // This is two units ahead of the player's start at the origin.
        creature.transform.position = new Vector3(0, 0, 2);
        Play(2.1f);
        if (attackAnimation != null) Assert.Equal(attackAnimation, creature.GetComponent<Animation>().playing);
        // 2.1 s is 105 frames. In that time the player must lose 45 to 50 of its 120 health, with
        // one or two sounds played.
        Assert.InRange(120 - gui_script.HEALTH, 45, 50);
        Assert.InRange(Player.GetComponent<AudioSource>().played.Count, 1, 2);
        // The attack texture is drawn at full screen width, and the bar has left h01 but still
        // shows an h0 band.
        Assert.Contains(Engine.draws, d => d.what == name + " attack" && d.rect.width == Screen.width);
        Assert.False(Drawn("h01"));
        Assert.Contains(Engine.draws, d => d.what.StartsWith("h0"));

        // Killed in range, it stops biting while its death clip plays.
        for (int hit = 0; hit < hits; hit++) Bullet(creature.transform.position);
        var health = gui_script.HEALTH;
        Play(1);
        Assert.Equal(deathAnimation, creature.GetComponent<Animation>().playing);
        Assert.Equal(health, gui_script.HEALTH);
    }

    [Fact]
    public void PatrolGoesBackAndForthBetweenItsPoints()
    {
        var spinosaurus = Level("Spinosaurus").transform;
        var turns = new List<float>();
        float last = spinosaurus.position.x, direction = 0;
        // 700 frames are 14 s of patrol.
        for (int frame = 0; frame < 700; frame++)
        {
            Play(Scenes.FrameLength);
            var step = Math.Sign(spinosaurus.position.x - last);
            // direction starts at 0, so the first move records the starting x as turns[0]. Every
            // later entry is a reversal, expected within 4 units inside the points at -40 and 40.
            if (step != 0 && step != direction) turns.Add(last);
            (last, direction) = (spinosaurus.position.x, step == 0 ? direction : step);
        }
        Assert.Equal(4, turns.Count);
        Assert.InRange(turns[1], -40, -36);
        Assert.InRange(turns[2], 36, 40);
        Assert.InRange(turns[3], -40, -36);
    }

    [Fact]
    public void BirdFliesItsThreePointLoop()
    {
        Load(2);
        var bird = GameObject.Find("Bird").GetComponent<flyingscript>();
        var legs = new List<string>();
        // 500 frames are 10 s; a letter is recorded each time the pA and pB flags show a new leg.
        for (int frame = 0; frame < 500; frame++)
        {
            var leg = bird.pA ? "A" : bird.pB ? "B" : "C";
            if (legs.LastOrDefault() != leg) legs.Add(leg);
            Play(Scenes.FrameLength);
        }
        Assert.Equal(new[] { "A", "B", "C", "A" }, legs.Take(4));
    }

    [Fact]
    public void WolfHowlsAtStartAndEverySevenSeconds()
    {
        Load(2);
        var wolf = GameObject.Find("Wolf");
        Assert.Equal("howl", wolf.GetComponent<Animation>().playing);
        Assert.Equal(WrapMode.Once, wolf.GetComponent<Animation>().wrapMode);
        Assert.Equal("Wolf #1", wolf.GetComponent<AudioSource>().played.Single().name);
        // The howl clip lasts 3 s, so nothing plays at 4 s; the next howl, with a second sound, is
        // due by 7.1 s.
        Play(4);
        Assert.Null(wolf.GetComponent<Animation>().playing);
        Play(3.1f);
        Assert.Equal("howl", wolf.GetComponent<Animation>().playing);
        Assert.Equal(2, wolf.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void CameraOrbitsItsTarget()
    {
        Level(null);
        // 1.78 s is 89 frames. The offset is expected to swing from the built (0, 10, -20) to
        // about (-20, 10, 0), a quarter turn about the vertical.
        Play(1.78f);
        var offset = GameObject.Find("Main Camera").transform.position - Player.transform.position;
        Assert.InRange(offset.x, -20.3f, -20f);
        Assert.InRange(offset.z, -0.1f, 0.1f);
        Assert.InRange(offset.y, 9.9f, 10.1f);
    }

    /// <summary>The clips the named object plays over the given time, each with its frames.</summary>
    static List<(string clip, int frames)> Clips(string name, float seconds)
    {
        var animation = GameObject.Find(name).GetComponent<Animation>();
        var runs = new List<(string clip, int frames)>();
        string last = null;
        // Counts consecutive frames per clip. A frame with no clip starts no run but resets last,
        // so a clip that plays again after a gap starts a new run.
        for (int frame = 0; frame < seconds / Scenes.FrameLength; frame++)
        {
            Play(Scenes.FrameLength);
            var clip = animation.playing;
            if (clip != null && clip != last) runs.Add((clip, 0));
            if (clip != null) runs[^1] = (clip, runs[^1].frames + 1);
            last = clip;
        }
        return runs;
    }

    /// <summary>
    /// A run must last at least its clip: idle needs 63 frames (1.26 s ≥ 1.25 s), while roar and
    /// any other clip need 38 (0.76 s ≥ 0.75 s).
    /// </summary>
    static void AtLeastItsLength(IEnumerable<(string clip, int frames)> runs) =>
        Assert.All(runs, r => Assert.True(r.frames * Scenes.FrameLength >= (r.clip == "idle" ? 1.25f : 0.75f), r.ToString()));

    [Fact]
    public void SequencePlaysItsClipsInOrderEachForItsLength()
    {
        Load(2);
        var runs = Clips("Sequence", 6);
        Assert.Equal(new[] { "idle", "roar", "idle", "roar" }, runs.Take(4).Select(r => r.clip));
        // The first and last runs are skipped because the edges of the 6 s window can cut them
        // short.
        AtLeastItsLength(runs.Skip(1).SkipLast(1));
    }

    [Fact]
    public void RandomPlayerPicksAgainAfterEachClip()
    {
        Load(2);
        var runs = Clips("Random", 8);
        Assert.True(runs.Count >= 5);
        AtLeastItsLength(runs.Skip(1).SkipLast(1));
    }

    [Fact]
    public void EffectAppearsAtItsPlaceOncePerPlay()
    {
        Load(2);
        // By 0.6 s, the roar started when the level was built has put a copy named spark(Clone)
        // under here, at the same spot.
        Play(0.6f);
        var here = GameObject.Find("here").transform;
        var spark = GameObject.Find("spark(Clone)");
        Assert.Equal(here, spark.transform.parent);
        Assert.Equal(0, Vector3.Distance(here.position, spark.transform.position));
        Play(1);
        // Playing roar again must add exactly one more copy within 0.1 s.
        GameObject.Find("Effect").GetComponent<Animation>().Play("roar");
        Play(0.1f);
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "spark(Clone)"));
    }

    [Fact]
    public void SpinnerTurnsAtItsSpeedsOnItsOwnOrTheWorldAxes()
    {
        Load(2);
        var spinner = GameObject.Find("Spinner").GetComponent<Dra_rotateThis>();
        // After 1 s, the spinner's starting speeds are expected to have turned forward straight
        // down, a quarter turn about x.
        Play(1);
        var forward = spinner.transform.rotation * Vector3.forward;
        Assert.InRange(forward.y, -1, -0.99f);
        // With only 90 a second about world y, forward stays down while the right axis (1, 0, 0)
        // turns to z ≈ -1, a quarter turn about world y.
        spinner.rotationSpeedX = 0;
        spinner.rotationSpeedY = 90;
        spinner.local = false;
        Play(1);
        Assert.InRange((spinner.transform.rotation * Vector3.forward).y, -1, -0.99f);
        Assert.InRange((spinner.transform.rotation * new Vector3(1, 0, 0)).z, -1, -0.99f);
    }
}
