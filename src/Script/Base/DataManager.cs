/*
 * The first access to Singleton builds the manager and runs Init. Init creates and initializes
 * GameData and creates an empty RecipeData.
 */
using UnityEngine;

public class DataManager
{
    static DataManager singleton = null;
    public static DataManager Singleton
    {
        get
        {
            if (singleton == null)
            {
                singleton = new DataManager();
                singleton.Init();
            }

            return singleton;
        }
    }

    // 설정, 최고 점수 (PlayerPrefs 에 저장)
    GameData game_data;
    public GameData GameData
    {
        get { return game_data; }
    }

    // 레시피 (게임 서버가 채운다)
    RecipeData recipe_data;
    public RecipeData RecipeData
    {
        get { return recipe_data; }
    }

    public void Init()
    {
        game_data = new GameData();
        game_data.Init();

        recipe_data = new RecipeData();
    }

    public string GetText(Enums.Text p_text)
    {
        // Returns the member name. Enums.Text has no members, so any value here is a cast number
        // and comes back as its digits, for example "5".
        return p_text.ToString();
    }
}
