// Stand-in for EasyTouch (paid Unity plug-in, not served): MovingJoystick, what a joystick event tells:
// the joystick's name and where its stick is (-1 to 1 on each axis).
using UnityEngine;

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}
