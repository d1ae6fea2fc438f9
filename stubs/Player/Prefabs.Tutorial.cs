// Stand-in for the game's tutorial (FTUE) prefabs under Resources, built in code (the host's table): the tutorial's
// canvas with its step panels, the terms pop-up, and the first match's no-interaction canvas. Only the game's
// components, the panels and texts that the code shows and fills, and the messages the prefab holds.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterTutorialPrefabs()
        {
            Resources.Register("UI/Canvas FTUE", CanvasFTUE);
            Resources.Register("UI/Canvas TC", () => Add<TermsAndConditions>("Canvas TC").gameObject);
            Resources.Register("UI/Canvas No Interaction", () => Add<CanvasNoInteraction>("Canvas No Interaction").gameObject);
        }

        // The controller and the canvas on one root; each step's panel, hidden until its step, with its component and
        // the toast that the step writes its message into.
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
            var lineUp = Panel<LineUp>("Line Up", canvas.transform);
            lineUp.lineUpToastMessage = Add<Text>("Line Up Toast", lineUp.transform);
            var flick = Panel<FlickUp>("Flick", canvas.transform);
            flick.flickUptoastMessage = Add<Text>("Flick Toast", flick.transform);
            var tilt = Panel<TiltUp>("Tilt", canvas.transform);
            tilt.TiltUpUpToastMessage = Add<Text>("Tilt Toast", tilt.transform);
            var angle = Panel<AngleUp>("Angle", canvas.transform);
            angle.AngleUpUpToastMessage = Add<Text>("Angle Toast", angle.transform);
            var completed = Panel<CompletedUp>("Completed", canvas.transform);
            completed.toastMessage = Add<Text>("Completed Toast", completed.transform);
            canvas.panelLineUp = lineUp.gameObject;
            canvas.panelFlick = flick.gameObject;
            canvas.panelTilt = tilt.gameObject;
            canvas.panelSapre = Panel<SpareUp>("Spare", canvas.transform).gameObject;
            canvas.panelThreeFrames = Panel<ThreeFumaesUp>("Three Frames", canvas.transform).gameObject;
            canvas.panelAngle = angle.gameObject;
            canvas.panelCompleted = completed.gameObject;
            canvas.panelChooseHand = Panel<ChooseHand>("Choose Hand", canvas.transform).gameObject;
            return canvas.gameObject;
        }

        static T Panel<T>(string name, Transform parent) where T : Component
        {
            var panel = new GameObject(name);
            panel.transform.SetParent(parent, false);
            panel.SetActive(false);
            return panel.AddComponent<T>();
        }
    }
}
