using UnityEngine;

public class InventoryCell : MonoBehaviour {
	public PickedItem item;

	public bool IsCellEmpty(){
		return item == null;
	}

	//true - предмет израсходован, false - предмет остаётся в комнате
	public void ExtractItem(bool destroy){
		PickedItem extracted = item;
		item = null;
		if (destroy) {
			extracted.DestroyItem();
		}
	}
}
