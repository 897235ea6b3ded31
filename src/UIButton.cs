/*
 * Receives pointer clicks through the EventSystem and only writes a fixed debug line for each
 * click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButton :MonoBehaviour, IPointerClickHandler
{
    public UIButton()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("---------");
    }

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    



}
