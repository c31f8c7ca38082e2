// Stand-in for the game engine (not the engine itself): the player's input, time, the log and the
// camera. The start sets the input before each frame; what lasts one frame is cleared after it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, S, Space, LeftArrow, RightArrow }

    public static class Input
    {
        /// <summary>The pointer, in screen units, which are world units here.</summary>
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool button;
        public static bool buttonDown;
        public static bool buttonUp;
        public static float wheel;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetMouseButton(int index) => index == 0 && button;

        public static bool GetMouseButtonDown(int index) => index == 0 && buttonDown;

        public static bool GetMouseButtonUp(int index) => index == 0 && buttonUp;

        public static float GetAxis(string axis) => axis == "Mouse ScrollWheel" ? wheel : 0;

        internal static void EndFrame()
        {
            keysDown.Clear();
            buttonDown = buttonUp = false;
            wheel = 0;
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print($"log {message}");
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    /// <summary>The one camera: a screen point is the same world point.</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position, direction = new Vector3(0, 0, 1) };

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
