using UnityEngine;
using Xunit;

public class RoomCoreTests
{
	static Door012Rope Rope()
	{
		Scene.Start(12);
		Door012Rope rope = Scene.Add<Door012Rope>("Rope");
		rope.controller = Scene.Room;
		rope.cargo = Scene.Object("Cargo");
		return rope;
	}

	[Fact]
	public void Room12OpensWhenTheKnifeCutsTheRope()
	{
		Door012Rope rope = Rope();
		PickedItem knife = Scene.Item("Knife");
		Scene.Frame();
		rope.Cut();
		knife.Click();
		Scene.Run(1);
		Assert.True(knife.transform.localScale.y < 1);
		Assert.Null(Scene.Manager.GetInventoryController().GetActiveItem());
		knife.Click();
		Assert.Same(knife, Scene.Manager.GetInventoryController().GetActiveItem());
		rope.Cut();
		Assert.False(knife.gameObject.activeSelf);
		Assert.True(Scene.Manager.GetInventoryController().cells[0].IsCellEmpty());
		Scene.AssertOpened(13);
	}
}
