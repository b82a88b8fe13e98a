/// <summary>
/// Declares the four int-backed camera phases and the four byte-backed joystick directions.
/// </summary>
public enum E_CAMERA_PHASE : int
{
	FLY_BY = 0,
	ORBITAL,
	IDLE,
	RUN
}

public enum JoystickDirection : byte
{
	UP = 0,
	DOWN,
	LEFT,
	RIGHT
}
