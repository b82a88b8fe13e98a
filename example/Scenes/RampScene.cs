// Placeholder until the ramp scenes "megaramp_<ramp>" are written by their owner: the level loads, empty.
public static class RampScene
{
	public static void Build(string sceneName)
	{
	}
}
