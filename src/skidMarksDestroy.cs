/*
 * Fades a child skid-mark mesh by lowering its material alpha every physics step, and destroys the
 * whole object after a set number of seconds.
 */
using UnityEngine;

[System.Serializable]
public class skidMarksDestroy : MonoBehaviour
{
	public int destoryThisTime = 5;
	public float alphaFade = 0.001f;
	private Transform skidMatGO;

	void Start ()
	{
		// The child named "skidPrefabMesh" must exist, because FixedUpdate reads its Renderer.
		skidMatGO = transform.Find("skidPrefabMesh");
		// Removes this object and its children after destoryThisTime seconds.
		Destroy (gameObject, destoryThisTime);
	}

	void FixedUpdate ()
	{
		// Each step subtracts alphaFade, so an alpha of 1 becomes 0.999 after one step.
		var alphaX = skidMatGO.gameObject.GetComponent<Renderer>().material.color.a - alphaFade;
		var colorX = skidMatGO.gameObject.GetComponent<Renderer>().material.color;
		colorX.a = alphaX;
		skidMatGO.gameObject.GetComponent<Renderer>().material.color = colorX;
		skidMatGO.gameObject.GetComponent<Renderer>().material.color = new Color(skidMatGO.gameObject.GetComponent<Renderer>().material.color.r,skidMatGO.gameObject.GetComponent<Renderer>().material.color.g,skidMatGO.gameObject.GetComponent<Renderer>().material.color.b, alphaX);
	}
}
