using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashLoadsTheMainMenuAfterThreeSeconds()
	{
		Do("wait 2.9");
		Assert.Equal("Splash", Engine.Scene);
		Do("wait 0.1");
		Assert.Equal("MainMenu", Engine.Scene);
	}
}
