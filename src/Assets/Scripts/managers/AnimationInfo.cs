/// <summary>
/// Holds one animation's time, name and speed, plus an alreadyResumed flag, as public fields.
/// </summary>
public class AnimationInfo
{
	public AnimationInfo (float time, string name, float speed)
	{
		animationTime = time;
		animationName = name;
		animationSpeed = speed;
	}
	
	public float animationTime;
	
	public string animationName;
	
	public float animationSpeed;
	
	public bool alreadyResumed;
}
