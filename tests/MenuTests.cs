using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void Splash()
	{
		GameObject leaf1 = Make("leaf_1", 0, -3, typeof(SpriteRenderer));
		GameObject leaf2 = Make("leaf_2", 0, -3, typeof(SpriteRenderer));
		leaf1.GetComponent<SpriteRenderer>().enabled = leaf2.GetComponent<SpriteRenderer>().enabled = false;
		GameObject logo = Make("logo", typeof(Telsafen2D_Splash));

		Engine.Frame();
		Assert.True(Printed("ad banner shown"));
		Assert.Equal(0, logo.transform.localScale.x);
		Engine.Run(0.5f);
		Assert.InRange(logo.transform.localScale.y, 0.3f, 0.7f);
		Assert.False(leaf1.GetComponent<SpriteRenderer>().enabled);

		Engine.Run(0.5f);
		Assert.Equal(1, logo.transform.localScale.x, 3);
		Assert.True(leaf1.GetComponent<SpriteRenderer>().enabled && leaf2.GetComponent<SpriteRenderer>().enabled);
		Engine.Run(0.2f);
		Assert.InRange(leaf1.transform.position.y, -2.9f, 1.5f);
		Engine.Run(0.7f);
		Assert.Equal("(-0.246, 1.574, 0)", leaf1.transform.position.ToString());
		Assert.Equal("(-0.496, 1.784, 0)", leaf2.transform.position.ToString());
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Printed("load level 1"));
	}
}
