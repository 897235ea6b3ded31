/*
 * Pressing X reads the stored TiLi count (0 if unset), logs it, and saves it plus one.
 */
using UnityEngine;

public class sd : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.X))
        {
            AddEnergy();
        }
	}

    void AddEnergy()
    {
        int TiLi = GameData.Instance.GetInt("TiLi", 0);
        Debug.LogError("能量" + TiLi);
        GameData.Instance.SetInt("TiLi", TiLi + 1);
    }
}
