// Stand-in for the game's Unity scenes and prefabs: what each holds, built in code (the host's scene table).
// Only the game's components and the references between them that the code doesn't find itself; engine-typed fields
// are filled with blank placeholders by the engine stand-in.
using System;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Network;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Scenes
    {
        public const string Start = GameSceneManager.SplashScene;

        public static void Register()
        {
            SceneManager.Register(Start, Splash);
            SceneManager.Register(GameSceneManager.GamePlayScene, GamePlay);
        }

        static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
        static T Add<T>(string name, Transform parent) where T : Component
        {
            var c = Add<T>(name);
            c.transform.SetParent(parent, false);
            return c;
        }

        static void Splash()
        {
            Add<SplashTransition>("Splash Transition");
            Add<GameReadyController>("Game Ready Controller");
            Add<GameSceneManager>("Game Scene Manager");
            Add<QuavovelAdmin>("Quavovel Admin");
            Add<LocalDatabase>("Local Database");
            Add<NetworkManager>("Network Manager");
            Add<CanvasBowlingChamp>("Canvas Bowling Champ");
            Add<LoadingScreen>("Loading Screen");
            Add<AudioManager>("Audio Manager");
        }

        static void GamePlay()
        {
        }
    }
}
