/*
 * Plays two puzzle rooms end to end through the Scene test harness. Each test starts a room, adds
 * the door components by hand and links their fields, runs a frame, then replays a player's taps
 * and drags and asserts the room state and sprite scale after each step. Room 43 shares one stick
 * item between two stick wrappers and a tree. Room 79 pulls a lever again and again while the test
 * sets the wheel's end flags.
 */
using UnityEngine;
using Xunit;

public class Rooms43And79Tests
{
	/// <summary>
	/// Builds one stick wrapper with its stick hidden. It also puts a fresh log object into the
	/// given slot of the controller's logs array, so each wrapper owns the log it clears.
	/// </summary>
	static Door043Stick Stick(string name, PickedItem stickItem, Door043Controller logs, int log)
	{
		Door043Stick stick = Scene.Control<Door043Stick>(name);
		stick.controller = Scene.Room;
		stick.stickItem = stickItem.gameObject;
		stick.stick = Scene.Object(name + "Stick");
		stick.stick.SetActive(false);
		stick.log = logs.logs[log] = Scene.Object("Log" + log);
		return stick;
	}

	[Fact]
	public void Room43OpensWhenBothSticksLeverTheLogsAway()
	{
		Scene.Start(43);
		Door043Controller logs = Scene.Room.gameObject.AddComponent<Door043Controller>();
		logs.logs = new GameObject[2];
		logs.i = 3;
		Door043Tree tree = Scene.Add<Door043Tree>("Tree");
		tree.controller = Scene.Room;
		PickedItem stickItem = Scene.Item("StickItem");
		stickItem.GetComponent<Collider>().enabled = false;
		stickItem.transform.localPosition = new Vector3(0, 2, 0);
		tree.stick = stickItem.gameObject;
		Door043Stick first = Stick("Stick1Wrapper", stickItem, logs, 0);
		Door043Stick second = Stick("Stick2Wrapper", stickItem, logs, 1);
		Scene.Frame();
		first.uiItem.Press(Scene.Screen(Vector2.zero));
		Assert.False(first.stick.activeSelf);
		// Two taps on the tree, half a second apart, make the shared stick item clickable, which
		// the collider assert below checks.
		for (int tap = 0; tap < 2; tap++)
		{
			tree.TouchTree();
			Scene.Run(0.5f);
		}
		Assert.True(stickItem.GetComponent<Collider>().enabled);
		Scene.Use(stickItem);
		// A 0.8 drag is expected to leave the wrapper unrotated with the state at 3, while the
		// shorter 0.4 drag after it clears log 0 and, a second later, the state reads 7.
		Scene.Drag(first.uiItem, Vector2.zero, new Vector2(0, -0.8f));
		Assert.Equal(0, first.transform.localEulerAngles.z);
		Assert.Equal(3, Scene.State);
		Scene.Drag(first.uiItem, Vector2.zero, new Vector2(0, -0.4f));
		Scene.Run(1);
		Assert.False(logs.logs[0].activeSelf);
		Assert.Equal(7, Scene.State);
		Scene.AssertClosed();
		stickItem.Click();
		second.uiItem.Press(Scene.Screen(Vector2.zero));
		Assert.Equal(4, Scene.State);
		Scene.Drag(second.uiItem, Vector2.zero, new Vector2(0, -0.5f));
		Scene.AssertOpened(44);
	}

	[Fact]
	public void Room79LeverFlipsAndHintsFromTheWheelsEnds()
	{
		Scene.Start(79);
		Door079lever lever = Scene.Add<Door079lever>("Lever");
		lever.controller = Scene.Room;
		lever.wheelController = Scene.Add<Door079Wheel>("Wheel");
		Scene.Frame();
		// The first pull, with neither end flag set, flips the sprite's x scale to -1 and gives
		// state 2. With isEndLeft set, the pull flips it back to 1 and gives state 3, and the next
		// pull returns to 2.
		lever.Lever();
		Assert.Equal(-1, lever.GetComponent<tk2dSprite>().scale.x);
		Assert.Equal(2, Scene.State);
		lever.wheelController.isEndLeft = true;
		lever.Lever();
		Assert.Equal(1, lever.GetComponent<tk2dSprite>().scale.x);
		Assert.Equal(3, Scene.State);
		lever.Lever();
		Assert.Equal(2, Scene.State);
		lever.wheelController.isEndRight = true;
		lever.Lever();
		lever.Lever();
		Assert.Equal(3, Scene.State);
	}
}
