/*
 * Sets progress and settings in UserPrefs, saves, starts a new run and loads, then expects each
 * value back; the zero-coin case checks that 0 survives as well as 100.
 */
using Xunit;

public class SaveTests : GameTest
{
	[Theory]
	[InlineData(0)]
	[InlineData(100)]
	public void SettingsAndProgressComeBackInANewRun(int coins)
	{
		UserPrefs.coins = coins;
		UserPrefs.gridFourGameLock = true;
		UserPrefs.isReview = true;
		UserPrefs.countForReview = 2;
		UserPrefs.swarmFirstLaunch = true;
		UserPrefs.Save();

		NewRun();
		UserPrefs.Load();

		Assert.Equal(coins, UserPrefs.coins);
		Assert.True(UserPrefs.gridFourGameLock);
		// Never set here, so it must load as false.
		Assert.False(UserPrefs.gridFiveGameLock);
		Assert.True(UserPrefs.isReview);
		Assert.Equal(2, UserPrefs.countForReview);
		Assert.True(UserPrefs.swarmFirstLaunch);
	}
}
