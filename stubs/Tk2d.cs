// Stand-in for 2D Toolkit (tk2d), which is not served by NuGet here: the sprite, the UI item
// and its touch, the UI manager and the drag item, with only the members the scripts call.
// The host presses, moves and releases a touch on a tk2dUIItem with Press, Move and Release.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A sprite: its color, scale and flip, and its sprite id; names map to ids through its collection.</summary>
public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public bool FlipY;
	public int spriteId;
	public List<string> collection = new List<string>();

	public void SetSprite(int id) { spriteId = id; }

	public void SetSprite(string spriteName)
	{
		if (!collection.Contains(spriteName)) collection.Add(spriteName);
		spriteId = collection.IndexOf(spriteName);
	}
}

public struct tk2dUITouch
{
	public Vector2 position;
}

/// <summary>A touchable item: pressing raises OnDown; releasing raises OnRelease, OnUp and OnClick.</summary>
public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown, OnUp, OnClick, OnRelease;
	public tk2dUITouch Touch;

	/// <summary>Host: a touch goes down on this item at the given screen position.</summary>
	public void Press(Vector2 screenPosition)
	{
		Touch.position = screenPosition;
		tk2dUIManager.Instance.pressedItem = this;
		OnDown?.Invoke();
	}

	/// <summary>Host: the held touch moves to the given screen position.</summary>
	public void Move(Vector2 screenPosition)
	{
		Touch.position = screenPosition;
	}

	/// <summary>Host: the touch is lifted.</summary>
	public void Release()
	{
		tk2dUIManager.Instance.pressedItem = null;
		OnRelease?.Invoke();
		OnUp?.Invoke();
		OnClick?.Invoke();
	}
}

/// <summary>The UI manager: OnInputUpdate is raised each frame while a touch is held.</summary>
public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager instance;
	internal tk2dUIItem pressedItem;
	public event Action OnInputUpdate;

	static tk2dUIManager()
	{
		Host.OnNewScene += () => instance = null;
	}

	public static tk2dUIManager Instance
	{
		get { return instance ?? (instance = new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>()); }
	}

	public static tk2dUIManager Instance__NoCreate { get { return instance; } }

	public Camera GetUICameraForControl(GameObject control) { return Camera.main; }

	void Update()
	{
		if (pressedItem != null) OnInputUpdate?.Invoke();
	}
}

public class tk2dUIBaseItemControl : MonoBehaviour
{
	public tk2dUIItem uiItem;
}

/// <summary>Drags its object with the touch while the item is held.</summary>
public class tk2dUIDragItem : tk2dUIBaseItemControl
{
	Vector3 offset;
	bool isDragging;

	void OnEnable()
	{
		if (uiItem)
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		ButtonRelease();
	}

	Vector3 TouchWorldPosition()
	{
		Vector3 v = tk2dUIManager.Instance.GetUICameraForControl(gameObject).ScreenToWorldPoint(uiItem.Touch.position);
		v.z = transform.position.z;
		return v;
	}

	void ButtonDown()
	{
		if (!isDragging) tk2dUIManager.Instance.OnInputUpdate += UpdatePosition;
		isDragging = true;
		offset = transform.position - TouchWorldPosition();
	}

	void UpdatePosition()
	{
		transform.position = TouchWorldPosition() + offset;
	}

	public void ButtonRelease()
	{
		if (isDragging && tk2dUIManager.Instance__NoCreate != null) tk2dUIManager.Instance.OnInputUpdate -= UpdatePosition;
		isDragging = false;
	}
}

namespace tk2dUI
{
	/// <summary>The namespace alone: the scripts name it and use nothing from it.</summary>
	internal class Namespace { }
}

namespace tk2dRuntime.TileMap
{
	/// <summary>The namespace alone: the scripts name it and use nothing from it.</summary>
	internal class Namespace { }
}
