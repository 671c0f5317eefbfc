/*
 * Flips this object vertically forever by tweening its y scale between 0 and 1.
 */
using UnityEngine;

public class type2script : MonoBehaviour {
	
	private float flipSpeed;
	// Use this for initialization
	void Start () {
		flipSpeed = 0.6f;
		scaleOut();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Each half schedules the other after 0.6 s while its own tween takes 0.5 s, which leaves a
	/// 0.1 s hold at each end.
	/// </summary>
	public void scaleIn()
	{
		Invoke("scaleOut", flipSpeed);
		iTween.ScaleTo(gameObject,iTween.Hash("y",1,"time",0.5f,"easetype",iTween.EaseType.linear));
		
	}
	public void scaleOut()
	{
		Invoke("scaleIn", flipSpeed);
		iTween.ScaleTo(gameObject,iTween.Hash("y",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
		
	}
	


}
