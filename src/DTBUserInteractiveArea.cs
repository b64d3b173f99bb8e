/*
 * Shows the one input panel for a topic and passes it the round data and the tentacle's callback.
 * Each initializer hides all panels, then activates child 0 (fuse), 1 (number), 2 (color-shape) or
 * 3 (code) and initializes its component. TopicObjects must hold those components in that order.
 */
using UnityEngine;

public class DTBUserInteractiveArea : MonoBehaviour 
{
	public GameObject[] TopicObjects;

	void Start () 
	{}

	void Update () 
	{}

	/// <summary>
	/// Does nothing; the typed initializers below do the work.
	/// </summary>
	public void Initialize(DTBTopic topic, object data)
	{}

	#region Fuse 
	public void FuseInitialize(DTBDefuseData data, FuseAndButtonBehaviours.OnDefuseClickDelegate callback)
	{
		HideAll();
		TopicObjects[0].SetActive(true);
		TopicObjects[0].GetComponent<DTBDefuseType>().Initialize(data, callback);
	}
	#endregion

	#region Number 
	public void NumberInitialize(DTBNumberData data, DTBNumberType.NumberTypeDeletage callback)
	{
		HideAll();
		TopicObjects[1].SetActive(true);
		TopicObjects[1].GetComponent<DTBNumberType>().Initialize(data, callback);
	}
	#endregion

	#region ColorShape 
	public void ColorShapeInitialize(DTBColorShapeData data, DTBColorShapeType.ColorShapeTypeDeletage callback)
	{
		HideAll();
		TopicObjects[2].SetActive(true);
		TopicObjects[2].GetComponent<DTBColorShapeType>().Initialize(data, callback);
	}
	#endregion

	#region Code 
	public void CodeInitialize(DTBNumberData data, DTBCodeType.CodeTypeDeletage callback)
	{
		HideAll();
		TopicObjects[3].SetActive(true);
		TopicObjects[3].GetComponent<DTBCodeType>().Initialize(data, callback);
	}
	#endregion

	private void HideAll()
	{
		for (int i = 0; i < TopicObjects.Length; ++i)
		{
			TopicObjects[i].SetActive(false);
		}
	}
}
