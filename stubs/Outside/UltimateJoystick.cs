// Stand-in for UltimateJoystick (Ultimate Joystick asset), written from the game's calls in CameraScriptSky.cs:
// named on-screen joysticks whose axes (-1..1, 0 at rest) the player sets.
using System.Collections.Generic;
using UnityEngine;

public class UltimateJoystick : MonoBehaviour
{
    static readonly Dictionary<string, Vector2> axes = new Dictionary<string, Vector2>();

    /// The player moves the joystick of this name; values are clamped to -1..1.
    public static void SetAxis(string joystickName, float horizontal, float vertical) =>
        axes[joystickName] = new Vector2(Mathf.Clamp(horizontal, -1f, 1f), Mathf.Clamp(vertical, -1f, 1f));

    public static float GetHorizontalAxis(string joystickName) => axes.TryGetValue(joystickName, out Vector2 v) ? v.x : 0f;
    public static float GetVerticalAxis(string joystickName) => axes.TryGetValue(joystickName, out Vector2 v) ? v.y : 0f;
}
