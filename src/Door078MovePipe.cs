/*
 * Lets the player drag or tap one pipe piece on the 4x4 field. A release near the piece's home
 * spot rotates the pipe in its cell. A release near another piece swaps the two pieces, their
 * cells and the pipes each cell holds; the field then refreshes every saved position and re-tests
 * the grid. The hint is updated after every release.
 */
using UnityEngine;

public class Door078MovePipe : tk2dUIBaseItemControl {
    public tk2dUIManager uiManager;
    bool isBtnActive = false;
    GameManager gameManager;
    public RoomController controller;
    Vector3 startPos;
    public GameObject[] pipes;
    public Cell cell;
    Vector3 prePipePos;
    public FieldController fieldController;
    Cell preCell;
    public Pipe prePipe;

    Vector3 offset = Vector3.zero;

    // Start is called before the first frame update
    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        startPos = transform.localPosition;
        CheckPos();
    }

    /// <summary>
    /// Snapshot of the home spot, cell and Pipe, which other pieces read during a swap; it must be
    /// refreshed after every swap.
    /// </summary>
    public void CheckPos() {
        prePipePos = transform.localPosition;
        preCell = cell;
        prePipe = gameObject.GetComponent<Pipe>();
    }

    public void OnEnable() {
        if (uiItem) {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    public void OnDisable() {
        if (uiItem) {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }
        if (isBtnActive) {
            if (tk2dUIManager.Instance__NoCreate != null) {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition() {
        Vector3 v = CalculateNewPos();
        v.z = transform.position.z;
        transform.position = v;
    }

    Vector3 CalculateNewPos() {
        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        Vector3 v = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
        v.z = transform.position.z;
        v += offset;

        return v;
    }

    public void ButtonDown() {
        if (!isBtnActive) {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -4);

        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);

        isBtnActive = true;

        offset = Vector3.zero;
        Vector3 v = CalculateNewPos();
        offset = transform.position - v;
    }

    public void ButtonRelease() {
        if (isBtnActive) {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;

        // The home check uses local positions, while the swap search below compares world
        // positions.
        if(Vector2.Distance(transform.localPosition, prePipePos) < 0.3f) {
            cell.RotatePipe();
            transform.localPosition = prePipePos;
        } else {
            // Reads pipes[0] to pipes[14], so the array needs at least 15 entries; the first piece
            // within 0.3 wins.
            for (int i = 0; i < 15; i++) {
                if (Vector2.Distance(transform.position, pipes[i].transform.position) <= 0.3f) {
                    // Swap: each piece takes the other's saved home, each cell takes the other's
                    // pipe, and each piece takes the other's cell. The saved pre values are read
                    // here before CheckPos refreshes them.
                    transform.localPosition = pipes[i].GetComponent<Door078MovePipe>().prePipePos;
                    pipes[i].transform.localPosition = prePipePos;
                    cell.pipe = pipes[i].GetComponent<Door078MovePipe>().prePipe;
                    pipes[i].GetComponent<Door078MovePipe>().cell.pipe = prePipe;
                    cell = pipes[i].GetComponent<Door078MovePipe>().preCell;
                    pipes[i].GetComponent<Door078MovePipe>().cell = preCell;

                    // Refreshes the saved homes of all pieces and re-reads each cell's sides
                    // before the test, since cell.pipe changed.
                    fieldController.CheckPos();

                    fieldController.CheckCombination();
                    break;
                }
            }

            // After a swap, prePipePos already holds the new slot, so the piece stays there; with
            // no match it snaps back home.
            transform.localPosition = prePipePos;
        }
        
        fieldController.Tutorial();
    }

}
