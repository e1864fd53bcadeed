/*
 * Tests game rules with xUnit: forbidden-word lookup, recipe parsing from JSON, the level cap,
 * recipe size and variety per level, continuing after a mistake, and the result screen's tier and
 * tower height. Most tests start a fresh game, play burgers through the Game helper, and check
 * Game.Score against level times 5, plus ingredient count times 10, plus TimeScore for that level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// 일들이 기대는 규칙
public class RuleTests
{
    [Fact]
    public void ForbiddenWords_ListedWordOnly()
    {
        Assert.True(ForbiddenWords.isForbiddenWords("admin"));
        Assert.False(ForbiddenWords.isForbiddenWords("burger"));
    }

    [Fact]
    public void RecipeData_ReadsRecipesTimesAndDifficulty()
    {
        RecipeData recipe_data = new RecipeData();
        // Recipe "2" has no difficulty key, and limit_time 550 is expected back as 5.5 seconds.
        recipe_data.Init(LitJson.JsonMapper.ToObject(
            "{\"recipes\": {\"1\": {\"ingredient_codes\": \"3,10,1\", \"limit_time\": 550, \"difficulty\": 2}," +
            " \"2\": {\"ingredient_codes\": \"3,11,12,1\", \"limit_time\": 400}}}"));

        Assert.Equal(2, recipe_data.RecipesCount);
        Assert.Equal(new[] { "3", "10", "1" }, recipe_data.GetRecipe(0));
        Assert.Equal(new[] { "3", "11", "12", "1" }, recipe_data.GetRecipe("2"));
        Assert.Equal(5.5f, recipe_data.GetLimitedTime(0));
        // GetDifficulty is expected to return 2 for argument 1, and -1 both for 2, whose recipe
        // has no difficulty, and for 9, which matches no recipe.
        Assert.Equal(2, recipe_data.GetDifficulty(1));
        Assert.Equal(-1, recipe_data.GetDifficulty(2));
        Assert.Equal(-1, recipe_data.GetDifficulty(9));
        Assert.True(recipe_data.Check(0, 1, RecipeData.patty));
        Assert.False(recipe_data.Check(0, 1, RecipeData.cheese));
        // The first recipe has only three ingredients, so position 3 is past its end and is
        // expected to fail.
        Assert.False(recipe_data.Check(0, 3, RecipeData.breadTop));
    }

    [Fact]
    public void Level_RisesOnlyWhileTheNextLevelExists_ContinueGoesBackTo41()
    {
        Game.StartGame();
        // Starting at level 1, 49 burgers bring the game to level 50.
        for (int i = 0; i < 49; i++)
            Game.PlayBurger();

        // 레벨 50 에서 멈춘다
        for (int i = 0; i < 2; i++)
        {
            int score = Game.Score;
            int count = Game.PlayBurger();
            // Each burger here still scores with level 50, so the level stays at 50 when no next
            // level exists.
            Assert.Equal(score + 50 * 5 + count * 10 + Game.TimeScore(50), Game.Score);
        }

        Game.WrongToContinue();
        Game.Tap("Panel_MainGame/Popup_Retry/Button_OK");
        int score_41 = Game.Score;
        int count_41 = Game.PlayBurger();
        // After the continue, the level term is 42 times 5 while the time term uses level 41, the
        // same pairing the level 1 test expects.
        Assert.Equal(score_41 + 42 * 5 + count_41 * 10 + Game.TimeScore(41), Game.Score);
    }

    [Fact]
    public void Recipe_SizeBetweenMinAndMax_TypesWithinTypeCount()
    {
        // 재료 종류 제한은 레벨 29~30, 36~40 에서만 드러나므로 여러 판
        bool shorter_than_max = false;
        for (int play = 0; play < 20; play++)
        {
            Game.StartGame();
            for (int level = 1; level <= 40; level++)
            {
                List<int> recipe = Game.Recipe();
                Assert.InRange(recipe.Count, Game.LevelData(level, "min_count"), Game.LevelData(level, "max_count"));
                // Skipping the first and last items leaves only the ingredients between them for
                // the type limit.
                Assert.True(recipe.Skip(1).Take(recipe.Count - 2).Distinct().Count() <= Game.LevelData(level, "type_count"));
                shorter_than_max |= recipe.Count < Game.LevelData(level, "max_count");
                Game.PlayBurger();
            }
        }
        // Over the 20 games, at least one recipe must be shorter than its maximum, so recipe sizes
        // really vary.
        Assert.True(shorter_than_max);
    }

    [Fact]
    public void Continue_NotBelowLevelOne()
    {
        Game.StartGame();
        Game.PlayBurger();
        Game.WrongToContinue();
        Game.Tap("Panel_MainGame/Popup_Retry/Button_OK");

        int score = Game.Score;
        int count = Game.PlayBurger();
        Assert.Equal(score + 2 * 5 + count * 10 + Game.TimeScore(1), Game.Score);
    }

    [Theory]
    [InlineData(0, "share_00", 0)]
    [InlineData(19, "share_01", 11)]
    [InlineData(20, "share_02", 5)]
    [InlineData(350, "share_05", 11)]
    [InlineData(351, "share_06", 6)]
    [InlineData(700, "share_07", 11)]
    [InlineData(1000, "share_07", 11)]
    public void Result_TierAndTowerHeightAtTheEdges(int p_burger_count, string p_share, int p_height)
    {
        Game.ToMain();
        Game.Data.burgerCount = p_burger_count;
        // The burgers are placed 100 units apart, so Score_Box should end up at a height of 100
        // times the tower height.
        for (int i = 1; i <= 11; i++)
            Game.Obj(string.Format("Panel_Result/Screen/Burgers/Burgers ({0})", i)).transform.localPosition = new Vector3(0f, i * 100f, 0f);
        // Score_Box is reset to 0, so a tower height of 0 must leave it there.
        Game.Obj("Panel_Result/Screen/Score_Box").transform.localPosition = new Vector3(0f, 0f, 0f);
        PageManager.Singleton.ChangePage(Enums.Page.Result);

        Assert.Equal(p_share, Game.Obj("Panel_Result/Screen/Texture").GetComponent<UITexture>().mainTexture.name);
        for (int i = 1; i <= 11; i++)
            Assert.Equal(i <= p_height, Game.Shown(string.Format("Panel_Result/Screen/Burgers/Burgers ({0})", i)));
        Assert.Equal(p_height > 0, Game.Shown("Panel_Result/Screen/Score_Box"));
        Assert.Equal(p_height > 0, Game.Shown("Panel_Result/Screen/Burgers/Label_Count"));
        Assert.Equal(p_height * 100f, Game.Obj("Panel_Result/Screen/Score_Box").transform.localPosition.y);
        Game.Tap("Panel_Result/Button_OK");
    }
}
