// The sport names InputHandlerMenu compares the profile's type with.
public static class EPS
{
	public const PlayerPreferencesRevamp.EType Skateboard = PlayerPreferencesRevamp.EType.Skate;
}
