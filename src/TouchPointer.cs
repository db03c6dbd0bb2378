/*
 * Turns touches, or the mouse when no touch is present, into button presses by casting a ray from
 * this camera through the pointer and sending the hit collider's name to guiManager as a
 * ButtonPress message. Touch handling runs as a coroutine started each frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TouchPointer : MonoBehaviour {
	public Ray ray;
	public RaycastHit colliderData;
	public string btnPulsado="";
	public LayerMask layerMask;
	public GameObject guiManager;
	
	static int prevScene;
	
	bool busy;
	Touch[] touch;
	
	public virtual void Update () {
		if(Input.touchCount>0){
			StartCoroutine(ProcessTouch());
		}else{
			ProcessMouse();
		}
	}
	
	public virtual IEnumerator ProcessTouch (){
		bool blnHit;
		touch = Input.touches;
		ray = this.camera.ScreenPointToRay( new Vector3(touch[0].position.x, touch[0].position.y, 50));
		Debug.DrawRay(ray.origin, ray.direction * 50, Color.yellow);
		blnHit = Physics.Raycast(ray, out colliderData, 50, layerMask);
		// A press is sent only when the first touch ends over a collider in layerMask and no
		// earlier press is still pending.
		if(touch[0].phase == TouchPhase.Ended && blnHit && busy==false){
			busy=true;
			Debug.Log("colision con obj:" + colliderData.collider.name);
			btnPulsado = colliderData.collider.name;
			guiManager.SendMessage("ButtonPress",btnPulsado);
			Debug.DrawLine(ray.origin,colliderData.point, Color.green);
			// busy stays set until the next physics step, so a coroutine started meanwhile cannot
			// send a second press.
			yield return new WaitForFixedUpdate();
			busy=false;
		}
	}
	public virtual void ProcessMouse(){
		/*****************************************************
		 *Mouse check 
		*****************************************************/
		ray = this.camera.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(ray.origin, ray.direction * 50, Color.yellow);
		// Mouse rays ignore layerMask, and btnPulsado updates on hover even without a click.
		if(Physics.Raycast(ray, out colliderData, 50)){
			btnPulsado = colliderData.collider.name;
			Debug.DrawLine(ray.origin,colliderData.point);
			if(Input.GetMouseButtonUp(0)){
				Debug.Log("ratonCollider:" + colliderData.collider.name);
				guiManager.SendMessage("ButtonPress",btnPulsado);
			}
		}
	}
}
