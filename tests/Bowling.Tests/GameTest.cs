using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bowling.Tests
{
    /// <summary>Each test starts from an empty engine, with its saved data in a fresh folder.</summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string dataDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bowling-test-" + Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Directory.CreateDirectory(dataDir);
            Environment.SetEnvironmentVariable("BOWLING_DATA_DIR", dataDir);
            Engine.Reset();
        }

        public void Dispose()
        {
            Engine.Reset();
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }
    }
}
