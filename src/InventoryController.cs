/*
 * Looks across the inventory cells: the active item is the one in the first cell whose item is in
 * state 3, DeselectAll drops selected items back to 2, and CleanUp destroys every held item.
 */
using UnityEngine;

public class InventoryController : MonoBehaviour {
	public InventoryCell[] cells;

	public PickedItem GetActiveItem(){
		InventoryCell cell = GetActiveCell();
		return cell != null ? cell.item : null;
	}

	public InventoryCell GetActiveCell(){
		foreach (InventoryCell cell in cells) {
			if (!cell.IsCellEmpty() && cell.item.currentState == 3) {
				return cell;
			}
		}
		return null;
	}

	public void DeselectAll(){
		foreach (InventoryCell cell in cells) {
			if (!cell.IsCellEmpty()) {
				cell.item.Deselect();
			}
		}
	}

	public void CleanUp(){
		foreach (InventoryCell cell in cells) {
			if (!cell.IsCellEmpty()) {
				cell.ExtractItem(true);
			}
		}
	}
}
