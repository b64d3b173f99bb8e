/*
 * Switches between menu tab contents held in AllContainer, where each slot's index is the integer
 * value of its TypeButtonMenu. CreateAllContent initialises each slot's matching menu component by
 * that index. The local mode instead expects the topic panel at 0 and the power panel at 1.
 * ActiveButton shows the chosen tab, either instantly or with a side shift, and saveCurrentContent
 * remembers the shown one for the next call.
 */
using UnityEngine;

public class ContainerTab : MonoBehaviour {

	public GameObject[] AllContainer;
	/// <summary>
	/// Holds the panel shown last; it is needed to choose the shift direction when the effect is
	/// used.
	/// </summary>
	private GameObject saveCurrentContent;
	public void CreateAllContent(){
		for (int i = 0; i < AllContainer.Length; i++) {
			switch ((TypeButtonMenu)i) {
			case TypeButtonMenu.HOME:
				AllContainer [i].GetComponent<OnlineMenuHome> ().StartCreate ();
				break;
			case TypeButtonMenu.LEADER:
				AllContainer [i].GetComponent<OnlineMenuLeader> ().StartCreate ();
				break;
			case TypeButtonMenu.TOPIC:
				AllContainer [i].GetComponent<OnlineMenuTopic> ().StartCreate ();
				break;
			case TypeButtonMenu.POWER:
				AllContainer [i].GetComponent<OnlineMenuPower> ().StartCreate ();
				break;
			}
		}
	}

	public void CreateAllContentLocalMode(){
		AllContainer [0].GetComponent<OnlineMenuTopic> ().StartCreate ();
		AllContainer [1].GetComponent<OnlineMenuPower> ().StartCreate ();
	}
	public void ActiveButton(TypeButtonMenu type, bool isEffect = false){
		if (isEffect) {
			bool findFirst = false;
			for (int i = 0; i < AllContainer.Length; i++) {
				if (saveCurrentContent == AllContainer [i]) {
					int indexChange = (int)type;
					// Moving to a higher index places the old panel at x=-12 and the new one at 12
					// before setting the new one to 0; moving to a lower index mirrors this.
					if (i < indexChange) {
						moveObj (saveCurrentContent, -12, false);
						Vector3 v1 = AllContainer [indexChange].transform.position;
						v1.x = 12;
						AllContainer [indexChange].transform.position = v1;
						moveObj (AllContainer [indexChange], 0, true);
					} else {
						moveObj (saveCurrentContent, 12, false);
						Vector3 v2 = AllContainer [indexChange].transform.position;
						v2.x = -12;
						AllContainer [indexChange].transform.position = v2;
						moveObj (AllContainer [indexChange], 0, true);
					}
					findFirst = true;
					// moveObj deactivates whatever it is given, so the new panel must be
					// reactivated here.
					AllContainer [indexChange].SetActive (true);
					saveCurrentContent = AllContainer [indexChange];
					break;
				}
			}
			// With no panel recorded yet, such as on the first call, the plain switch is used
			// instead.
			if (findFirst == false) {
				activeButtonNormal (type);
			}
		} else {
			activeButtonNormal (type);
		}
	}

	/// <summary>
	/// Every panel except the chosen one is deactivated; the chosen one gets local x reset to 0 and
	/// a fade to full alpha.
	/// </summary>
	void activeButtonNormal(TypeButtonMenu type){
		for (int i = 0; i < AllContainer.Length; i++) {
			if (i == (int)type) {
				AllContainer [i].SetActive (true);
				Vector3 vec = AllContainer[i].transform.localPosition;
				vec.x = 0;
				AllContainer[i].transform.localPosition = vec;
				Ulti.AlphaCanvasGroup (AllContainer [i], 1, 0.3f);
				saveCurrentContent = AllContainer [i];
			} else {
				AllContainer [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Sets world-space x directly, without a tween, and leaves the object inactive.
	/// </summary>
	void moveObj(GameObject obj, float x, bool active){
		Vector3 v1 = obj.transform.position;
		obj.SetActive (false);
		v1.x = x;
		obj.transform.position = v1;
	}

	public GameObject GetContainer(int index){
		return AllContainer [index];
	}
}
