/*
 * Moves a UI panel sideways while it is dragged: only OnDrag acts. It adds the pointer's
 * horizontal pixel delta divided by 40 to the world x position, then clamps x to the range -29 to
 * 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;  // ← 忘れずに追加しましょう。

public class SkillPanel : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	//　初めに実行される.
	void Start () {
		
	}
	
	//　毎フレーム実行される.
	void Update () {
		
	}
	
	//　PointerDown　→　最初のIDragHandlerイベント.
	public void OnBeginDrag (PointerEventData eventData) {
		
	}
	
	//　ドラッグ時のイベント.
	public void OnDrag (PointerEventData eventData) {
		// オブジェクトの RectTransform　情報を取得
		RectTransform objectRectTransform = GetComponent<RectTransform>();
        
		//　ドラッグした「ピクセル数/40」の値を　position　に上書き（オブジェクトの移動処理）
 		objectRectTransform.position = objectRectTransform.position + new Vector3(eventData.delta.x/40,0,0);
		
		//範囲外に出せなくする処理
		if(this.GetComponent<RectTransform>().position.x > 1f){
			// E.g. x 0.9 plus an 8-pixel drag (0.2) gives 1.1, which snaps to x 1; y is forced to
			// 0.5 only when a bound is crossed.
			this.GetComponent<RectTransform>().position = new Vector3(1,0.5f,0);
		}else if(this.GetComponent<RectTransform>().position.x < -29f){
			this.GetComponent<RectTransform>().position = new Vector3(-29,0.5f,0);
		}
	}
	
	//　IDragHandlerイベントの終了
	public void OnEndDrag (PointerEventData eventData) {
		
	}
}
