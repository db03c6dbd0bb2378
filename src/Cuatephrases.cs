/*
 * Shows one randomly chosen entry of prhases on label when the object starts.
 */
using UnityEngine;

[System.Serializable]
public class Cuatephrases : MonoBehaviour {
	public string[] prhases;
	public TextMesh label;
	public virtual void Start () {
		label.text=prhases[Random.Range(0,prhases.GetLength(0))];
	}
	
	public virtual void Update () {
		
	}
}
