/*
 * xUnit makes a new GameTests for each test, so the constructor reloads the scene every time. It
 * also resets timeScale and the best score, which are statics that a scene load leaves alone. Each
 * test steps frames with Level.Play, or moves objects directly, and then checks positions, counts,
 * texts and flags. A frame lasts 0.02 s, so at the player's speed of 5, every 10 frames cover one
 * unit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Time.timeScale = 1f;
        PlayerPrefs.SetFloat("bestScore", 0);
        Level.Load();
    }

    static Vector3 At(GameObject item) => item.transform.position;
    static int Count(string name) => Engine.objects.Count(o => o.name == name);
    static float Speed => Level.player.GetComponent<PlayerMovment>().moveSpeed;

    [Fact]
    public void ArrowKeysWalkThePlayerAndSetTheAnimator()
    {
        Level.Play(10, KeyCode.RightArrow);
        Assert.Equal(1f, At(Level.player).x, 3);
        Assert.True(Level.player.GetComponent<Animator>().GetBool("isHorizontal"));
    }

    [Fact]
    public void TouchingAKeyRemovesItAndCountsIt()
    {
        // The first key, at x = 2, is touched once x passes 1.2, around frame 13. After 15 frames
        // x is 1.5, still 1.5 away from the key at 3.
        Level.Play(15, KeyCode.RightArrow);
        Assert.Equal(1, PlayerPrefs.GetInt("itemSayisi"));
        Assert.Equal(8, Count("Key"));
    }

    [Fact]
    public void NineKeysWinAndStopTime()
    {
        // After 85 frames x is 8.5 and has reached the eight keys up to x = 9. Ten more frames
        // bring x to 9.5, which touches the ninth key at 10.
        Level.Play(85, KeyCode.RightArrow);
        Assert.False(Level.panel.activeSelf);
        Level.Play(10, KeyCode.RightArrow);
        Assert.True(Level.panel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TryLoadsANewSceneWithTimeRunningAndNoCounts()
    {
        Level.Play(95, KeyCode.RightArrow);
        PlayerPrefs.SetInt("monsterSayisi", 2);
        Level.manager.Try();
        Level.Play(1);
        Assert.False(Level.panel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("itemSayisi") + PlayerPrefs.GetInt("monsterSayisi"));
    }

    [Fact]
    public void PickingUpAnEnergyDrinkCountsAndShowsIt()
    {
        // Fifteen frames up bring y to 1.5, which touches the drink at y = 2 but not the one at 3.
        Level.Play(15, KeyCode.UpArrow);
        Assert.Equal(1, Count("Monster"));
        Assert.Equal("1", Level.energyText.text);
    }

    [Fact]
    public void KeyOneSpendsADrinkForFiveSecondsOfSpeed()
    {
        Level.Play(1, KeyCode.Alpha1);
        Assert.Equal(5f, Speed);
        Level.Play(15, KeyCode.UpArrow);
        Level.player.GetComponent<Inventory>().playerInventory.inventorySlots[2].AddItemToSlot(new SCTool());
        Level.Play(1, KeyCode.Alpha1);
        Assert.Equal(7f, Speed);
        Assert.Equal(0, PlayerPrefs.GetInt("monsterSayisi"));
        Assert.Equal("empty 0", Level.Slots()[2]);
        // These 240 frames plus the press frame come to 4.82 s, still inside the five seconds; the
        // 20 frames after them pass that limit.
        Level.Play(240);
        Assert.Equal(7f, Speed);
        Level.Play(20);
        Assert.Equal(5f, Speed);
    }

    [Fact]
    public void ItemsGoIntoTheInventoryAlsoAfterADrinkEmptiedTheLastSlot()
    {
        // Thirty-five frames down reach y = -3.5, touching the apples at -2 and -3 and the wood at
        // -4, but not the axe at -5.
        Level.Play(35, KeyCode.DownArrow);
        Assert.Equal(new[] { "Apple 2", "Wood 1", "empty 0" }, Level.Slots());
        Level.Play(60, KeyCode.UpArrow);
        Level.Play(1, KeyCode.Alpha1);
        // Only the boosted speed of 7 carries the player from y = 2.5 past the axe: 60 frames
        // cover 8.4 units, against 6 at speed 5.
        Level.Play(60, KeyCode.DownArrow);
        Assert.Equal("Axe 1", Level.Slots()[2]);
    }

    [Fact]
    public void AddItemStacksUpToFourAndFailsWithNoRoom()
    {
        SCInventory inventory = new SCInventory();
        inventory.inventorySlots.AddRange(new[] { new Slot(), new Slot(), new Slot(), new Slot() });
        SCFood apple = new SCFood { canStackable = true };
        SCTool axe = new SCTool();
        Assert.True(inventory.AddItem(axe) && inventory.AddItem(axe));
        // Five apples fill one slot to 4 and spill one into the last free slot, after the two axes
        // have taken a slot each.
        Assert.True(Enumerable.Range(0, 5).All(i => inventory.AddItem(apple)));
        Assert.Equal(new[] { 1, 1, 4, 1 }, inventory.inventorySlots.Select(s => s.itemCount));
        Assert.False(inventory.AddItem(axe));
    }

    [Fact]
    public void TouchingAnEnemyEndsTheGame()
    {
        Level.walker.transform.position = At(Level.player);
        Level.Play(1);
        Assert.True(Level.panel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TimerShowsTheTimePlayedAndKeepsTheBest()
    {
        Level.Play(50);
        Assert.Equal(1f, float.Parse(Level.timeText.text), 2);
        Level.Load();
        Level.Play(10);
        Assert.Equal(0.2f, float.Parse(Level.timeText.text), 2);
        Assert.Equal(1f, PlayerPrefs.GetFloat("bestScore"), 2);
    }

    [Fact]
    public void RandomWalkerDriftsAndTurnsEverySecond()
    {
        RandomWalk walk = Level.walker.GetComponent<RandomWalk>();
        walk.direction = new Vector3(5, 5);
        Level.Play(1);
        Assert.Equal(-12f + 0.002f, At(Level.walker).x, 4);
        Level.Play(50);
        Assert.InRange(walk.direction.x, -1, 1);
        Assert.InRange(walk.direction.y, -1, 1);
    }

    [Fact]
    public void WatcherComesOnlyWhenItSeesThePlayer()
    {
        GorusAlani watcher = Level.watcher.GetComponent<GorusAlani>();
        // (-8, -7) lies below the watcher at (-8, -4), (-5.5, 4) is about 8.4 away, and (-8, 0) is
        // straight past the wall at (-8, -2).
        foreach (Vector3 hidden in new[] { new Vector3(-8, -7), new Vector3(-5.5f, 4), new Vector3(-8, 0) })
        {
            Level.player.transform.position = hidden;
            Level.Play(11);
            Assert.False(watcher.CanSeePlayer);
        }
        // The line from (-8, -4) to (-6.5, 0) passes about 0.70 from the wall's centre, outside
        // its 0.5 radius, so the raycast finds no obstruction.
        Level.player.transform.position = new Vector3(-6.5f, 0);
        Level.Play(15);
        Assert.True(watcher.CanSeePlayer);
        Assert.True(At(Level.watcher).y > -4f);
    }

    [Fact]
    public void HunterPatrolsChasesInsideItsTriggerAndGoesBack()
    {
        Animator animator = Level.hunter.GetComponent<Animator>();
        // The player's centre is 3 from the hunter's, which is inside the 3 + 0.5 overlap
        // distance.
        Level.player.transform.position = new Vector3(8, 11);
        Level.Play(10);
        Assert.True(animator.GetBool("isRange"));
        Assert.True(At(Level.hunter).y > 8.2f);
        Level.player.transform.position = new Vector3(8, -30);
        Level.Play(100);
        Assert.False(animator.GetBool("isRange"));
        Assert.True(At(Level.hunter).y > 5.9f);
    }
}
