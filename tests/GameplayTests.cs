/*
 * Plays the first stage end to end through Play: each test boots a fresh game, feeds it input
 * scripts and asserts on the screen description, the log and game statics. Until is the core loop.
 * It runs one frame at a time and re-aims the stick each frame at whatever point the steer
 * function returns, so tests follow ghosts wherever they actually are. Chain and BeamOverNextGhost
 * build on Until to grab a ghost and sweep the beam over others. Ghosts, Nearest and Distance
 * locate active enemies relative to the robot. Time.frameCount is the shared clock: script frames
 * are absolute, so most scripts are built as the current frame plus an offset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The stage, played in "Gameplay" (the first stage unless a save names another). Where
    /// a test needs the robot somewhere, the stick is steered as a player would, from where things
    /// are on screen, so the tests don't hang on where the ghosts happen to come.
    /// </summary>
    public class GameplayTests
    {
        /// <summary>
        /// Each call boots a new game with a new save folder; a null save leaves that folder
        /// without a save file.
        /// </summary>
        private static Play Stage(string save = null)
        {
            return Play.Start("Gameplay", Play.FolderWithSave(save));
        }

        /// <summary>
        /// Plays the input frame by frame until the condition holds, with the stick towards the
        /// point steer gives (none: at rest); false if the last frame comes first.
        /// </summary>
        private static bool Until(int lastFrame, Func<bool> condition, string input = "", Func<Vector3?> steer = null)
        {
            // Parsed once and passed to every one-frame Game.Run call, so one script spans the
            // whole wait.
            InputScript script = InputScript.Parse(input);
            bool met = false;
            // The condition is only checked after a frame has run. If the clock is already at
            // lastFrame, nothing runs and the result is false even if the condition holds.
            while (!met && Time.frameCount < lastFrame)
            {
                Vector3? target = steer == null ? null : steer();
                Vector3 stick = Vector3.zero;
                // Within 0.2 units of the target (x and y only, since Vector2.Distance drops z)
                // the stick stays at zero. A null from steer also gives zero.
                if (target.HasValue && Vector2.Distance(target.Value, Player.instance.transform.position) > 0.2f)
                {
                    // Normalised to full deflection. For example, a target 3 right and 4 up gives
                    // a stick of (0.6, 0.8).
                    stick = (target.Value - Player.instance.transform.position).normalized;
                }
                Rewired.ReInput.SetAxis("MoveH", stick.x);
                Rewired.ReInput.SetAxis("MoveV", stick.y);
                Game.Run(1, script);
                met = condition();
            }
            // Cleared after the loop so that later Play.Run calls do not start with the stick
            // still pushed.
            Rewired.ReInput.SetAxis("MoveH", 0f);
            Rewired.ReInput.SetAxis("MoveV", 0f);
            return met;
        }

        /// <summary>
        /// Builds one "FRAME command" line per step, both ends included. For example, Every(200,
        /// 2000, 40, "press Grapple") gives frames 200, 240, …, 2000, which is 46 lines.
        /// </summary>
        private static string Every(int from, int to, int step, string command)
        {
            StringBuilder sb = new StringBuilder();
            for (int frame = from; frame <= to; frame += step)
            {
                sb.Append(frame).Append(' ').Append(command).Append('\n');
            }
            return sb.ToString();
        }

        private static List<Enemy> Ghosts()
        {
            // Only objects active in the hierarchy count, so disabled enemies are left out of
            // every count and search built on this.
            return Engine.AllGameObjects().FindAll(go => go.activeInHierarchy && go.GetComponent<Enemy>() != null).ConvertAll(go => go.GetComponent<Enemy>());
        }

        /// <summary>
        /// Returns null when no ghost matches. On equal distances the first one found is kept,
        /// because the comparison is strict.
        /// </summary>
        private static Enemy Nearest(Predicate<Enemy> which)
        {
            Enemy nearest = null;
            foreach (Enemy e in Ghosts().FindAll(which))
            {
                if (nearest == null || Distance(e) < Distance(nearest))
                {
                    nearest = e;
                }
            }
            return nearest;
        }

        private static float Distance(Enemy e)
        {
            // Measured in the x-y plane only; z is ignored.
            return Vector2.Distance(e.t.position, Player.instance.transform.position);
        }

        /// <summary>
        /// Just beyond the nearest free ghost, seen from the chain's first ghost: the beam then
        /// crosses it.
        /// </summary>
        private static Vector3? BeamOverNextGhost()
        {
            // Null (stick at rest in Until) when no ghost is free or nothing is held yet, since
            // the direction is measured from the chain's first ghost.
            Enemy next = Nearest(e => !e.IsGrappled());
            if (next == null || Player.instance.cGrapple.GetChainLength() == 0)
            {
                return null;
            }
            Vector3 held = Player.instance.cGrapple.GetFirstGrappledEnemy().t.position;
            Vector3 along = (next.t.position - held).normalized;
            // along turned a quarter turn counter-clockwise: the sideways direction used for going
            // round the ghost.
            Vector3 side = new Vector3(-along.y, along.x, 0f);
            Vector3 player = Player.instance.transform.position;
            // Round the ghost by its side rather than through it.
            if (Vector3.Dot(player - next.t.position, along) < 1f)
            {
                // Goes 2 units out on whichever side the robot is already on, plus 1 unit along.
                // For example, with along (1,0) and the robot below the ghost, side is (0,1), the
                // dot is negative, and the target is the ghost's position plus (1,-2).
                return next.t.position + side * (Vector3.Dot(player - next.t.position, side) < 0f ? -2f : 2f) + along;
            }
            // Once the robot is at least 1 unit past the ghost along the held-to-next line, it
            // aims 2 units further on along that line.
            return next.t.position + along * 2f;
        }

        /// <summary>
        /// Waits for a ghost in reach, grabs it, then steers the beam across others until the
        /// chain is that long.
        /// </summary>
        private static bool Chain(int length, int lastFrame)
        {
            // A failed wait here fails the test outright, instead of returning false like the
            // chain step below.
            Assert.True(Until(lastFrame, () => Ghosts().Count > 0 && Distance(Nearest(e => true)) < 5f));
            // Grapple is pressed on the next frame, the first one Until runs. Steering then drags
            // the beam; the result is false if the chain is still short at lastFrame.
            return Until(lastFrame, () => Player.instance.cGrapple.GetChainLength() >= length, (Time.frameCount + 1) + " press Grapple", BeamOverNextGhost);
        }

        private static Vector3? Where(string name)
        {
            GameObject go = Play.Find(name);
            // Null when no active object has that name, so callers can chain several names with
            // ??.
            return go == null ? null : go.transform.position;
        }

        /// <summary>
        /// The heart icons' sprites in order, e.g. "Full Full Empty".
        /// </summary>
        private static string Hearts()
        {
            // Each child of the Health row gives its sprite name minus "Heart_". The names are
            // joined with spaces and the trailing space is trimmed.
            Transform row = Play.Find("Health").transform;
            string hearts = "";
            for (int i = 0; i < row.childCount; i++)
            {
                hearts += row.GetChild(i).GetComponent<Image>().sprite.name.Replace("Heart_", "") + " ";
            }
            return hearts.Trim();
        }

        private static float Energy()
        {
            return Player.instance.cEnergy.GetEnergy();
        }

        private static int Score()
        {
            return ScoreManager.GetScore();
        }

        [Fact]
        public void GetReadyNamesStageAndModsThenEachClearedWaveOffersPowerupsAndTheNextWaveStarts()
        {
            Play play = Stage();
            // 60 frames in, the Get Ready panel is still up.
            play.Run("", 60);
            Assert.Contains("GetReadyPanel/StageName: Spooky Garden", play.Screen());
            Assert.Contains("GetReadyPanel/CoreMod: Standard Core", play.Screen());

            // Single pops from the middle: the fourth kill clears wave 1, with no full-wave bonus.
            Assert.True(Until(2000, () => play.Screen().Contains("Title: WAVE 1 CLEARED!"), Every(200, 2000, 40, "press Grapple")));
            // After the clear, 220 frames let the powerup set appear.
            play.Run("", Time.frameCount + 220);
            // Split gives one more piece than there are occurrences, so three "Powerup_" entries
            // give 4 pieces and 3.
            Assert.Equal(3, play.Screen().Split("Powerup_").Length - 1);
            Assert.True(Until(Time.frameCount + 200, () => play.Screen().Contains("Title: WAVE 2")));
            Assert.Contains("KillsToNextWave: 5", play.Screen());
            // The bonus text must appear in neither the log nor the screen.
            Assert.DoesNotContain("Full wave bonus", play.Log() + play.Screen());
        }

        [Fact]
        public void DashingSpendsEnergyUntilItRunsOutTheRobotStaysInsideTheLevelAndEnergyRegrowsUnderTheFadedHud()
        {
            Play play = Stage();
            // From frame 101 the stick is pushed fully right and Boost is held, so by frame 130
            // the dash has started and used some energy.
            play.Run("101 axis MoveH 1\n101 hold Boost", 130);
            Assert.True(Player.instance.cMove.IsDashing());
            Assert.True(Player.instance.transform.position.x > 5f && Energy() < 100f);

            // Boost still held: the dash stops with the energy gone, at the level's right edge.
            play.Run("", 270);
            Assert.False(Player.instance.cMove.IsDashing());
            // Checked to two decimal places: the dash ends exactly at the right edge, not past it.
            Assert.Equal(9.6f, Player.instance.transform.position.x, 2);
            Assert.True(Energy() < 1f);

            // Boost released and the stick pushed up by frame 400, giving time to regain some
            // energy but not all.
            play.Run("271 release Boost\n271 axis MoveH 0\n271 axis MoveV 1", 400);
            Assert.InRange(Energy(), 1f, 99f);
            // A score text alpha below 0.5 is what marks the HUD as faded.
            Assert.True(Play.Find("TopRight").transform.Find("Score").GetComponent<Text>().color.a < 0.5f);
            play.Run("", 580);
            // Exactly 100 by frame 580: energy regrows to its cap and stops there.
            Assert.Equal(100f, Energy());
        }

        [Fact]
        public void AChainOfThreePopsForTenEachTimesThreeAfterPayingEnergyAndCountsThreeKills()
        {
            Play play = Stage();
            // Nothing in range yet: no chain.
            play.Run("125 press Grapple", 130);
            Assert.Equal(0, Player.instance.cGrapple.GetChainLength());

            // The chain must reach three by frame 900; the multiplier shown equals the chain
            // length.
            Assert.True(Chain(3, 900));
            Assert.Contains("MultiplierValue: x3", play.Screen());
            // From the right of the chain's first ghost the robot faces left, towards it.
            Vector3 held = Player.instance.cGrapple.GetFirstGrappledEnemy().t.position;
            // Steers to 2 units right of the held ghost until the robot is more than 1 unit right
            // of it. The chain must survive the move (length still 3).
            Assert.True(Until(Time.frameCount + 120, () => Player.instance.transform.position.x > held.x + 1f, "", () => held + Vector3.right * 2f));
            Assert.True(Player.instance.spriteRenderer.flipX);
            Assert.Equal(3, Player.instance.cGrapple.GetChainLength());

            // At least two free ghosts are needed, to serve as the two wanderers placed below.
            Assert.True(Until(Time.frameCount + 600, () => Ghosts().FindAll(e => !e.IsGrappled()).Count >= 2));
            float before = Energy();
            // A single Grapple press with a chain held pops it, and costs energy on that frame.
            play.Run((Time.frameCount + 1) + " press Grapple", Time.frameCount + 2);
            Assert.True(Energy() < before);
            // Two ghosts that wander onto the beam while the chain pops are not taken in (the pop
            // would then count a ghost twice and miss one).
            List<Enemy> wanderers = Ghosts().FindAll(e => !e.IsGrappled());
            Vector3 me = Player.instance.transform.position;
            // Placed at half and three-quarters of the way from the robot to the held ghost, on
            // the beam's straight line.
            wanderers[0].t.position = me + (held - me) * 0.5f;
            wanderers[1].t.position = me + (held - me) * 0.75f;
            play.Run("", Time.frameCount + 60);
            // 3 ghosts × 10 points × multiplier 3 = 90. Any wanderer counted would change this.
            Assert.Equal(90, Score());
            Assert.Contains("ChainLength: 3 chain", play.Screen());
            // Wave 1 clears at the fourth kill (see the first test), so three kills leave 1.
            Assert.Contains("KillsToNextWave: 1", play.Screen());
            Assert.DoesNotContain("Full wave bonus", play.Screen());
            Assert.Contains("Show Destroy", play.Log());
        }

        [Fact]
        public void HoldingTheWholeWaveInAChainMarksTheLastGhostsAndPoppingItAtOnceEarnsTheFullWaveBonusAndAchievements()
        {
            // The save starts at 2996 ghosts destroyed, so the four in wave 1 bring the total to
            // 3000.
            Play play = Stage("{\"stats_ghostsDestroyed\": 2996}");
            Assert.True(Chain(4, 1500));
            // Five seconds after the last grab, the ghosts left are marked.
            Assert.True(Until(Time.frameCount + 900, () => Play.Find("FXRemainingEnemyHelper(Clone)") != null));

            // The pop is pressed on the next frame; the bonus line must show within 120 frames.
            Assert.True(Until(Time.frameCount + 120, () => play.Screen().Contains("FullWaveBonus: Full wave bonus! / 100"), (Time.frameCount + 1) + " press Grapple"));
            play.Run("", Time.frameCount + 30);
            Assert.Contains("AchievementCanvas/Name: Clean Sweep", play.Screen());
            // The 3000th ghost counts when the next wave starts.
            play.Run("", Time.frameCount + 300);
            // 2996 + 4 = 3000 reaches the kill target, but its unlock is only logged once the next
            // wave begins.
            Assert.Contains("Achievement unlocked: Grind_KillGhosts", play.Log());
        }

        [Fact]
        public void TheEmpSpendsAStockedShieldAndStunsGhostsItTouchesUntilNoShieldIsLeft()
        {
            Play play = Stage();
            // Waits for a ghost within 4 units so that the blast can reach it.
            Assert.True(Until(900, () => Ghosts().Count > 0 && Distance(Nearest(e => true)) < 4f));
            // The second press comes while the first blast is still on: ignored.
            int frame = Time.frameCount;
            play.Run((frame + 1) + " press EMP\n" + (frame + 5) + " press EMP", frame + 10);
            // One shield spent, leaving 2, and the shield display is up.
            Assert.Contains("ShieldStock/Count: 2", play.Screen());
            Assert.Contains("Shield (", play.Screen());
            // A nonzero stun count shows the blast touched a ghost.
            Assert.True(Stats.ghostsStunned > 0);
            // Three more presses, 90 frames apart, starting after the first blast. This is enough
            // to use up the two shields left.
            play.Run(Every(frame + 90, frame + 270, 90, "press EMP"), frame + 275);
            Assert.Contains("ShieldStock/Count: 0", play.Screen());
            Assert.DoesNotContain("Shield (", play.Screen());
        }

        [Fact]
        public void AnEmpThatKnocksBackTenGhostsUnlocksPushBackButFiveDoNot()
        {
            Play play = Stage();
            play.Run("", 100);
            // The same log is checked after each round, so the five-ghost round must not have
            // logged the unlock before the ten-ghost round runs.
            foreach (int count in new[] { 5, 10 })
            {
                // Ghosts come in a ring around the robot, then the EMP goes off and runs out.
                for (int i = 0; i < count; i++)
                {
                    // Evenly spaced on a circle of radius 2.5; five ghosts sit 72° apart, ten sit
                    // 36° apart.
                    float angle = 2f * Mathf.PI * i / count;
                    Vector3 at = Player.instance.transform.position + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f) * 2.5f;
                    ((PoolableEnemy)PoolManager.instance.SpawnPoolable(Poolable.ObjectType.Enemy0_SmallGhost, at)).enemy.InitialiseEnemy(0, 1);
                }
                // 120 frames give the blast time to run out before the log is read.
                play.Run((Time.frameCount + 1) + " press EMP", Time.frameCount + 120);
                Assert.Equal(count == 10, play.Log().Contains("Achievement unlocked: DeflectEnemiesWithShield"));
            }
        }

        [Fact]
        public void TheNukeKillsEveryGhostForScoreAndANukePieceIsKeptWhileAnEmptyStockRefuses()
        {
            Play play = Stage();
            // At least five ghosts must be up, so the score check below covers several kills.
            Assert.True(Until(900, () => Ghosts().Count >= 5));
            int frame = Time.frameCount;
            // One nuke is spent; 180 frames let every kill and the wave clear register.
            play.Run((frame + 1) + " press Nuke", frame + 180);
            Assert.Contains("NukeStock/Count: 0", play.Screen());
            Assert.Empty(Ghosts());
            // Each kill scores exactly 10: five ghosts give 50.
            Assert.True(Stats.ghostsDestroyed >= 5 && Score() == 10 * Stats.ghostsDestroyed);
            Assert.Contains("Title: WAVE 1 CLEARED!", play.Screen());

            // To the nuke piece among the powerups, then Nuke with none in stock.
            Assert.True(Until(frame + 400, () => Player.instance.cNuke.nukePieces == 1, "", () => Where("Powerup_NukePiece(Clone)")));
            int score = Score();
            // Pressed again with the stock at 0; an unchanged score shows nothing was killed.
            play.Run((Time.frameCount + 1) + " press Nuke", Time.frameCount + 60);
            Assert.Contains("NukeStock/Count: 0", play.Screen());
            Assert.Equal(score, Score());
        }

        [Fact]
        public void GhostsMoveShootAndAreKnockedBackWhenTheDashingRobotRamsThem()
        {
            // The second stage, where large ghosts that shoot come from the first wave.
            Play play = Stage("{\"difficulty\": 1}");
            // Waits for the first ghost, then tracks that one ghost to show it moved.
            Assert.True(Until(900, () => Ghosts().Count > 0));
            Enemy ghost = Ghosts()[0];
            Vector3 start = ghost.t.position;
            // Holds Boost and steers at the nearest ghost each frame until exactly one stun is
            // counted, which is the ram.
            Assert.True(Until(900, () => Stats.ghostsStunned == 1, (Time.frameCount + 1) + " hold Boost", () => Nearest(e => true)?.t.position));
            // Three full hearts: the ram cost the robot nothing.
            Assert.Equal("Full Full Full", Hearts());
            Assert.NotEqual(start, ghost.t.position);
            // Boost released so the rest of the test runs without a dash.
            play.Run((Time.frameCount + 1) + " release Boost", Time.frameCount + 2);
            // Any "Bullet" on screen before frame 1200 shows a ghost fired.
            Assert.True(Until(1200, () => play.Screen().Contains("Bullet")));
        }

        [Fact]
        public void PickupsAreCollectedOnTouchExpireUntouchedAndTheChosenPowerupRemovesTheOthers()
        {
            Play play = Stage();
            // An EMP first, so the nuke's kills can drop shields as well as batteries.
            Assert.True(Until(900, () => Ghosts().Count >= 5, "200 press EMP"));
            // The nuke's kills drop pickups; 130 frames let them land.
            play.Run((Time.frameCount + 1) + " press Nuke", Time.frameCount + 130);
            // Steers onto the shield pickup until the count reaches 3.
            Assert.True(Until(Time.frameCount + 200, () => Player.instance.cShield.GetShieldCount() == 3, "", () => Where("PickupShield(Clone)")));
            Assert.Contains("ShieldStock/Count: 3", play.Screen());

            // A level-up among the powerups offered.
            Assert.True(Until(Time.frameCount + 400, () => play.Screen().Contains("PowerupText: "), "", () => Where("Powerup_BeamBoost(Clone)") ?? Where("Powerup_SpeedBoost(Clone)") ?? Where("Powerup_ShieldBoost(Clone)")));
            // Touching one powerup raises exactly one of the three levels by one.
            Assert.Equal(1, PlayerPowerups.speedLevel + PlayerPowerups.shieldLevel + PlayerPowerups.beamLevel);
            play.Run("", Time.frameCount + 2);
            // Two frames after the choice, no other powerup is left on screen.
            Assert.DoesNotContain("Powerup_", play.Screen());
            play.Run("", Time.frameCount + 400);
            // Pickups not touched are gone after 400 more frames.
            Assert.DoesNotContain("Pickup", play.Screen());
        }

        [Fact]
        public void ARobotHurtButNotCriticalIsOfferedHealthInSomePowerupSetsOnly()
        {
            Play play = Stage();
            play.Run("", 60);
            // One point of damage leaves two full hearts and one empty.
            Player.instance.Damage(1);
            Assert.Equal("Full Full Empty", Hearts());
            int withHealth = 0;
            // Twelve sets are drawn. Each is spawned, waited on until three powerups show, then
            // cleared with PowerupChosen.
            for (int set = 0; set < 12; set++)
            {
                PowerupSpawner.instance.Spawn();
                Assert.True(Until(Time.frameCount + 120, () => play.Screen().Split("Powerup_").Length - 1 == 3));
                withHealth += play.Screen().Contains("Powerup_HealthHeart") ? 1 : 0;
                PowerupSpawner.instance.PowerupChosen();
                play.Run("", Time.frameCount + 2);
            }
            // Between 1 and 11 means health came up in some sets but not in all of them.
            Assert.InRange(withHealth, 1, 11);
        }

        [Fact]
        public void HitsCostHeartsAndTheLastEndsTheRunWithANewHighScoreThatSkipShowsAtOnce()
        {
            Play play = Stage();
            Assert.True(Until(900, () => Ghosts().Count >= 4));
            // The nuke clears the ghosts; the run then continues until a hit lands.
            play.Run((Time.frameCount + 1) + " press Nuke", Time.frameCount + 180);
            Assert.True(Until(4000, () => Hearts() == "Full Full Empty"));
            play.Run("", Time.frameCount + 40);
            // Forty frames after the hit, the robot's sprite is flashing.
            Assert.True(Player.instance.transform.Find("Sprite").GetComponent<FlashSpriteRenderer>().enabled);

            // SkipDelays must be enabled on the GameOver object before the skip press can act.
            Assert.True(Until(6000, () => Play.Find("GameOver") != null && Play.Find("GameOver").GetComponent<SkipDelays>().enabled));
            play.Run((Time.frameCount + 1) + " press SkipDelays", Time.frameCount + 5);
            string screen = play.Screen();
            Assert.Contains("selected: Retry", screen);
            Assert.Contains("NewHighScore/Label: New high score!", screen);
            // The final score, the leaderboard row and the stored easy high score must all be the
            // same number.
            Assert.Contains("Row1/Score: " + Score(), screen);
            Assert.Equal(Score().ToString(), Play.Find("FinalScore").GetComponent<Text>().text);
            Assert.True(HighScore.highScoreEasy == Score() && Stats.highestLevelEasy == LevelProgression.GetLevelFriendly());
        }

        [Fact]
        public void UnskippedGameOverShowsTheBetterPersonalBestThenItsMenuEvenAfterAPauseAndRefusesPause()
        {
            Play play = Stage("{\"highScoreEasy\": 1000}");
            // Paused at 300 and resumed at 330 with UISubmit; game over must still come.
            Assert.True(Until(6000, () => Play.Find("GameOver") != null, "300 press Pause\n330 press UISubmit"));
            Assert.True(Until(Time.frameCount + 700, () => play.Screen().Contains("selected: Retry")));
            // The stored best of 1000 is shown with a thousands separator. No new-high-score label
            // appears, because this run scored lower.
            Assert.Contains("PersonalBest/BestScore: 1,000", play.Screen());
            Assert.DoesNotContain("NewHighScore", play.Screen());
            // Pause pressed on the game-over menu must not open the pause page.
            play.Run((Time.frameCount + 1) + " press Pause", Time.frameCount + 10);
            Assert.DoesNotContain("Paused", play.Screen());
        }

        [Fact]
        public void PauseStopsTimeUnderThePausePageAndResumeRestartsItButNotDuringGetReady()
        {
            Play play = Stage();
            // Frame 60 is still during Get Ready, where Pause is ignored.
            play.Run("60 press Pause", 70);
            Assert.DoesNotContain("Paused", play.Screen());

            play.Run("300 press Pause", 330);
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("PauseOverlay/Paused: Paused", play.Screen());
            Assert.Contains("selected: Resume", play.Screen());
            // Everything from "world:" to the end of the description, kept to compare frozen
            // frames.
            string world = play.Screen().Substring(play.Screen().IndexOf("world:"));
            play.Run("", 400);
            // 70 paused frames later the world part is unchanged, because time scale is 0.
            Assert.EndsWith(world, play.Screen());

            // UISubmit activates the selected Resume item.
            play.Run("420 press UISubmit", 450);
            Assert.Equal(1f, Time.timeScale);
            Assert.DoesNotContain("Paused", play.Screen());
            // With time running again, the world description changes.
            Assert.DoesNotContain(world, play.Screen());
        }
    }
}
