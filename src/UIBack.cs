using UnityEngine;
using UnityEngine.UI;

public class UIBack : MonoBehaviour {

    public UIBack()
    {

    }

	void Start () {
        DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
