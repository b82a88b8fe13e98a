/*
 * Keeps the player's chosen character across scene loads. Awake marks this object and all its
 * children DontDestroyOnLoad, and SaveCharacter stores in savedCharacter the names of every
 * transform under a character, the root included.
 */
using UnityEngine;

public class PlayerPreferences : MonoBehaviour {
	public string[] savedCharacter;
	public bool playingAsMale;

	private static PlayerPreferences _instance = null;
	/// <summary>
	/// The static instance is whichever one was constructed last.
	/// </summary>
	public PlayerPreferences () { _instance = this; }
	public static PlayerPreferences instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new PlayerPreferences();
			}	
			return _instance;
		}
	}
	
	void Start () {
	
	}
	
	void Awake () {
		foreach (Transform child in transform.GetComponentsInChildren<Transform>())
		{
			DontDestroyOnLoad(child.gameObject);
		}
	}
	
	void Update () {
	
	}
	
	public void SaveCharacter(GameObject character) {
		Transform[] temp = character.transform.GetComponentsInChildren<Transform>();
		savedCharacter = new string[temp.Length];
		int count = 0;
		foreach (Transform child in temp) {
			savedCharacter[count++] = child.name;
		}
	}
}
