/// <summary>
/// Holds the level chosen in LevelSelection for Gameplay: one object for the whole run, made on
/// first use.
/// </summary>
public class GameManager
{
    static GameManager instance;
    public int selected_Level;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
