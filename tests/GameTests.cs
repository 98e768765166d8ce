/*
 * Drives the game end to end through Host.Run, one text command at a time: tap a name, drag a
 * piece to x y, or wait some seconds. Each test checks the text that comes back, along with the
 * scene, the objects and the static fields left behind. Every test first calls Host.Begin,
 * directly or through Built. Built walks the menu and the puzzle up to the laid-out Fight scene,
 * and Fight adds one training shot and the start of the fight. WinFight and BackAtTheMainMenuAfter
 * serve the tests of how a fight ends.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the engine and the scripts keep static state, so the tests run one at a time.
public class GameTests
{
    /// <summary>
    /// Each drag drops a piece on the spot that fills its part, in the order the puzzle test shows
    /// the pieces unlocking. The final wait 1 lets btnNext appear, as it does at the end of that
    /// test.
    /// </summary>
    static readonly string[] build = { "drag piece_Than 0 0", "drag piece_Chan 0 -2", "drag piece_Dau -2 1.5",
        "drag piece_Duoi 2 1", "drag piece_Sung -2 -1", "wait 1" };

    /// <summary>
    /// Sends every line to Host.Run in order but returns only the text of the last one, so an
    /// assert on a several-line Run sees only the final screen. With no lines, Last throws.
    /// </summary>
    static string Run(params string[] lines) => lines.Select(Host.Run).ToList().Last();
    /// <summary>
    /// Looked up by tag on every read instead of being cached, so these follow scene loads and
    /// newly spawned enemies.
    /// </summary>
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    static GameObject Enemy => GameObject.FindGameObjectWithTag("Enemy");

    /// <summary>Picks the species, builds its robot and taps btnNext: the Fight scene is laid out, not yet started.</summary>
    static void Built(string species)
    {
        Host.Begin();
        // Seeded right after Begin so that any random pick made later repeats from run to run.
        Random.InitState(1);
        Run(new[] { "tap " + species, "wait 0.2" }.Concat(build).Append("tap btnNext").ToArray());
    }

    /// <summary>Trains once, taps btnFight and waits that long: by 15 s both fighters stand in place.</summary>
    static void Fight(string species, float seconds)
    {
        Built(species);
        // Callers pass 15 when both fighters only need to stand in place, and 22 when turns must
        // already be running. The approach test shows the turn buttons after 10 + 5 + 4.5 + 2 =
        // 21.5 s.
        Run("tap btnMG", "wait 1.1", "tap btnFight", "wait " + seconds);
    }

    [Fact]
    public void Menu_tapping_a_dinosaur_loads_the_puzzle_with_that_species_as_the_player()
    {
        Host.Begin();
        // The short wait lets the scene change land before loadedLevelName is read.
        Run("tap Tric", "wait 0.1");
        Assert.Equal("Puzzle", Application.loadedLevelName);
        Assert.Equal("Tric(Clone)", Player.name);
    }

    [Fact]
    public void Links_like_and_more_open_their_addresses_and_rate_only_on_a_phone()
    {
        Host.Begin();
        Assert.Contains("opened: https://www.facebook.com/examplegames/", Run("tap like"));
        Assert.Contains("opened: http://redirect.example/com.example.DinosaurRobotWars&device=UNITY_ANDROID", Run("tap more"));
        // Application.platform is still at its default here, so btnRate opens nothing. The field
        // is static, and this test leaves it set to Android.
        Assert.DoesNotContain("opened", Run("tap btnRate"));
        Application.platform = RuntimePlatform.Android;
        Assert.Contains("opened: https://play.google.com/store/apps/details?id=com.example.TrexDinosaurWar", Run("tap btnRate"));
    }

    [Fact]
    public void The_ad_panel_closes()
    {
        Host.Begin();
        Run("tap close");
        Assert.Null(GameObject.Find("www"));
    }

    [Fact]
    public void Puzzle_pieces_fill_their_parts_step_by_step_and_btnNext_loads_the_fight()
    {
        Host.Begin();
        // Chan is dropped on Dau's spot before Than is placed, so no part fills.
        Run("tap T_rex", "wait 0.2", "drag piece_Chan -2 1.5");
        var md = ModuleManager.md;
        var parts = Player.GetComponent<PuzzleManager>().lstPuzzle_Display;
        float Alpha(string part) => parts.First(p => p.name == part).GetComponent<SpriteRenderer>().color.a;
        Assert.True(GameObject.Find("piece_Chan"));
        // An alpha below 1 marks a part that is not filled yet.
        Assert.True(Alpha("Chan") < 1 && Alpha("Dau") < 1);

        Run("drag piece_Than 0 0");
        Assert.Equal(1, Alpha("Than"));
        Assert.True(GameObject.Find("piece_Than"));
        // Each step's counter falls by one per piece placed: Than and Chan take Step_1 from 2 to
        // 0, Dau and Duoi take Step_2 to 0, and Sung takes Step_3 to 0. Dau only shows up once
        // Step_1 reaches 0.
        Assert.Equal((1, 2, 1), (md.Step_1, md.Step_2, md.Step_3));
        Assert.Null(GameObject.Find("piece_Dau"));

        Run("drag piece_Chan 0 -2");
        Assert.Equal((0, 2, 1), (md.Step_1, md.Step_2, md.Step_3));
        Assert.True(GameObject.Find("piece_Dau"));

        Run("drag piece_Dau -2 1.5", "drag piece_Duoi 2 1");
        Assert.Equal((0, 0, 1), (md.Step_1, md.Step_2, md.Step_3));
        // Without Sung, btnNext must not be offered yet, and by now the placed Than piece has been
        // removed.
        Assert.DoesNotContain("btnNext", Run("wait 1"));
        Assert.Null(GameObject.Find("piece_Than"));

        Run("drag piece_Sung -2 -1");
        Assert.Equal(0, md.Step_3);
        Assert.True(parts.All(p => Alpha(p.name) == 1));
        // Every part is at full alpha, yet btnNext only appears after the following wait.
        Assert.Contains("tap: btnNext", Run("wait 1"));
        Run("tap btnNext");
        Assert.Equal("Fight", Application.loadedLevelName);
        Assert.True(Player);
    }

    [Fact]
    public void Training_an_attack_hits_the_target_and_is_removed_then_the_buttons_and_btnFight_come_back()
    {
        Built("T_rex");
        // The second line of the text lists what can be tapped, and it is empty while the shot is
        // in flight.
        Assert.Equal("tap: ", Run("tap btnFire", "wait 1.5").Split('\n')[1]);
        var shot = GameObject.Find("Fire(Clone)");
        Assert.True(shot.transform.position.x < -6);
        Assert.Contains("tap: btnFire, btnMG, btnShield, btnRocket, btnFight", Run("wait 1.6"));
        // The reference kept from earlier must now test false, which shows the shot was destroyed
        // after its hit.
        Assert.False(shot);
    }

    [Fact]
    public void Approach_walks_to_target_1_spawns_an_opponent_and_its_arrival_starts_the_fight()
    {
        Fight("Tric", 10);
        // Precision 3 allows for float error in the walk's end point of x = -9.
        Assert.Equal(-9, Player.transform.position.x, 3);
        var em = EnemyManager.EM;
        Assert.Single(em.lstEnemy);
        // The opponent is neither the player's species nor the one still waiting in lstEnemy.
        Assert.DoesNotContain(Enemy.name.Replace("(Clone)", ""), new[] { "Tric", em.lstEnemy[0].name });
        Assert.Contains("shown: Fight", Run("wait 5"));
        Assert.Contains("shown: YourTurn", Run("wait 4.5"));
        var screen = Run("wait 2");
        Assert.Contains("tap: btnFire, btnMG, btnShield, btnRocket", screen);
        Assert.Contains("countdown", screen);
    }

    [Fact]
    public void A_turn_passes_to_the_enemy_whose_AI_attacks_and_hands_back_and_a_countdown_that_runs_out_passes_it_too()
    {
        Fight("T_rex", 22);
        Assert.Contains("shown: EnemyTurn", Run("tap btnRocket", "wait 3.5"));
        var attacked = Run("wait 2");
        Assert.Equal(-2, GameController.i_Turn);
        // Passes if any one of the four attack texts appears in the output.
        Assert.Contains(new[] { "ban chuong X", "machine gun", "ten lua X", "bat khien" }, attacked.Contains);
        Assert.Contains("shown: YourTurn", Run("wait 3"));
        // Eight seconds without a tap let the player's countdown run out, which hands the turn
        // back to the enemy.
        Assert.Contains("shown: EnemyTurn", Run("wait 8"));
    }

    static List<string> WinFight()
    {
        var seen = new List<string>();
        // Fires a rocket, then waits 13 one-second steps, for at most 12 rounds (168 commands),
        // and stops once any text offers btnNext. Every text is kept so that callers can search
        // for KO and Win.
        for (int i = 0; i < 12 && !seen.Any(s => s.Contains("tap: btnNext")); i++)
        {
            seen.Add(Run("tap btnRocket"));
            for (int j = 0; j < 13; j++) seen.Add(Run("wait 1"));
        }
        return seen;
    }

    /// <summary>The tap loads the main menu without the player, and one sound object goes on into it.</summary>
    static void BackAtTheMainMenuAfter(string tap)
    {
        Run(tap);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Null(Player);
        // The wait lets the main menu's objects appear before the count, so a second SoundManager
        // would be caught.
        Run("wait 0.1");
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
    }

    [Fact]
    public void Ends_an_enemy_at_0_gives_KO_and_Win_and_btnNext_brings_the_next_opponent_then_the_main_menu()
    {
        Fight("T_rex", 22);
        var seen = WinFight();
        Assert.Contains(seen, s => s.Contains("shown: KO"));
        Assert.Contains(seen, s => s.Contains("shown: Win"));
        var first = Enemy.name;
        // HP is lowered to 50 so that the later value of 100 shows the next fight restoring full
        // health.
        Player.GetComponent<HP>().hp = 50;
        Run("tap btnNext", "wait 22");
        Assert.NotEqual(first, Enemy.name);
        // The pool is now used up: one opponent has been beaten and the other is fighting.
        Assert.Empty(EnemyManager.EM.lstEnemy);
        Assert.Equal(100, Player.GetComponent<HP>().hp);

        Assert.Contains(WinFight(), s => s.Contains("shown: Win"));
        BackAtTheMainMenuAfter("tap btnNext");
    }

    [Fact]
    public void Ends_the_player_at_0_loses_and_btnMainMenu_goes_back_to_the_main_menu()
    {
        Fight("Pter", 22);
        var screen = "";
        for (int i = 0; i < 300 && !screen.Contains("btnMainMenu"); i++) screen = Run("wait 1");
        Assert.Contains("shown: Lose", screen);
        BackAtTheMainMenuAfter("tap btnMainMenu");
    }

    [Fact]
    public void HP_takes_25_from_a_rocket_and_8_from_the_machine_gun_10_and_3_behind_a_shield_and_nothing_from_its_own_side()
    {
        Fight("T_rex", 15);
        var hp = Enemy.GetComponent<HP>();
        var wp = Player.GetComponent<Weapons>();
        var ew = Enemy.GetComponent<Weapons>();
        void Volley()
        {
            wp.Active_Weapons("Rocket", wp.posRocket, null);
            wp.Active_Weapons("MG", Player.transform, null);
            Run("wait 1");
        }
        string Burst()
        {
            wp.Active_Weapons("MG", Player.transform, null);
            Run("wait 0.04");
            wp.Active_Weapons("MG", Player.transform, null);
            return Run("wait 1");
        }
        wp.posRocket.position += new Vector3(0, 10, 0);
        Volley();
        // The player's own rocket and machine gun leave its HP at 100.
        Assert.Equal(100, Player.GetComponent<HP>().hp);
        // One volley of rocket 25 plus machine gun 8 takes the enemy from 100 to 67.
        Assert.Equal(67, hp.hp);
        ew.Active_Weapons("Shield", ew.posShield, ew.posShield.gameObject);
        Volley();
        // Behind the shield the same volley costs 10 + 3, taking 67 to 54.
        Assert.Equal(54, hp.hp);

        var x = Enemy.transform.position.x;
        Burst();
        // The machine-gun hits must not move the enemy.
        Assert.Equal(x, Enemy.transform.position.x);
        hp.hp = 3;
        // At 3 HP the first of the two rounds kills, and splitting on commas and newlines must
        // find Dead exactly once, so the second hit reports no second death.
        Assert.Single(Burst().Split(new[] { ", ", "\n" }, System.StringSplitOptions.None), s => s == "Dead");
    }

    [Fact]
    public void EnemyManager_pool_leaves_out_the_players_species_and_repeats()
    {
        Built("Pter");
        var em = GameObject.Find("GameController").GetComponent<EnemyManager>();
        // Doubling the queue lists every species twice, yet the expected pool holds each
        // non-player species once.
        em.arrEnemy_Queue = em.arrEnemy_Queue.Concat(em.arrEnemy_Queue).ToArray();
        Run("wait 0.1");
        Assert.Equal(new[] { "T_rex", "Tric" }, em.lstEnemy.Select(e => e.name));
    }

    [Fact]
    public void IconsManager_shows_both_fighters_icons_matched_without_Clone()
    {
        Fight("Tric", 15);
        var shown = IconsManager.IM.lstIcons.Where(i => i.activeSelf).ToDictionary(i => i.name, i => i.transform.localPosition.x);
        Assert.Equal(2, shown.Count);
        // The player's icon sits at x = -137 and the enemy's mirrors it at 137. Icon names lack
        // the (Clone) suffix that spawned objects carry.
        Assert.Equal(-137, shown["Tric"]);
        Assert.Equal(137, shown[Enemy.name.Replace("(Clone)", "")]);
    }
}
