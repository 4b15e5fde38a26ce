/*
 * On start, gives this object's TextMesh the retina font and its renderer the retina material.
 */
using UnityEngine;

public class FontSwitch : MonoBehaviour {

	public TextMesh tMesh;
	public Font regular, retina;
	public Material regularMat, retinaMat;

	void Start () {
		GetComponent<TextMesh>().font = retina;
		GetComponent<Renderer>().material = retinaMat;
	}
}
