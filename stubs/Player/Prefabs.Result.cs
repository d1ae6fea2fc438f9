// Stand-in for the game's prefabs under Resources that the result screen and the match's end load (the level-up pop-up,
// the ball-unlock panel and its ball cards, the starter-pack pop-up, the result screen's chat buttons) and the game-play
// toasts over a match (the rival left, the bonus pins' hint), built in code: the fewest objects and game components that
// the code needs.
using System.Collections.Generic;
using Com.Quavovel.Bowling.GameUI;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterResultPrefabs()
        {
            Resources.Register(StringConstant.levelPopUP, LevelUpPopUp);
            Resources.Register(StringConstant.BallUnlockPopUp, BallUnlockPanel);
            Resources.Register("UI/BasicBallUnlockElement", () => Add<BallUnlockElement>("BasicBallUnlockElement").gameObject);
            Resources.Register("UI/ProBallUnlockElement", () => Add<BallUnlockElement>("ProBallUnlockElement").gameObject);
            Resources.Register(StringConstant.ChatButtonAtResultScreen, ChatButtonAtResultScreen);
            Resources.Register(StringConstant.StarterPackPopUp, () =>
            {
                var pack = Add<StarterPopUpManager>("StarterPackPopUp");
                pack.buy_Button.onClick.AddPersistentListener(pack.OnPromoPopUpPurchasesClick);
                return pack.gameObject;
            });
            Resources.Register(StringConstant.Gameplay_Toast, GameplayToast);
            Resources.Register("UI/GameplayInfoToast", () => Add<GamePlayInfoToast>("GameplayInfoToast").gameObject);
        }

        // The level-up canvas: the pop-up with the new level, its diamonds and the claim button; gone once claimed.
        static GameObject LevelUpPopUp()
        {
            var canvas = Add<DestroyByCall>("CanvasLevelUp").gameObject;
            var popUp = Add<LevelpopUpManager>("Level Up PopUp", canvas.transform);
            Add<RectTransform>(popUp.claimButton);
            return canvas;
        }

        // A chat button of the result screen: its message; pressed, the button passes itself (OnSendChatMessage).
        static GameObject ChatButtonAtResultScreen()
        {
            var chat = Add<ChatButtonAtResultScreen>("ChatButtonAtResultScreen");
            var button = Add<Button>(chat.gameObject);
            button.onClick.AddPersistentListener(chat.OnSendChatMessage, button);
            Add<Text>("Text", chat.transform);
            return chat.gameObject;
        }

        // The game-play toast: its message slides up from below the screen (its tween's start) and back down when hidden.
        static GameObject GameplayToast()
        {
            var toast = Add<GameplayToast>("Gameplay Toast");
            toast.toastMessage.transform.SetParent(toast.toastTween.transform, false);
            toast.toastTween.from = new Vector3(0, -Screen.height, 0);
            return toast.gameObject;
        }

        // The ball-unlock panel: one or two ball cards (a slot for each ball the new level unlocks).
        static GameObject BallUnlockPanel()
        {
            var panel = Add<BallUnlockResult>("BallUnlockPanel");
            panel.unlockingBall = new List<BallUnlockResult.MyUnlockingBall> { new BallUnlockResult.MyUnlockingBall(), new BallUnlockResult.MyUnlockingBall() };
            return panel.gameObject;
        }
    }
}
