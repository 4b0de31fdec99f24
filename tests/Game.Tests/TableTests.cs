/*
 * Checks that the data tables load and that their getters return known values: in two languages,
 * past the end of a table, and when a table is loaded on demand.
 */
using Xunit;

public class TableTests
{
	[Fact]
	public void EveryTableTheJobsReadLoadsAndAnswers()
	{
		if (Game.Isolate()) return;
		TableMgr.LoadAll();
		Assert.Equal(2000, TableMgr.fighter[0].HP);
		Assert.Equal(1, TableMgr.fighter[0].Group);
		Assert.Equal("Infantry", TableMgr.npc[0].UnitName);
		Assert.Equal(60, TableMgr.mission[3].LimitedTime);
		Assert.NotNull(TableMgr.episode);
		Assert.NotNull(TableMgr.mission_text);
		Assert.NotNull(TableMgr.itemDropBox);
		Assert.NotNull(TableMgr.itemDropRate);
		TableMgr.language = TableMgr.Language.English;
		Assert.Equal("Store", TableMgr.Text_UIGetText(5));
		TableMgr.language = TableMgr.Language.Spanish;
		Assert.Equal("Tienda", TableMgr.Text_UIGetText(5));
		// An index equal to text_ui.Length is one past the end and gives an empty string.
		Assert.Equal(string.Empty, TableMgr.Text_UIGetText(TableMgr.text_ui.Length));
	}

	[Fact]
	public void EpisodeAndMissionTextsLoadTheirOwnTables()
	{
		if (Game.Isolate()) return;
		TableMgr.language = TableMgr.Language.English;
		// This test never calls LoadAll, so the getters must load their tables themselves.
		Assert.NotEqual(string.Empty, TableMgr.EpisodeGetText(0));
		Assert.Equal("Dogfight", TableMgr.MissionText_MissTitle(4));
	}
}
