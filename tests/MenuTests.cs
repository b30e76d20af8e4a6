using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	[Fact]
	public void FirstStartSelectsTheRifleAndUnlocksTheFirstLevels() {
		Play.Start("MainMenu");
		Host.Wait(1);
		Assert.Equal("Rifle", PlayerPrefs.GetString("Selected Gun"));
		Assert.Equal("Rifle", GameConstants.SelectedWeaponName);
		Assert.Equal(1, PlayerPrefs.GetInt("l1m1"));
		Assert.Equal(1, PlayerPrefs.GetInt("l3m1"));
		Assert.True(GameObject.Find("PlayButton").activeSelf);
	}
}
