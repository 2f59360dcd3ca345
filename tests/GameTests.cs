/*
 * Each test loads a scene through Host, feeds it words and frame counts as the command line would,
 * then checks scrolling, jumping, coins, checkpoints, colour, pitch or the ending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class, as the stand-in's state is static.
public class GameTests
{
    static float X => Host.map.transform.position.x;
    static Rigidbody2D Body => Host.plr.GetComponent<Rigidbody2D>();
    static float Pitch => Host.plr.GetComponent<AudioSource>().pitch;

    static void Play(string words) {
        Host.Load("main");
        foreach (var w in words.Split(' ')) Host.Do(w);
    }

    /// <summary>
    /// Stops after 2000 frames, about 33 s, if the condition never holds, so the assertion after it
    /// fails instead of hanging.
    /// </summary>
    static void Until(Func<bool> done) {
        for (int i = 0; i < 2000 && !done(); i++) Host.Frame();
    }

    /// <summary>
    /// Reads the upward speed jump sets before any frame runs, then cancels it so the player stays
    /// on the ground for later probes.
    /// </summary>
    static float Jump() {
        Host.Do("jump");
        float v = Body.velocity.y;
        Body.velocity = Vector2.zero;
        return v;
    }

    static float Speed() {
        float x = X;
        Host.Do("move");
        Host.Frame();
        return x - X;
    }

    [Fact]
    public void StartButtonLoadsMain() {
        Host.Load("menu");
        Host.Do("start");
        Assert.Equal("main", Host.scene);
    }

    [Fact]
    public void MoveScrollsAndNomoveCoastsToAStop() {
        Play("move 30");
        Assert.Equal(-2.5f, X, 3);
        Host.Do("nomove");
        Host.Do("90");
        float stop = X;
        // Sixty more frames leaving X unchanged shows the coast had already ended.
        Host.Do("60");
        Assert.InRange(stop, -5.1f, -5f);
        Assert.Equal(stop, X);
    }

    [Fact]
    public void JumpLiftsOnlyFromTheGround() {
        // The first frame delivers the ground contact before the jump; ten frames later the player
        // is in the air and a second jump must leave velocity as it was.
        Play("1 jump 10");
        var v = Body.velocity;
        Host.Do("jump");
        Assert.True(Host.plr.transform.position.y > 1f);
        Assert.Equal(v, Body.velocity);
    }

    [Fact]
    public void EscapeGoesBackToMenu() {
        Play("esc 1");
        Assert.Equal("menu", Host.scene);
    }

    [Fact]
    public void CoinPulsesAndHidesOnceThePlayersPickupSoundEnds() {
        Play("150");
        var coin = Host.coins[0].gameObject;
        var sound = Camera.main.GetComponent<AudioSource>();
        Assert.Equal(0.15f, coin.transform.localScale.y, 2);
        coin.SendMessage("OnTriggerEnter2D", Host.ground.GetComponent<Collider2D>());
        Host.Do("150");
        Assert.Equal(0.3f, coin.transform.localScale.y, 2);
        Assert.True(!sound.isPlaying && coin.activeSelf);
        Host.Do("move");
        Host.Do("60");
        Assert.True(sound.isPlaying && coin.activeSelf);
        // The camera's sound lasts 0.5 s, 30 frames, after which the coin is gone.
        Host.Do("30");
        Assert.False(coin.activeSelf);
    }

    [Fact]
    public void CheckpointsSetTheStagesInOrder() {
        Play("move");
        // -1 stands for no checkpoint yet; each change of stage is appended until five have been
        // seen.
        var seen = new List<int> { -1 };
        Until(() => {
            if (seen[^1] != Host.st.currentstage) seen.Add(Host.st.currentstage);
            return seen.Count > 5;
        });
        Assert.Equal(new[] { -1, 0, 1, 2, 3, 4 }, seen);
    }

    [Fact]
    public void BackgroundBlendsTowardTheNextStagesColour() {
        Play("move");
        Until(() => X <= -16f);
        // Map x -16 is halfway between the checkpoints at 14 and 18, whose stage colours have
        // green 0.75 and 0.5; the range brackets 0.625.
        Assert.InRange(Host.st.background.GetComponent<SpriteRenderer>().color.g, 0.6f, 0.65f);
    }

    [Fact]
    public void PitchSpeedAndFromStageOneJumpFallNearTheEnd() {
        Play("move");
        Until(() => Host.st.currentstage == 0);
        Assert.Equal(8f, Jump(), 3);
        Until(() => Host.st.currentstage == 1);
        float pitch = Pitch, speed = Speed(), jump = Jump();
        Until(() => Host.st.currentstage == 3);
        Assert.True(jump < 8f && Pitch < pitch && Speed() < speed && Jump() < jump);
    }

    [Fact]
    public void EndingShowsAtTheLastCheckpointOnly() {
        Play("move");
        Until(() => Host.st.currentstage == 3);
        Assert.False(Host.st.endingT.activeSelf);
        Until(() => Host.st.currentstage == 4);
        Assert.True(Host.st.endingT.activeSelf);
    }
}
