/*
 * A level cell. UpdateInfo copies a Level's index, name, stars and lock into the widgets and wires
 * a click that raises OnClickLevel with the index.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevel : MonoBehaviour {

	[SerializeField]Button btnBg;
	[SerializeField]Image imgLock;
	[SerializeField]Image[] imgStars;
	public System.Action<int> OnClickLevel;
	[SerializeField]Text txtLevel;
	[SerializeField]Text txtName;
	public int Star{
		set{
			foreach (Image item in imgStars) {
				item.gameObject.SetActive(false);
			}
			// Every star is hidden first. A value from 1 to the star count shows that many (2 of 3
			// turns on indices 0 and 1); any other value shows none.
			if (value<=imgStars.Length&&value>0)
			{
				for (int i=0;i<imgStars.Length;i++)
				{
					imgStars[i].gameObject.SetActive(value>i);
				}
			}

		}
	}
	public bool Lock{
		set{
			imgLock.gameObject.SetActive(value);
		}
	}
	public string Name{
		set{
			txtName.text=value;
		}
	}
	public int Level{
		set{
			// A value of zero or less leaves the previous text.
			if (value>0)
			txtLevel.text=value.ToString();
		}
	}
	public void UpdateInfo(Level lev){
		this.Level=lev.Index;
		this.Name=lev.Name;
		Star=lev.Star;
		Lock=lev.Lock;
     // Each UpdateInfo adds another listener, so repeated calls fire OnClickLevel several times
     // per click.
     btnBg.onClick.AddListener(()=>{
		 		if (OnClickLevel!=null)
		 				OnClickLevel(lev.Index);
		 });
	}
}
