public enum TownBattleEnemmyChangeResult
{
	kSuccess, // Success.
	kNotEnoughGold, // Not Enough gold.
	kNotEnoughGem, // Not Enough gem.
}
