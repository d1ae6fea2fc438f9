// Stand-in for the game's tutorial (FTUE) prefabs under Resources, built in code (the host's table): the tutorial's
// canvas with its step panels, the terms pop-up, and the first match's no-interaction canvas. Only the game's
// components, the panels that the code shows, the messages the prefab holds, and the buttons wired to the game's methods.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterTutorialPrefabs()
        {
            Resources.Register("UI/Canvas FTUE", CanvasFTUE);
            Resources.Register("UI/Canvas TC", TermsPopUp);
            Resources.Register("UI/Canvas No Interaction", () => Add<CanvasNoInteraction>("Canvas No Interaction").gameObject);
        }

        // The controller and the canvas on one root, and each step's panel.
        static GameObject CanvasFTUE()
        {
            var canvas = Add<CanvasFTUE>("Canvas FTUE");
            Add<FTUEController>(canvas.gameObject);
            canvas.line_up_Avatar_ToastMessage = "Tap the set-position button and drag to line up";
            canvas.no_Interaction_Message = "Flick your phone forward to throw";
            canvas.tilt_up_ToastMessage = "Tilt your phone to curve the ball";
            canvas.angle_up_ToastMessage = "Tap the set-angle button and drag to aim";
            canvas.ftue_Completion_Message_At_First_Time = "Tutorial complete! Now play your first match";
            canvas.ftue_Completion_Message_At_Replay = "Tutorial complete!";
            canvas.panelLineUp = Panel<LineUp>("Line Up", canvas.transform);
            canvas.panelFlick = Panel<FlickUp>("Flick", canvas.transform);
            canvas.panelTilt = Panel<TiltUp>("Tilt", canvas.transform);
            canvas.panelSapre = Panel<SpareUp>("Spare", canvas.transform);
            canvas.panelThreeFrames = Panel<ThreeFramesUp>("Three Frames", canvas.transform);
            canvas.panelAngle = Panel<AngleUp>("Angle", canvas.transform);
            canvas.panelCompleted = Panel<CompletedUp>("Completed", canvas.transform);
            canvas.panelChooseHand = Panel<ChooseHand>("Choose Hand", canvas.transform);
            var completed = canvas.panelCompleted.GetComponent<CompletedUp>();
            Add<Button>("Continue", completed.transform).onClick.AddPersistentListener(completed.ContinueAfterFTUE);
            var hand = canvas.panelChooseHand.GetComponent<ChooseHand>();
            Add<Button>("Right Hand", hand.transform).onClick.AddPersistentListener(hand.RightHandChosen);
            Add<Button>("Left Hand", hand.transform).onClick.AddPersistentListener(hand.LeftHandChosen);
            return canvas.gameObject;
        }

        // The terms pop-up: its accept and quit buttons.
        static GameObject TermsPopUp()
        {
            var terms = Add<TermsAndConditions>("Canvas TC");
            Add<Button>("Accept", terms.transform).onClick.AddPersistentListener(terms.Accept);
            Add<Button>("Quit", terms.transform).onClick.AddPersistentListener(terms.Quit);
            return terms.gameObject;
        }

        // A step's panel with its component, hidden until its step.
        static GameObject Panel<T>(string name, Transform parent) where T : Component
        {
            var panel = new GameObject(name);
            panel.transform.SetParent(parent, false);
            panel.SetActive(false);
            panel.AddComponent<T>();
            return panel;
        }
    }
}
