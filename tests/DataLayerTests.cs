/*
 * Exercises the data layer without playing the game. It covers the table loader, BSON packets
 * through CPacket, XML and tab-separated tables, the item bag's reading of packets, and the number
 * format of place strings. Tables and managers are static singletons, so the engine is reset
 * around every test and the assembly runs its tests one at a time.
 */
using System;
using System.Globalization;
using HELLO_HERO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataLayerTests : IDisposable
{
	public DataLayerTests()
	{
		// Reset in the constructor as well as in Dispose, so neither an earlier class's objects
		// nor this test's own carry over.
		Engine.Reset();
	}

	public void Dispose()
	{
		Engine.Reset();
	}

	[Fact]
	public void LoaderFillsEveryTableAsLoginMainRunsIt()
	{
		ResourceManager resources = new GameObject("ResourceManager").AddComponent<ResourceManager>();
		TextAsset systemMessages = resources.RetrieveObject<TextAsset>("Resources/XMLInPackage/InGameSystemMessageTable");
		// The system message table is loaded first, on its own. The lookup must give a text other
		// than its key, since a missing string comes back as its own name.
		DataTable.InitializeTable(systemMessages.ToString(), "InGameSystemMessage");
		Assert.NotEqual("versionCheck", InGameSystemMessage.GetPropertyFromLanguage("versionCheck"));

		DataTable loader = new GameObject("DataTable").AddComponent<DataTable>();
		// The loader works over frames: right after the call it is not complete, and frames are
		// run until it reports that it is, up to 500 of them.
		DataTable.Instance.LoadTableFromPCIenumerator();
		Assert.False(loader.IsLoadingComplete());
		Frames.RunUntil(() => DataTable.Instance.IsLoadingComplete());

		Assert.True(DataTable.Instance.tableTotalCount > 40);
		Assert.Equal("BGM_Title", Table<GlobalTableData>.GetProperty("LoginBGM").StringNote);
		Assert.Equal("Please enter your ID.", InGameMessageTable.GetPropertyFromLanguage("InputID"));
		HeroTableData hero = HeroTable.Instance.Table[0];
		// Lookup by ID must give the very row object the table's list holds.
		Assert.Same(hero, HeroTable.GetProperty(hero.ID));
		Assert.False(string.IsNullOrEmpty(hero.name));
		Assert.NotEmpty(ItemTable.Instance.Table);
		Assert.NotEmpty(InvasionBossTable.Instance.Table);
	}

	[Fact]
	public void PacketCarriesModelBodyUnchanged()
	{
		S2C_UserInfo sent = new S2C_UserInfo();
		sent.nickname = "tester";
		sent.gold = 1200;
		// 63890000000 is above the int range of 2147483647, so this checks that a 64-bit field
		// keeps its value through the BSON round trip.
		sent.adv_play_point_charge_time = 63890000000L;
		sent.attackPoint = 345;
		sent.questInfos = new QuestInfo[] { new QuestInfo { questID = 7, starLevels = 3, resetCount = 1 } };
		sent.accountInfo = new AccountInfo { level = 12, exp = 50, ItemInvenCount = 80 };

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sent, PacketType.Login);
		S2C_UserInfo received = packet.GetBsonPacket<S2C_UserInfo>();

		Assert.Equal("tester", received.nickname);
		Assert.Equal(1200, received.gold);
		Assert.Equal(63890000000L, received.adv_play_point_charge_time);
		Assert.Equal(345, received.attackPoint);
		// Quest 7 was sent with resetCount 1 and starLevels 3, and both lookups go through the
		// received quest list.
		Assert.Equal(1, received.GetQuestInfoRestTimes(7));
		Assert.Equal(3, received.GetQuestInfo(7).starLevels);
		Assert.Equal(12, received.accountInfo.level);
		Assert.Equal(80, received.accountInfo.ItemInvenCount);
	}

	[Fact]
	public void MissingRowIsNullAndMissingStringShowsItsName()
	{
		// A one-row table: a missing name or ID gives null, and GetNote of a missing name gives -1
		// rather than failing.
		HELLO_HERO.DataTable.InitializeTable("<GlobalTable><GlobalTables><GlobalTable ID=\"1\" Name=\"MaxHeroLevel\" Note=\"60\" /></GlobalTables></GlobalTable>", "GlobalTable");
		Assert.Equal(60, GlobalTable.GetNote("MaxHeroLevel"));
		Assert.Null(Table<GlobalTableData>.GetProperty("NoSuchRow"));
		Assert.Null(Table<GlobalTableData>.GetProperty(99));
		Assert.Equal(-1, GlobalTable.GetNote("NoSuchRow"));

		HELLO_HERO.DataTable.InitializeTable("<InGameMessageTable><InGameMessages><InGameMessage ID=\"1\" Name=\"InputID\" Text=\"Type an ID\" /></InGameMessages></InGameMessageTable>", "InGameMessageTable");
		Assert.Equal("Type an ID", InGameMessageTable.GetPropertyFromLanguage("InputID"));
		// A missing string gives back its own name, so a screen shows the key rather than nothing.
		Assert.Equal("NoSuchString", InGameMessageTable.GetPropertyFromLanguage("NoSuchString"));
	}

	[Fact]
	public void MissingFileGivesNoTable()
	{
		Assert.Null(XmlDataTable.Load<GlobalTable>("XMLInPackage/NoSuchTable"));

		MonsterTable monsters = new GameObject("MonsterTable").AddComponent<MonsterTable>();
		// A monster table number with no file leaves the table empty, and lookups give null.
		monsters.ReadFile("MonsterTable_9999");
		Assert.Empty(monsters.Table);
		Assert.Null(MonsterTable.GetProperty(1));
	}

	[Fact]
	public void TextTableReadsColumnsByName()
	{
		// The header row names the columns. The trailing empty line is no row, so RowCount is 2;
		// the cell "x" reads as 0 by GetInt, and an unknown column reads as the empty string.
		TextDataTable table = new TextDataTable("ID\tName\tHP\r\n3001\tSlime\t120\r\n3002\tGoblin\tx\r\n\r\n");
		Assert.Equal(2, table.RowCount);
		Assert.Equal("Goblin", table.GetString(1, "Name"));
		Assert.Equal(120, table.GetInt(0, "HP"));
		Assert.Equal(0, table.GetInt(1, "HP"));
		Assert.Equal(string.Empty, table.GetString(0, "NoSuchColumn"));
	}
	[Fact]
	public void InventoryItemsTableIdTakesItsEnchantOnce()
	{
		// Rows 2001 to 2003 are made inventory items, so each step of the enchant has a row of its
		// own.
		new GameObject("ItemTable").AddComponent<ItemTable>();
		foreach (int id in new[] { 2001, 2002, 2003 })
			ItemTable.GetProperty(id).ItemType = ItemTypeEnum.kInventory;
		ItemInven inven = new GameObject("ItemInven").AddComponent<ItemInven>();

		// An inventory item of the second step (2001's row, enchant 2), then two changes of the bag.
		S2C_Item_Inven bag = new S2C_Item_Inven();
		bag.item = new[] { new ItemInfo { uid = 1, item_table_id = 2001, enchant = 2, stack_count = 1 }, new ItemInfo { uid = 2, item_table_id = 2004, stack_count = 5 } };
		CPacket packet = new CPacket();
		packet.AddBsonPacket(bag, PacketType.Item_Inven);
		inven.Recv_S2C_Item_Inven(packet);
		// Each change adds another item (uids 3 and 4). If a reading of the bag applied uid 1's
		// enchant again, its row would move past 2002.
		for (int uid = 3; uid <= 4; uid++)
		{
			S2C_Item_Changed change = new S2C_Item_Changed();
			change.addItems = new[] { new ItemInfo { uid = uid, item_table_id = 2005, stack_count = 1 } };
			packet = new CPacket();
			packet.AddBsonPacket(change, PacketType.Item_Changed);
			inven.Recv_S2C_Item_Change(packet);
		}

		Assert.Equal(2002, inven.GetItemInfo(1).item_table_id);
	}

	[Fact]
	public void UserInfoReadsWithTheQuestLobbyUpAndNoTownLobby()
	{
		S2C_UserInfo sent = new S2C_UserInfo();
		sent.accountInfo = new AccountInfo { level = 12, heroInvenCount = 30 };
		CPacket packet = new CPacket();
		packet.AddBsonPacket(sent, PacketType.User_Info);
		new GameObject("QuestLobbyUI").AddComponent<QuestLobbyUI>();
		// The quest lobby exists while the town lobby's instance is null, and the account's fields
		// must still read back.
		TownLobbyUI.Instance = null;

		AccountInfo received = packet.GetBsonPacket<S2C_UserInfo>().accountInfo;

		Assert.Equal(30, received.heroInvenCount);
		Assert.Equal(12, received.level);
	}

	[Fact]
	public void TownPlacesReadAndWriteWithDotsOnACommaDecimalLocale()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German formatting writes decimals with a comma, which would clash with the commas that
		// split the coordinates. The strings must therefore read and write the same way under it.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			TownTableData town = new TownTableData();
			town.PlacePos = new[] { "1.5,2.25,-3" };
			town.PlaceRot = new[] { "0,0.5,0,1" };

			Assert.Equal(2.25f, town.placePos[0].y);
			Assert.Equal(0.5f, town.placeRot[0].y);
			// Written back with two decimals each, so -3 becomes -3.00, with a dot whatever the
			// culture.
			Assert.Equal("1.50,2.25,-3.00", town.PlacePos[0]);
		}
		finally
		{
			// The culture is restored even on a failed assert, so later tests keep it.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void QuestMonsterPlaceReadsAndWritesAlikeUnderAnyCulture()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		try
		{
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			QuestMonsterTableData place = new QuestMonsterTableData { CreationPos = "1.5,0,-2.25" };
			Assert.Equal(-2.25f, place.creationPos.z);
			// Same rule for a quest monster's place: -2.25 is read from the string and written
			// back as "1.50,0.00,-2.25".
			Assert.Equal("1.50,0.00,-2.25", place.CreationPos);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}
}
