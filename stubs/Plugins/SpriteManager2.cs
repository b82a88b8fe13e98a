// Stand-in for SpriteManager 2 / EZ GUI (the 2D sprite plug-in): a sprite is shown through its object's renderer;
// frames are not drawn here, an animation is the index of the one being shown.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public Color color = Color.white;

	public virtual void Hide(bool tf)
	{
		renderer.enabled = !tf;
	}

	public virtual void SetColor(Color c)
	{
		color = c;
		renderer.material.color = c;
	}
}

public class AutoSpriteBase : SpriteRoot
{
	public int defaultAnim;
	int _curAnim = -1;

	// until an animation is played, the default one is shown
	public int CurAnimIndex
	{
		get { return _curAnim < 0 ? defaultAnim : _curAnim; }
	}

	public void PlayAnim(int index)
	{
		_curAnim = index;
	}

	// the frame being shown stays
	public void StopAnim()
	{
	}
}

public class PackedSprite : AutoSpriteBase
{
}

public class CSpriteFrame
{
}
