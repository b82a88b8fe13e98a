/// <summary>
/// Holds the unlock state of game content as plain data records: an abstract base with an id and an
/// unlocked flag, and one subclass each for levels, challenges, clothing, achievements, tricks and
/// trophies that adds its own fields through its constructors. Every Load override has an empty
/// body, so calling it reads nothing; all state comes from the constructor arguments and later
/// field writes.
/// </summary>
public abstract class Resource
{
	public string id;
	public bool unlocked;
	
	/// <summary>
	/// Subclass constructors do not chain to the two-argument constructor, so they implicitly call
	/// this one and then set id and unlocked themselves.
	/// </summary>
	public Resource() {}
	
	public Resource(string i, bool b) {
		id = i;
		unlocked = b;	
	}
	
	public abstract void Load();
}	// end class Resource





public class ResourceLevel : Resource
{
	public bool unlockedBMX;
	public int highScore;
	public bool successful;
	
	public ResourceLevel(string i, bool b)
	{
		id = i;
		unlocked= b;
	}
	
	/// <summary>
	/// Both constructors leave highScore at 0.
	/// </summary>
	public ResourceLevel(string i, bool b, bool b1, bool b2)
	{
		id = i;
		unlocked = b;
		unlockedBMX = b1;
		successful = b2;
	}

	public override void Load()
	{				
	}
}	//end class ResourceLevel


public class ResourceChallenge : Resource
{	
	public GameprayData.E_MEDAR_TYPE medal;		
	public int highScore;	
	public CType challType;

	public ResourceChallenge(string i, bool b, GameprayData.E_MEDAR_TYPE m, CType ct)
	{
		id = i;
		unlocked = b;
		medal = m;
		challType = ct;
	}
	
	public override void Load()
	{		
	}
	
	public enum CType
	{
		FreeRun = -1,
		Easy = 25,
		Medium = 50,
		Hard = 100		
	}
}	//end class ResourceChallenge


public class ResourceClothing : Resource
{
	public string type;
	public bool toBuy;
	public int price;
	
	/// <summary>
	/// This overload sets price to 0; the five-argument overload takes it as a parameter.
	/// </summary>
	public ResourceClothing(string t, string i, bool b, bool b1)
	{
		id = i;
		type = t;
		unlocked = b;
		toBuy = b1;
		price = 0;
	}
	
	public ResourceClothing(string t, string i, bool b, bool b1, int p)
	{
		id = i;
		type = t;
		unlocked = b;
		toBuy = b1;
		price = p;
	}
	
	
	public override void Load()
	{				
	}
}	// end class ResourceClothing



public class ResourceAchievement : Resource
{
	public ResourceAchievement(string i, bool b)
	{
		id = i;
		unlocked = b;
	}
	
	public override void Load()
	{				
	}
}	// end class ResourceAchievement



public class ResourceTrick : Resource
{
	public int rotation;
	public int price;
	
	public ResourceTrick(string i, bool b, int p)
	{
		id = i;
		unlocked = b;
		price = p;
	}
	
	/// <summary>
	/// This overload identifies the trick by rotation and leaves id null.
	/// </summary>
	public ResourceTrick(int r, bool b, int p)
	{
		rotation = r;
		unlocked = b;
		price = p;
	}
	
	public override void Load()
	{				
	}
}	// end class ResourceTrick



public class ResourceTrophies : Resource
{
	public ResourceManager.ETROPHY type;
	public string message;
	
	/// <summary>
	/// When no type is given, the trophy defaults to Large.
	/// </summary>
	public ResourceTrophies(string i, bool b, string m)
	{
		id = i;
		unlocked = b;
		type = ResourceManager.ETROPHY.Large;
		message = m;
	}
	
	public ResourceTrophies(string i, bool b, ResourceManager.ETROPHY t, string m)
	{
		id = i;
		unlocked = b;
		type = t;
		message = m;
	}
	
	public override void Load()
	{				
	}
}	// end class ResourceTrophies
