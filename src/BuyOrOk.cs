/*
 * Each frame it checks Net.Instance.Ok_Have. The value "0" shows Ok and hides Buy, and any other
 * value shows Buy and hides Ok.
 */
using UnityEngine;

public class BuyOrOk : MonoBehaviour {
    public GameObject Buy;
    public GameObject Ok;
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Net.Instance.Ok_Have == "0")
        {
            Buy.SetActive(false);
            Ok.SetActive(true);
        }
        else
        {
            Buy.SetActive(true);
            Ok.SetActive(false);
        }
    }
}
