/*
 * Init sets the sprite, id and names[id] and adds a listener, so ids must be 0 to 4. Clicking
 * raises Click with the id.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSelelct : MonoBehaviour {

   public System.Action<int> Click;
	public int id;
	public Text mapName;
	private string[] names=new string[]{"Jump upwards","Open the door","Stairs","Rotating ramp","Note trap"};
	public void Init(int id,Sprite sp){
			// Each Init call adds one more listener.
			GetComponent<Button>().onClick.AddListener(OnBtnClick);
			GetComponent<Image>().sprite=sp;
			this.id=id;
			mapName.text=names[id];
	}
	private void OnBtnClick(){
			if (Click!=null)
				Click(id);
	}
}
