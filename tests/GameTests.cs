// Plays the level that the example builds, with input as a player would give it. The engine's state
// is static, so the tests of this one class run one at a time.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new GameTests instance for each test, so each test starts with its own Game
    /// after Load(1) in the constructor.
    /// </summary>
    readonly Game game = new Game();

    public GameTests()
    {
        game.Load(1);
    }

    /// <summary>
    /// Each line goes to game.Play in the given order. The strings name keys, axis values such as
    /// Horizontal=-0.5, and button clicks, some with a *count suffix, as the tests below use them.
    /// </summary>
    void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            game.Play(line);
        }
    }

    /// <summary>
    /// The tolerance is ±0.01, so an expected value of 0.71 accepts anything from 0.70 to 0.72,
    /// which includes 0.707 for a 45-degree diagonal.
    /// </summary>
    static void Near(float expected, float actual)
    {
        Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
    }

    void Facing(float x, float y)
    {
        // The sprite's rotation is applied to Vector3.down to get the direction it faces, so
        // facing right must give (1, 0).
        Vector3 facing = game.player.sp.transform.rotation * Vector3.down;
        Near(x, facing.x);
        Near(y, facing.y);
    }

    int Ammo()
    {
        // The ammo count is read back from the on-screen text. int.Parse throws if that text is
        // not a whole number, and the test fails.
        return int.Parse(game.player.ammoText.text);
    }

    [Fact]
    public void KeysAndStickMoveThePlayerAndTurnTheSprite()
    {
        Play("D*10");
        Assert.True(game.player.transform.position.x > 1);
        Facing(1, 0);
        Play("Z Q*10");
        // Two keys held together face a diagonal whose unit components are about ±0.71.
        Facing(-0.71f, 0.71f);
        Play("Vertical=-1*10");
        Assert.True(game.player.transform.position.y > 1);
        Facing(0, 1);
        // Half-strength axis values still give a unit diagonal, so the facing depends on direction
        // only.
        Play("Horizontal=-0.5 Vertical=0.5*10");
        Facing(-0.71f, -0.71f);
    }

    [Fact]
    public void GPlaysWalking()
    {
        Play("");
        Assert.Null(game.player.sp.GetComponent<Animator>().state);
        Play("G");
        Assert.Equal("walking", game.player.sp.GetComponent<Animator>().state);
    }

    [Fact]
    public void PickingUpTheAmmoPileTheBowAndTheSword()
    {
        Play("S*12");
        Assert.InRange(Ammo(), 3, 9);
        int pile = Ammo();
        // An alpha of 0 means the bow icon is hidden until the bow is picked up.
        Assert.Equal(0, game.player.bowIcon.GetComponent<RawImage>().color.a);
        Play("Z*14", "Q*14");
        // The second pile adds between 3 and 9 arrows on top of the first one.
        Assert.InRange(Ammo(), pile + 3, pile + 9);
        Assert.Equal(1, game.player.bowIcon.GetComponent<RawImage>().color.a);
        Assert.Equal(0, game.player.swordIcon.GetComponent<RawImage>().color.a);
        Play("D*14", "Z*14");
        Assert.Equal(1, game.player.swordIcon.GetComponent<RawImage>().color.a);
    }

    [Fact]
    public void ShootingSpendsAnArrowThatFliesTenSeconds()
    {
        Play("L", "Q*14");
        Assert.Equal(0, CountArrows());
        int ammo = Ammo();
        Play("L");
        Assert.Equal(1, CountArrows());
        Assert.Equal(ammo - 1, Ammo());
        Assert.True(game.player.bow.activeSelf);
        // The empty step between shots separates the two L presses. The assertions show that the
        // second L does not fire, because the arrow count stays at 1.
        Play("", "L");
        Assert.False(game.player.bow.activeSelf);
        Assert.Equal(1, CountArrows());
        Play("*12", "L");
        Assert.Equal(2, CountArrows());
        Assert.Equal(ammo - 2, Ammo());
        // After the long wait, no object tagged Bullet remains.
        Play("*620");
        Assert.Equal(0, CountArrows());
    }

    int CountArrows()
    {
        // Arrows are counted as every object in Engine.objects whose tag is "Bullet".
        return Engine.objects.FindAll(gameObject => gameObject.tag == "Bullet").Count;
    }

    [Fact]
    public void TheSwordComesOutOnceFound()
    {
        Play("M");
        Assert.False(game.player.childSword.activeSelf);
        // The sword is only drawn after the player has walked to it. A first M with no sword
        // leaves childSword inactive.
        Play("", "Z*14", "M");
        Assert.True(game.player.childSword.activeSelf);
        Play("");
        Assert.False(game.player.childSword.activeSelf);
    }

    [Fact]
    public void ASecondSwingRightAfterTheFirstWaitsForTheCooldown()
    {
        Play("Z*14", "M", "", "M");
        Assert.False(game.player.childSword.activeSelf);
        // The second M after the wait draws the sword again, so the earlier one was held back by a
        // cooldown.
        Play("*11", "M");
        Assert.True(game.player.childSword.activeSelf);
    }

    [Fact]
    public void ADoorShowsTheInfoAndOpenMovesThePlayerToTheNextRoom()
    {
        Play("D*15");
        Assert.True(game.info.activeSelf);
        Play("Open");
        Assert.Equal(new Vector3(16, 0, -2), game.player.transform.position);
        Assert.Equal("Couloir_RC", game.player.Room.name);
        Assert.True(game.doors[0].aSource.isPlaying);
        Play("D*15");
        Assert.False(game.info.activeSelf);
    }

    [Fact]
    public void TheMonsterMovesOneRoomTowardThePlayerWhenItsTimerRunsOut()
    {
        Play("*200");
        Assert.Equal(new Vector3(20, 0, -2), game.monster.transform.position);
        Play("");
        Assert.Equal(new Vector3(0, 0, -2), game.monster.transform.position);
        Assert.Equal("Chambre_1er", game.monster.Room.name);
    }

    [Fact]
    public void TheMonsterStaysWhenNoWalkReachesThePlayer()
    {
        Play("");
        GameObject bedroom = GameObject.FindWithTag("Chambre_1er");
        // The bedroom is removed from the corridor room's myAL list. After that, the assertions
        // expect the monster to stay in Couloir_RC with its timer still at 200.
        GameObject.FindWithTag("Couloir_RC").GetComponent<Room>().myAL.Remove(bedroom);
        Play("*200");
        Assert.Equal("Couloir_RC", game.monster.Room.name);
        Assert.Equal(200, game.monster.timer);
    }

    [Fact]
    public void TwoDoorPassesMakeTheMonsterMoveBeforeItsTimerRunsOut()
    {
        // Opening the door twice in a row moves the monster to the bedroom at x = 0, well before
        // its 200-step timer runs out.
        Play("D*15", "Open", "", "Open", "");
        Assert.Equal(new Vector3(0, 0, -2), game.monster.transform.position);
    }

    [Fact]
    public void ArrowsAndSwordHitsKillTheMonster()
    {
        Play("Z*14", "S*14", "Q*14", "D*30", "Open");
        int ammo = Ammo();
        for (int i = 0; i < ammo; i++)
        {
            Play("L", "*12");
        }
        Play("*12");
        // Each arrow takes 0.04 off the health fill. For example, 5 arrows leave 1 - 0.2 = 0.8.
        Near(1 - 0.04f * ammo, game.monsterHp.fillAmount);
        Play("D*12");
        // The limit of 40 swings makes the loop end even if victory never appears.
        for (int i = 0; i < 40 && !game.victory.activeSelf; i++)
        {
            Play("M", "*12");
        }
        Assert.True(game.victory.activeSelf);
        Assert.True(game.monsterHp.fillAmount <= 0);
        // On death, the monster's GameObject is removed from Engine.objects.
        Assert.DoesNotContain(game.monster.gameObject, Engine.objects);
    }

    [Fact]
    public void TheAuraGrowsWhileTogetherAndDrainsThePlayerToGameOver()
    {
        Play("*202");
        Assert.True(game.monster.together);
        Play("*59");
        Near(3.1f, game.monster.aura.transform.localScale.x);
        // About 60 steps after the player and monster are together, player health has fallen to
        // half.
        Near(0.5f, game.hp.fillAmount);
        Assert.False(game.gameOver.activeSelf);
        Play("*61");
        Assert.True(game.gameOver.activeSelf);
    }

    [Fact]
    public void AnArrowLeavingTheAuraDoesNotStopTheDrain()
    {
        Play("Q*14", "D*14", "*175");
        float hp = game.hp.fillAmount;
        Play("L", "*30");
        // The expected drain is 0.5 per 60 steps over the 31 steps of "L" plus "*30", about 0.258,
        // so the health keeps draining after the arrow is fired.
        Near(hp - 0.5f * 31 / 60, game.hp.fillAmount);
    }

    [Fact]
    public void TheMonsterSoundPlaysWhileTogether()
    {
        Play("");
        Assert.False(game.sound.aSource.enabled);
        Play("D*15", "Open", "");
        Assert.True(game.sound.aSource.enabled);
    }

    [Fact]
    public void TheCameraFollowsThePlayer()
    {
        Play("D*30");
        float x = game.camera.transform.position.x;
        // Partway along, the camera trails at least one unit behind the player, and it catches up
        // after the wait.
        Assert.InRange(x, 0.5f, game.player.transform.position.x - 1);
        Play("*120");
        Near(game.player.transform.position.x, game.camera.transform.position.x);
        Assert.Equal(-10, game.camera.transform.position.z);
    }

    [Fact]
    public void StartPausesAndResumesAndSoDoesThePauseButton()
    {
        Play("Start");
        Assert.True(game.pause.menu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Play("D*10");
        // With Time.timeScale at 0, held keys do not move the player from x = 0.
        Assert.Equal(0, game.player.transform.position.x);
        Play("Start");
        Assert.False(game.pause.menu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Play("", "Start", "click LoadScene.Pause");
        Assert.False(game.pause.menu.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MenuButtonsLoadTheScenesAndExitQuits()
    {
        Play("Start", "click LoadScene.Credit");
        // The Credit button loads scene 2, and the assertion checks that it also sets
        // Time.timeScale back to 1 after the pause.
        Assert.Equal(2, game.scene);
        Assert.Equal(1, Time.timeScale);
        Play("click RetourScript.Retour");
        Assert.Equal(0, game.scene);
        Play("click RetourScript.LoadScene_");
        Assert.Equal(1, game.scene);
        Play("", "Start", "click LoadScene.LoadScene_");
        Assert.Equal(1, game.scene);
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(game.player);
        Play("click LoadScene.Exit");
        // Exit is checked through Application.quitCalled, not by actually ending the process.
        Assert.True(Application.quitCalled);
    }
}
