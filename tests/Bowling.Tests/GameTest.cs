using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bowling.Tests
{
    /// <summary>Each test is a fresh launch of the game: an empty engine, the game's static state as at start, and its
    /// saved data in a fresh folder: a player past the tutorial, or a brand-new player.</summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string dataDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bowling-test-" + Guid.NewGuid().ToString("N"));

        protected GameTest(bool newPlayer = false)
        {
            Directory.CreateDirectory(dataDir);
            // A player past the tutorial: the profile saved on the device has it done (FTUE 0) and the new player's
            // coins spent on its first match; for the rest a new player's, registered at the start.
            if (!newPlayer) File.WriteAllText(System.IO.Path.Combine(dataDir, "PlayerPrefs.json"), Newtonsoft.Json.JsonConvert.SerializeObject(
                new { Dashboard_Info = "{\"UserProfileData\":{\"UserStats\":{\"ftue\":\"0\",\"softCurrency\":\"0\"}}}" }));
            Environment.SetEnvironmentVariable("BOWLING_DATA_DIR", dataDir);
            NewProcess();
        }

        // As a new process starts: an empty engine; the game's statics, PlayerPrefs (read again at their first use) and
        // the Facebook SDK's sign-in (restored at its Init).
        static void NewProcess()
        {
            Engine.Reset();
            ResetStatics(typeof(Com.Quavovel.Bowling.Gameplay.ClassReferencesGamePlayModel).Assembly.GetTypes().Append(typeof(PlayerPrefs))
                .Append(typeof(Facebook.Unity.FB)).Append(typeof(Facebook.Unity.AccessToken)));
        }

        // The game's statics (singletons, flags) as a new process has them: defaults, then the static initialisers.
        static void ResetStatics(IEnumerable<Type> types)
        {
            foreach (var type in types)
            {
                if (type.ContainsGenericParameters) continue;
                var fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                bool readOnly = false;
                foreach (var f in fields)
                {
                    if (f.IsLiteral) continue;
                    if (f.IsInitOnly) { readOnly = true; continue; }
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                }
                if (!readOnly && type.TypeInitializer != null) RunAgain(type.TypeInitializer);
            }
        }

        // A static constructor run once more (the runtime's own Invoke of a type initializer no longer runs it again).
        static void RunAgain(ConstructorInfo initializer)
        {
            var method = new System.Reflection.Emit.DynamicMethod("cctor", null, Type.EmptyTypes, initializer.Module, true);
            var il = method.GetILGenerator();
            il.Emit(System.Reflection.Emit.OpCodes.Call, initializer);
            il.Emit(System.Reflection.Emit.OpCodes.Ret);
            ((Action)method.CreateDelegate(typeof(Action)))();
        }

        // The game started from its start scene, as the player starts it, with the exceptions in its log counted.
        protected Host host;
        protected int exceptions;

        protected void StartGame()
        {
            Debug.Logged += (text, type) => { if (type == LogType.Exception || text.Contains("Exception: ")) exceptions++; };
            host = Host.Start();
        }

        // The game quit and started again, a new process on the same saved data.
        protected void RestartGame()
        {
            host.Dispose();
            NewProcess();
            host = Host.Start();
        }

        // The profile as the game saved it on an earlier launch (the shipped new player's profile, its coins spent on
        // the first match, then played on).
        protected static void SavedProfile(Action<Com.Quavovel.Bowling.Api.ProfileData> played)
        {
            var info = new Com.Quavovel.Bowling.Api.DashboardInfo();
            JsonUtility.FromJsonOverwrite(((TextAsset)Resources.Load("DashboardInfo", typeof(TextAsset))).text, info);
            info.UserProfileData.UserStats.SoftCurrency = 0;
            played(info.UserProfileData);
            info.save(false);
        }

        // The player's saved profile, and what the server stand-in holds of it.
        protected static Com.Quavovel.Bowling.Api.userStatsData Stats { get { return Com.Quavovel.Bowling.Api.DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats; } }
        protected static Com.Quavovel.Bowling.Api.UserStash Stash { get { return Com.Quavovel.Bowling.Api.DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash; } }
        protected static string ServerStat(Host host, string name)
        {
            return (string)host.Server.User(Com.Quavovel.Bowling.Api.DashboardManager.Instance.dashboardInfo.userID)["profile"]["UserStats"]?[name];
        }

        // What the player sees: each active text, "name: text".
        protected static List<string> ScreenLines() { return Host.Screen().Split('\n').Select(l => l.Trim()).ToList(); }

        // A throw: the turn's start (the pin setter's animation events), the player's flick or the bot's or rival's
        // recorded shot, the throw animation's event that lets the ball go, then what physics reports: pins leave their
        // stands, the ball reaches the pit; on its way, the ball may pass an object (a gutter, a bonus pin).
        protected void Throw(bool player, int firstPin, int pins, string passes = null)
        {
            StartTurn();
            if (player) Flick(1.2f);
            Roll(firstPin, pins, passes);
        }

        protected static void StartTurn()
        {
            Host.AnimationEvents("GameController.SetPlayerTypeInput", "InputManager.StartControls");
        }

        protected void Roll(int firstPin, int pins, string passes = null)
        {
            Engine.Run(2);
            Host.Tap("Avatar.ThrowBall_1");
            if (passes != null) host.Command("trigger enter " + passes + " Player");
            for (int pin = firstPin; pin < firstPin + pins; pin++) host.Command("trigger exit PinStand_" + pin + " PinCollider_" + pin);
            host.Command("trigger enter Dead Player");
            Engine.Run(5);
        }

        // The player's flick, read by the phone's motion sensor: the phone thrust forward (user acceleration in z, in g)
        // while it rotates about x, for a few frames, then at rest.
        protected static void Flick(float strength)
        {
            Host.Gyro(new Vector3(0, 0, strength), new Vector3(-3, 0, 0), 0.1f);
            Host.Gyro(Vector3.zero, Vector3.zero, 0);
        }

        // From the home screen, with the hourly bonus's 2,500 coins, to a match against the bot in the first arena
        // (Toronto: 3 frames, fee 100, prize 200), and its three frames: the player knocks 3 + 4 pins a frame (or those
        // given), the bot plays the frames its AI engine picked (4 + 2, 3 + 1, 6 + 2), 21 to 18.
        protected void PlayTheFirstArenaAgainstTheBot(int myFirst = 3, int mySecond = 4)
        {
            StartArenaAgainstTheBot(0);
            PlayTheFirstArenasFrames(myFirst, mySecond);
        }

        protected void PlayTheFirstArenasFrames(int myFirst = 3, int mySecond = 4)
        {
            foreach (var (first, second) in new[] { (4, 2), (3, 1), (6, 2) })
            {
                Throw(true, 1, myFirst);
                Throw(true, 1 + myFirst, mySecond);
                Throw(false, 1, first);
                Throw(false, 1 + first, second);
            }
            Engine.Run(10);
        }

        // A practice game of the first choice (3 frames) from the home screen: the player knocks 3 + 4 pins a frame, 21.
        protected void PlayAPracticeGame()
        {
            Host.Tap("HomeScreen.PracticeModeButton");
            Engine.Run(1);
            Host.Tap("HomeScreen.StartPractice");
            Engine.Run(3);
            for (int f = 0; f < 3; f++)
            {
                Throw(true, 1, 3);
                Throw(true, 4, 4);
            }
            Engine.Run(10);
        }

        // From the home screen, with the hourly bonus's 2,500 coins, through an arena card's play button to its match
        // against the bot (the hub's circle with a bot).
        protected void StartArenaAgainstTheBot(int arena)
        {
            Engine.Run(5);
            Host.Tap("HomeScreen.OnBonusCollectionButton");
            Host.Tap("HomeScreen.Play1On1Button");
            Engine.Run(1);
            Host.Press("Arena " + arena.ToString("00"));   // the arena's card
            Engine.Run(2);
            ABotJoins();
        }

        // The hub's circle with a bot: the match starts.
        protected void ABotJoins()
        {
            host.Command("socket HUBCircleClosed {\"M_ID\":\"M1\",\"Bots\":[{\"UN\":\"Bot\"}]}");
            Engine.Run(5);
        }

        public virtual void Dispose()
        {
            host?.Dispose();
            Engine.Reset();
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }
    }
}
