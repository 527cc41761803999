/*
 * Runs rooms 72 to 78. Small helpers make hidden sprites, read a renderer flag, switch off
 * colliders and sweep the mouse along an arc about the origin. Rooms 73, 74 and 77 use them to
 * build chains of components whose colliders come on one after another. Room 72 moves a rigid body
 * by device tilt, and room 75 fills five tool slots. The two room 78 tests lay out a 4 by 4 pipe
 * field whose connection arrays are ordered north, east, south, west; they check that a path
 * joining both inlets to the outlet opens the door and a closed loop does not.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Rooms72To78Tests
{
	/// <summary>
	/// Objects made here exist but draw nothing until a puzzle step turns the renderer on.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent = null)
	{
		GameObject o = Scene.Object(name, parent);
		o.GetComponent<Renderer>().enabled = false;
		return o;
	}

	static bool On(Component c) { return c.GetComponent<Renderer>().enabled; }

	static void Off(Component c) { c.GetComponent<Collider>().enabled = false; }

	/// <summary>Turns the mouse round the origin from one angle to another, a step a frame, then holds it one frame.</summary>
	static void Turn(float from, float to, int frames)
	{
		for (int i = 0; i <= frames; i++)
		{
			// Straight interpolation in degrees, turned into radians: Turn(0, 80, 10) sets 0, 8,
			// 16 and so on up to 80 degrees, eleven points in all.
			double a = (from + (to - from) * i / frames) * Math.PI / 180;
			Input.mousePosition = Scene.Screen(new Vector2((float)Math.Cos(a), (float)Math.Sin(a)));
			Scene.Frame();
		}
		Scene.Frame();
	}

	[Fact]
	public void Room72OpensWhenTheHandleIsTiltedOntoItsPlace()
	{
		Scene.Start(72);
		GameObject handle = Scene.Object("Handle");
		handle.transform.position = new Vector3(-1, 0);
		// The handle gets a 2D body and collider so tilt can move it.
		handle.AddComponent<Rigidbody2D>();
		handle.AddComponent<Collider2D>();
		handle.AddComponent<Door072DragRigidBody2D>();
		var place = Scene.Add<Door072HandleController>("Place");
		place.handle = handle;
		place.controller = Scene.Room;
		Scene.Frame();
		// Tilting left for half a second pushes the handle past x = -1 and leaves the door closed;
		// tilting right carries it onto its place.
		Input.acceleration = new Vector3(-1, 0);
		Scene.Run(0.5f);
		Assert.True(handle.transform.position.x < -1);
		Assert.Equal(0, Scene.Manager.GetDoorState());
		Input.acceleration = new Vector3(1, 0);
		Scene.AssertOpened(73);
		// Once placed, the handle is expected at (0, 0, -1) with a static body.
		Assert.Equal(new Vector3(0, 0, -1), handle.transform.position);
		Assert.Equal(RigidbodyType2D.Static, handle.GetComponent<Rigidbody2D>().bodyType);
	}

	[Fact]
	public void Room73OpensWhenTheScrewedPedalsReachTheNacelle()
	{
		RoomController room = Scene.Start(73);
		PickedItem key = Scene.Item("KeyItem");
		var screws = new[] { Hidden("Screw1").AddComponent<Door073Screw>(), Hidden("Screw2").AddComponent<Door073Screw>() };
		var check = Scene.Add<Door073ScrewController>("Screws");
		var pedals = Scene.Control<Door073Items>("Pedals");
		var nacelle = Scene.Add<Door073Nacelle>("Nacelle");
		// Only the first screw starts clickable; each screw's nextCollider names what it turns on
		// next, the second screw and then the key.
		Off(key); Off(screws[1]); Off(pedals); Off(nacelle);
		foreach (var s in screws) { s.controller = room; s.screwController = check; }
		screws[0].nextCollider = new[] { screws[1].gameObject };
		screws[1].nextCollider = new[] { key.gameObject };
		check.screw1 = screws[0].gameObject;
		check.screw2 = screws[1].gameObject;
		check.pedalMechanismItem = pedals.gameObject;
		check.keyItem = key.gameObject;
		check.controller = pedals.controller = nacelle.controller = room;
		pedals.transform.position = new Vector3(-1, -1);
		pedals.obj = Hidden("PedalsPlace");
		pedals.obj.transform.position = new Vector3(1, 1);
		pedals.nextCollider = nacelle.gameObject;
		nacelle.switchLevelRegion = Scene.Object("Region");
		// The screw item is used once per screw; the key then tightens them in the same order and
		// is clicked again before the second.
		Scene.Use("ScrewItem");
		screws[0].Screw();
		Scene.Use("ScrewItem");
		screws[1].Screw();
		Scene.Use(key);
		screws[0].Screw();
		key.Click();
		screws[1].Screw();
		Assert.True(pedals.GetComponent<Collider>().enabled);
		// A drop at (0, 1) misses the place at (1, 1), so the pedals return to (-1, -1) and the
		// nacelle stays unclickable.
		Scene.Drag(pedals.uiItem, new Vector2(-1, -1), new Vector2(0, 1));
		Assert.Equal(new Vector3(-1, -1), pedals.transform.position);
		Assert.False(nacelle.GetComponent<Collider>().enabled);
		Scene.Drag(pedals.uiItem, new Vector2(-1, -1), new Vector2(1, 1));
		Assert.True(nacelle.GetComponent<Collider>().enabled);
		nacelle.Click();
		Scene.AssertOpened(74);
	}

	[Fact]
	public void Room74OpensWhenTheHandleWindsTheCapUp()
	{
		RoomController room = Scene.Start(74);
		var hook = Hidden("Hook").AddComponent<Door074Hook>();
		PickedItem screw = Scene.Item("Screw");
		var handle = Scene.Add<Door074Handle>("Handle");
		var ball = Hidden("Ball").AddComponent<Door074BallInHandle>();
		PickedItem ballItem = Scene.Item("BallItem", false);
		var slot = Scene.Control<Door074BallInBox>("BoxSlot");
		PickedItem box = Scene.Item("BallInBox", false);
		var button = Scene.Control<Door074Button>("Button");
		hook.controller = handle.controller = ball.controller = slot.controller = button.controller = room;
		hook.screw = screw.gameObject;
		handle.ballItem = ballItem.gameObject;
		handle.ball = ball.gameObject;
		handle.ballInBox = slot.gameObject;
		handle.chain = Scene.Object("Chain");
		handle.chain.transform.position = new Vector3(0, 2);
		handle.cap = Scene.Object("Cap");
		handle.capOnChain = Scene.Object("CapOnChain");
		handle.capOnChain.SetActive(false);
		handle.switchLevelRegion = Scene.Object("Region");
		Off(screw); Off(slot);
		slot.GetComponent<Renderer>().enabled = false;
		// The slot at x = -0.69 and the button at (-0.82, -1) are the drag starts used below.
		slot.transform.position = new Vector3(-0.69f, 0);
		slot.box = box.gameObject;
		slot.button = button.gameObject;
		button.transform.position = new Vector3(-0.82f, -1);
		button.ballInBox = box;
		button.gameObject.SetActive(false);
		Scene.Frame();
		handle.OnDown();
		// Winding before the hook and screw are fitted leaves the chain at y = 2.
		Turn(0, 80, 10);
		handle.OnRelease();
		Assert.Equal(2f, handle.chain.transform.position.y);
		Scene.Use("HookItem");
		hook.AddedHook();
		Scene.Use(screw);
		handle.OnDown();
		handle.OnRelease();
		Scene.Frame();
		Scene.Use(ballItem);
		slot.AddedBall();
		// The ball slot is slid to the origin and the button dragged from x = -0.82 to 0, with a
		// second after each.
		Scene.Drag(slot.uiItem, new Vector2(-0.69f, 0), Vector2.zero);
		Scene.Run(1);
		Scene.Drag(button.uiItem, new Vector2(-0.82f, -1), new Vector2(0, -1));
		Scene.Run(1);
		box.Click();
		// a tap hangs the ball in its box on the chain; the next press winds the handle
		handle.OnClick();
		handle.OnDown();
		// Winding up to 80 degrees in 80 steps lifts the cap onto the chain; sweeping back to -85
		// degrees over 220 steps opens room 75.
		Turn(0, 80, 80);
		Assert.True(handle.capOnChain.activeSelf);
		Turn(80, -85, 220);
		Scene.AssertOpened(75);
	}

	[Fact]
	public void Room75OpensWhenAllFiveToolsAreInPlace()
	{
		RoomController room = Scene.Start(75);
		var check = Scene.Add<Door075InstrumentController>("Instruments");
		string[] names = { "Hammer", "Saw", "Pliers", "Wrench", "Axe" };
		var slots = names.Select(n => Hidden(n).AddComponent<Door075Instrument>()).ToArray();
		foreach (var s in slots) { s.controller = room; s.insctumentController = check; }
		check.instruments = slots.Select(s => s.gameObject).ToArray();
		check.controller = room;
		check.oldman = Scene.Object("OldMan");
		check.switchLevelRegion = Scene.Object("Region");
		// Only the hammer gets a Door075HummerItem; the other tools are selected by name.
		var hammer = Scene.Item("Hammer").gameObject.AddComponent<Door075HummerItem>();
		Scene.Use("Saw");
		// The saw stays hidden in the hammer's slot, but in its own slot it is accepted and the
		// state becomes 1.
		slots[0].AddedInstrument();
		Assert.False(On(slots[0]));
		slots[1].AddedInstrument();
		Assert.Equal(1, Scene.State);
		// The hammer's release handler runs before it is selected and put in its slot.
		hammer.OnRelease();
		Scene.Use(hammer.GetComponent<PickedItem>());
		slots[0].AddedInstrument();
		for (int i = 2; i < 5; i++)
		{
			Scene.Use(names[i]);
			slots[i].AddedInstrument();
		}
		// With all five tools placed, the old man is hidden and room 76 opens.
		Assert.False(check.oldman.activeSelf);
		Scene.AssertOpened(76);
	}

	[Fact]
	public void Room77OpensWhenTheAssembledMapIsPutInTheConsole()
	{
		RoomController room = Scene.Start(77);
		var map = Scene.Item("MapItem", false).gameObject.AddComponent<Door077Map>();
		var check = Scene.Add<Door077PuzzleController>("Puzzles");
		GameObject puzzle = Scene.Object("Puzzle");
		puzzle.transform.position = new Vector3(0, 6);
		var pieces = new Door077PuzzleItem[12];
		check.puzzles = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			GameObject place = check.puzzles[i] = Hidden("Place" + i, puzzle);
			// The places form a 4 by 3 grid: place i is at column i % 4 - 1.5 and row 2 - i / 4,
			// so place 5 sits at (-0.5, 1).
			place.transform.localPosition = new Vector3(i % 4 - 1.5f, 2 - i / 4);
			var p = pieces[i] = Scene.Control<Door077PuzzleItem>("Piece" + i, puzzle);
			// Pieces line up on y = -2 in steps of 0.4, piece 0 at x = -2.4 and piece 11 at 2.0.
			p.transform.localPosition = new Vector3(0.4f * i - 2.4f, -2);
			p.puzzleItem = place;
			p.puzzleController = check;
			p.controller = room;
		}
		check.items = pieces.Select(p => p.gameObject).ToArray();
		check.controller = map.controller = room;
		check.mapController = map;
		check.touch = Scene.Object("Touch");
		map.puzzle = puzzle;
		map.puzzleController = check;
		map.switchLevelRegion = Scene.Object("Region");
		Scene.Frame();
		map.ShowMap();
		Scene.Run(1.1f);
		// Piece 0 dropped on place 1 is refused, and neither place is drawn.
		Scene.Drag(pieces[0].uiItem, pieces[0].transform.position, check.puzzles[1].transform.position);
		Assert.False(On(check.puzzles[0].transform) || On(check.puzzles[1].transform));
		// Each piece is dragged from wherever it now is onto its own place.
		foreach (var p in pieces) Scene.Drag(p.uiItem, p.transform.position, p.puzzleItem.transform.position);
		Scene.Run(1.1f);
		// The finished map is clicked and put into the console.
		map.GetComponent<PickedItem>().Click();
		map.Console();
		Scene.AssertOpened(78);
	}

	[Fact]
	public void Room78OpensWhenThePipesJoinBothInletsToTheOutlet()
	{
		RoomController room = Scene.Start(78);
		var cap = Scene.Add<Door078Cap>("Cap");
		var field = Scene.Add<FieldController>("Field");
		var tutorial = Scene.Add<Door078Tutorial>("Tutorial");
		field.transform.position = new Vector3(0, 6.1f);
		// connections N, E, S, W row by row: cell 5 needs a turn, cells 6 and 9 a swap
		int[] v = { 1, 0, 1, 0 }, o = new int[4], t = { 0, 1, 1, 1 };
		// Read row by row, the path is 0 and 4 down the left, 3 and 7 down the right, and 10 and
		// 14 down to the outlet. It closes once cell 5 is turned to [0, 1, 0, 1] and the tee [0,
		// 1, 1, 1] from cell 9 sits in cell 6, joining 5, 7 and 10.
		int[][] start = { v, o, o, v, new[] { 1, 1, 0, 0 }, v, o, new[] { 1, 0, 0, 1 }, o, t, v, o, o, o, v, o };
		var cells = new Cell[16];
		var pipes = new Door078MovePipe[16];
		for (int i = 0; i < 16; i++)
		{
			var at = new Vector3(i % 4 - 1.5f, 1.5f - i / 4);
			var c = cells[i] = Scene.Add<Cell>("Cell" + i, field.gameObject);
			var p = pipes[i] = Scene.Control<Door078MovePipe>("Pipe" + i, field.gameObject);
			c.transform.localPosition = p.transform.localPosition = at;
			c.pipe = p.gameObject.AddComponent<Pipe>();
			c.pipe.connections = c.rightConnections = start[i];
			c.controller = p.fieldController = field;
			p.cell = c;
			p.controller = room;
		}
		// rightConnections is each cell's solved shape; only cells 5 and 6 differ from where they
		// start.
		cells[5].rightConnections = new[] { 0, 1, 0, 1 };
		cells[6].rightConnections = t;
		// Each pipe gets every other pipe's object.
		foreach (var p in pipes) p.pipes = pipes.Where(q => q != p).Select(q => q.gameObject).ToArray();
		field.cells = cells;
		field.pipe = pipes.Select(p => p.GetComponent<Pipe>()).ToArray();
		field.capController = cap;
		field.tutorialController = tutorial;
		int[] path = { 0, 4, 5, 6, 10, 14, 3, 7 };
		tutorial.cells = path.Select(i => cells[i]).ToArray();
		// The tutorial walks the path, but for cell 6 it points at the pipe from cell 9, where the
		// tee starts.
		tutorial.pipes = path.Select(i => field.pipe[i == 6 ? 9 : i]).ToArray();
		tutorial.touch = Scene.Object("Touch");
		cap.field = field.gameObject;
		cap.switchLevelRegion = Scene.Object("Region");
		cap.controller = room;
		Scene.Frame();
		cap.ShowField();
		cap.ShowField();
		Scene.Run(1.1f);
		Vector2 tee = pipes[9].transform.position;
		// A 0.5 drag to the right leaves the tee where it was.
		Scene.Drag(pipes[9].uiItem, tee, tee + new Vector2(0.5f, 0));
		Assert.Equal(tee, (Vector2)pipes[9].transform.position);
		// A one-point drag, a tap, turns pipe 5, but with the tee still in cell 9 the door stays
		// shut.
		Scene.Drag(pipes[5].uiItem, pipes[5].transform.position);
		Assert.Equal(0, Scene.Manager.GetDoorState());
		// Dropping the tee on cell 6 swaps it in, completes the path and opens room 79.
		Scene.Drag(pipes[9].uiItem, tee, pipes[6].transform.position);
		Assert.Same(field.pipe[9], cells[6].pipe);
		Scene.AssertOpened(79);
	}

	[Fact]
	public void Room78PipesTurnedIntoALoopThatMissesTheOutletLeaveTheDoorShut()
	{
		Scene.Start(78);
		var field = Scene.Add<FieldController>("Field");
		// N, E, S, W: the inlets 0 and 3, the outlet 14; turning cell 5 rings cells 0, 1, 5 and 4
		var shapes = new System.Collections.Generic.Dictionary<int, int[]> {
			[0] = new[] { 1, 1, 1, 0 }, [1] = new[] { 0, 0, 1, 1 }, [3] = new[] { 1, 0, 0, 0 },
			[4] = new[] { 1, 1, 0, 0 }, [5] = new[] { 0, 0, 1, 1 }, [14] = new[] { 0, 0, 1, 0 } };
		// Sixteen cells, with shapes only at 0, 1, 3, 4, 5 and 14; every other cell has no
		// connections.
		field.cells = Enumerable.Range(0, 16).Select(i =>
		{
			var c = Scene.Add<Cell>("Cell" + i, field.gameObject);
			c.pipe = c.gameObject.AddComponent<Pipe>();
			c.pipe.connections = shapes.TryGetValue(i, out int[] s) ? s : new int[4];
			c.controller = field;
			return c;
		}).ToArray();
		Scene.Frame();
		// For the ring 0, 1, 5, 4 to close, cell 5 must end up open north and west, [1, 0, 0, 1].
		// Inlet 3 and outlet 14 stay unjoined, so a second later the door is still shut.
		field.cells[5].RotatePipe();
		Scene.Run(1);
		Scene.AssertShut();
	}
}
