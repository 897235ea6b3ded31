/*
 * Level-select entry. SetInfo sets its visuals from a LevelInfo plus star counts stored in
 * PlayerPrefs. OnShow and OnHidde toggle the play button and fire the Show and Hide triggers on
 * this object's Animator.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
    [SerializeField]
    private Text levelIndex;
    [SerializeField]
    private GameObject hook;
    [SerializeField]
    private GameObject lockObj;
    [SerializeField]
    private GameObject PlayerBtn;

    public GameObject Name0;
    public GameObject Name12;

    public List<GameObject> StarItem;
    public GameObject Leave1;
    public GameObject Leave2;

    private void Start()
    {

    }

    private void Update()
    {
    }


    public void SetInfo(LevelInfo info)
    {
        hook.SetActive(info.Pass);
        lockObj.SetActive(!info.Pass);
        // Index 1 and 12 show only the special name objects, with no number, hook or lock.
        if (info.Index == 1 || info.Index == 12)
        {
            levelIndex.gameObject.SetActive(false);
            hook.SetActive(false);
            lockObj.SetActive(false);
            if (info.Index == 1)
            {
                Name0.SetActive(true);
                Name12.SetActive(false);
            }
            if (info.Index == 12)
            {
                Name0.SetActive(false);
                Name12.SetActive(true);
            }
        }
        else
        {
            // The shown level number is Index - 1. Stars are read from key "mLeveName" plus that
            // number, and StarItem needs at least as many entries as the stored value.
            levelIndex.text = string.Format(LocalizationText.GetText("LevelName"), info.Index - 1, info.Name);

            string key = "mLeveName" + (info.Index - 1).ToString();
            int value = PlayerPrefs.GetInt(key, 0);
            if (value != 0)
            {
                for (int i = 0; i < value; i++)
                {
                    StarItem[i].SetActive(true);
                }
            }
            // Index 2 is always unlocked. Any later index unlocks when the level before it has 2
            // or more stars. For example, Index 5 checks "mLeveName3".
            if (info.Index == 2)
            {
                lockObj.SetActive(false);
                Leave2.SetActive(true);
                Leave1.SetActive(false);
            }
            else
            {
                string key1 = "mLeveName" + (info.Index - 2).ToString();
                int value1 = PlayerPrefs.GetInt(key1, 0);
                if (value1 >= 2)
                {
                    lockObj.SetActive(false);
                }
            }
        }
    }

    public void UpOrderLayer()
    {
    }

    public void DownOrderLayer()
    {
    }

    public void OnShow()
    {
        PlayerBtn.SetActive(true);
        GetComponent<Animator>().SetTrigger("Show");
    }

    public void OnHidde()
    {
        PlayerBtn.SetActive(false);
        DownOrderLayer();
        GetComponent<Animator>().SetTrigger("Hide");
    }
    public void SelectItem()
    {
        Debug.Log("--------");
    }
}
