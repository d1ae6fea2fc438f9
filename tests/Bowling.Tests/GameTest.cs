using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bowling.Tests
{
    /// <summary>Each test is a fresh launch of the game: an empty engine, the game's static state as at start, and its
    /// saved data in a fresh folder.</summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string dataDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bowling-test-" + Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Directory.CreateDirectory(dataDir);
            Environment.SetEnvironmentVariable("BOWLING_DATA_DIR", dataDir);
            Engine.Reset();
            ResetStatics(typeof(Com.Quavovel.Bowling.Gameplay.ClassReferencesGamePlayModel).Assembly);
        }

        // The game's statics (singletons, flags) as a new process has them: defaults, then the static initialisers.
        static void ResetStatics(Assembly game)
        {
            foreach (var type in game.GetTypes())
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
                if (!readOnly) type.TypeInitializer?.Invoke(null, null);
            }
        }

        public virtual void Dispose()
        {
            Engine.Reset();
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }
    }
}
