/*
 * Tutorial HUD singleton. Teaching_Tishi sets its four gesture flags, text and ChangeColor. Update
 * fades the text and picks which hand animation to show.
 */
using UnityEngine;
using UnityEngine.UI;

public class Teaching : MonoBehaviour {
    public static Teaching Instance;
    public GameObject Right;
    public GameObject Left;
    public GameObject Normal;
    public GameObject Right_LongTime;
    public GameObject Rigth_Left;
    public Text Text;
    public bool ChangeColor;
    private float time = 0;
    public GameObject Bg;


    public bool Normalbool = true;
    public bool Rightbool;
    public bool Leftbool;
    public bool Right_LongTimebool;
    public bool Rigth_Leftbool;

    private int LevelNum;

    private void Awake()
    {
        Instance = this;
    }
    private void OnEnable()
    {
        LevelNum = RoadMgr.Instance.curLevel + 1;
        Right.SetActive(false);
        Left.SetActive(false);
        Normal.SetActive(true);
        Right_LongTime.SetActive(false);
        Rigth_Left.SetActive(false);
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Fades the text alpha from 1 to 0 over one second of scaled time, then restores full
        // alpha and clears the flag. After 0.25 s the alpha is 0.75.
        if (ChangeColor)
        {
            time += Time.deltaTime;
            Text.color = new Color(1, 1, 1, 1 - time);
            if (Text.color.a <= 0)
            {
                Text.color = new Color(1, 1, 1, 1);
                ChangeColor = false;
                time = 0;
            }
        }
        // The hand animations and background appear only when curLevel is 1, which GameWindow
        // shows as LevelNum 2.
        if (RoadMgr.Instance.curLevel == 1)
        {
            Bg.SetActive(true);
            if (Rightbool)
            {
                Right.SetActive(true);
                Left.SetActive(false);
                Normal.SetActive(false);
                Right_LongTime.SetActive(false);
                Rigth_Left.SetActive(false);
            }
            if (Leftbool)
            {
                Right.SetActive(false);
                Left.SetActive(true);
                Normal.SetActive(false);
                Right_LongTime.SetActive(false);
                Rigth_Left.SetActive(false);
            }
            if (Right_LongTimebool)
            {
                Right.SetActive(false);
                Left.SetActive(false);
                Normal.SetActive(false);
                Right_LongTime.SetActive(true);
                Rigth_Left.SetActive(false);
            }
            // The flags are checked in order, so if several are true the later one wins.
            // Rigth_Leftbool overrides all the others.
            if (Rigth_Leftbool)
            {
                Right.SetActive(false);
                Left.SetActive(false);
                Normal.SetActive(false);
                Right_LongTime.SetActive(false);
                Rigth_Left.SetActive(true);
            }
            // With no flag set, the plain Normal hint is shown.
            if (!Rightbool && !Leftbool && !Right_LongTimebool && !Rigth_Leftbool)
            {
                Right.SetActive(false);
                Left.SetActive(false);
                Normal.SetActive(true);
                Right_LongTime.SetActive(false);
                Rigth_Left.SetActive(false);
            }
        }
        else
        {
            // On any other level, every tutorial object is hidden, including Bg.
            Bg.SetActive(false);
            Right.SetActive(false);
            Left.SetActive(false);
            Normal.SetActive(false);
            Right_LongTime.SetActive(false);
            Rigth_Left.SetActive(false);
        }
        

    }
}
