// Stand-in for EasyTouch (paid Unity plug-in, not served): EasyJoystick, the on-screen joystick, and the
// events it raises while it is moved and when it is let go.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveHandler(MovingJoystick move);

	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveHandler On_JoystickMoveEnd;

	public enum PropertiesInfluenced
	{
		TranslateLocal,
	}

	public enum AxisInfluenced
	{
		Z,
	}

	// The transforms that the joystick's axes move, and how.
	public Transform XAxisTransform;
	public Transform YAxisTransform;
	public PropertiesInfluenced XTI;
	public PropertiesInfluenced YTI;
	public AxisInfluenced xAI;
	public AxisInfluenced yAI;
}
