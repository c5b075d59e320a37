/*
 * Loads MainScene and checks LoadGameConfigDB's lookups: level 1 gives AutoID 1, a level 30 past
 * the end falls back to the last row, the egg list holds 10 rows with ID 5 at index 5, and
 * language row 18 carries both texts.
 */
using Xunit;

public class ConfigTests
{
    [Fact]
    public void J2_MainSceneLoadsTheFourTablesAndAnswersLookups()
    {
        Game.Start();
        LoadGameConfigDB db = LoadGameConfigDB.Instance;
        int last = db.m_DifficultyDataTable.m_DifficultyDataTableList.Count;
        Assert.Equal(1, db.GetDifficultyDataTableInfo(1).AutoID);
        Assert.Equal(last, db.GetDifficultyDataTableInfo(last + 30).AutoID);
        Assert.Equal(10, db.GetEggPrefabList().Count);
        Assert.Equal(5, db.GetEggPrefabList()[5].ID);
        Assert.Equal(GameEggConditionEnum.Coin, db.GetGameEggDataTableInfo(1).m_GameEggConditionEnum);
        Assert.Equal("Start", db.GetLanguageInfo(18).LaunguageEN);
        Assert.Equal("开始生产", db.GetLanguageInfo(18).LaunguageCH);
    }
}
