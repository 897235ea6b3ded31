/*
 * In-run HUD. OnShow resets the per-run counters and subscribes EatProp and ReStart to the runner
 * and game-control events. OnHide removes both handlers, so each show must be paired with a hide
 * or the handlers would pile up. Every frame Update sets tutorial visibility, and while a run is
 * active and not paused it also updates the timer, task text and stamina text and checks Backspace
 * for pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameWindow : UIWindow
{
    public static GameWindow Instance;
    [SerializeField]
    private Text durationText;
    [SerializeField]
    private Text taskText;

    [HideInInspector]
    public int eatPropCount = 0;
    [HideInInspector]
    public float curTime = 0;
    [Header("目前正在跑的关卡")]
    public int LevelNum;
    [SerializeField]
    private Transform collectJoint;
    [SerializeField]
    private GameObject redProp;
    [SerializeField]
    private GameObject blueProp;
    [SerializeField]
    private Animator anim;
    public bool Show = true;
    private bool initTask;
    public GameObject TeachingObj;
    public bool mDieState = true;
    public Text TiLiNumber;
    public GameObject bannerLoad;

    void Start()
    {
        // Registers this window with GameControl and sets the static instance that GiftBag and
        // Teaching_Tishi use.
        GameControl.Instance.gameWindow = this;
        Instance = this;
    }

    private void OnEnable()
    {
        PayControl.Instance.ShowAD(6);
    }

    private void EatProp(BaseProp prop)
    {
        eatPropCount++;
        // The task text is formatted with the props collected so far and the current road's
        // collect target.
        taskText.text = string.Format(LocalizationText.GetText("TaskText"), eatPropCount, RoadMgr.Instance.curRoad.GetComponent<Road>().CollectCount);
    }
    #region override

    public override void OnShow(object param = null)
    {
        AdvertMgr.showAdvertisement(ADtype.Banner);
        Debug.Log("akls-------GameWindow---OnShow------Banner");
        UIMount.Instance.RunRewardTime = false;
        UIMount.Instance.HaveData = false;
        mDieState = true;
        eatPropCount = 0;
        curTime = 0;
        initTask = false;
        RunnerControl.Instance.gameObject.SetActive(true);
        BackCamera.Instance.gameObject.SetActive(false);
        base.OnShow();
        if (RunnerControl.Instance)
        {
            RunnerControl.Instance.eatProp += EatProp;
        }
        if (GameControl.Instance)
        {
            GameControl.Instance.reStart += ReStart;
        }
        anim.SetTrigger("Start");
        // curLevel is zero-based, so LevelNum is one higher. The tutorial object is shown on
        // LevelNum 2 to 4.
        LevelNum = RoadMgr.Instance.curLevel + 1;
        if (LevelNum == 2 || LevelNum == 3 || LevelNum == 4)
        {
            TeachingObj.SetActive(true);
        }
    }

    public override void OnHide()
    {
        // Puts the runner back in IdleState and clears the pause flag before unsubscribing.
        RunnerControl.Instance.SM.ChangeState<IdleState>();
        GameControl.Instance.Pause = false;
        if (RunnerControl.Instance)
        {
            RunnerControl.Instance.eatProp -= EatProp;
        }
        if (GameControl.Instance)
        {
            GameControl.Instance.reStart -= ReStart;
        }
        base.OnHide();
    }

    void Update()
    {
        // This runs before the pause check, so the tutorial object stays in sync while paused.
        // Teaching_Tishi controls Show.
        if (LevelNum == 2 || LevelNum == 3 || LevelNum == 4)
        {
            if (Show)
            {
                TeachingObj.SetActive(true);
            }
            else
            {
                TeachingObj.SetActive(false);
            }
        }
        else
        {
            TeachingObj.SetActive(false);
        }

        if (GameControl.Instance.Pause || !GameControl.Instance.isPlaying)
        {
            return;
        }
        curTime += Time.deltaTime;
        // At 75.5 seconds, minute is 1 and the seconds part is "15.500", both passed to
        // TimeFormat. Below a minute, 7.25 shows as "07.250".
        int minute = (int)(curTime / 60);
        if (minute > 0)
        {
            durationText.text = string.Format(LocalizationText.GetText("TimeFormat"), minute,
                (curTime - minute * 60).ToString("00.000"));
        }
        else
        {
            durationText.text = curTime.ToString("00.000");
        }

        // The task text is filled once, when curRoad first becomes available. EatProp updates it
        // after that.
        if (!initTask && RoadMgr.Instance.curRoad != null)
        {
            taskText.text = string.Format(LocalizationText.GetText("TaskText"), eatPropCount, RoadMgr.Instance.curRoad.GetComponent<Road>().CollectCount);
            initTask = true;
        }

        // The font size shrinks with the digit count of the stamina value: 4 digits give 25, 5
        // give 20, 6 give 16, and any other length (for example 123) gives 30.
        int length = GameData.Instance.GetInt("TiLi", 0).ToString().Length;
        if (length == 4)
        {
            TiLiNumber.fontSize = 25;
        }
        else if (length == 5)
        {
            TiLiNumber.fontSize = 20;
        }
        else if (length == 6)
        {
            TiLiNumber.fontSize = 16;
        }
        else
        {
            TiLiNumber.fontSize = 30;
        }
        TiLiNumber.text = GameData.Instance.GetInt("TiLi", 0).ToString();
        UpdateInput();
    }

    /// <summary>
    /// Resets the same counters as OnShow but leaves the event subscriptions in place.
    /// </summary>
    public void ReStart()
    {
        eatPropCount = 0;
        curTime = 0;
        initTask = false;
        RunnerControl.Instance.gameObject.SetActive(true);
        BackCamera.Instance.gameObject.SetActive(false);
    }

    private void UpdateInput()
    {
        // Does nothing while paused, so a second PauseDlg is not mounted on top of the first.
        if (Input.GetKeyDown(KeyCode.Backspace) && !GameControl.Instance.Pause)
        {
            BtnHanderPause();
        }
    }
    public void JumpBtn()
    {
        if (GameControl.Instance.isPlaying)
        {
            RunnerControl.Instance.SM.ChangeState<JumpState>();
        }
    }
    public void JumpEnd()
    {
        // Forwards the end of the jump only when the runner has a JumpState component.
        if (RunnerControl.Instance && RunnerControl.Instance.GetComponent<JumpState>())
        {
            RunnerControl.Instance.GetComponent<JumpState>().JumpEnd();
        }
    }
    public void BtnHanderPause()
    {
        GameControl.Instance.Pause = true;
        UIMount.Instance.MountDlg(DlgId.PauseDlg, this);
    }

    /// <summary>
    /// 变色按钮
    /// </summary>
    public void ChangeSnake()
    {
        if (GameControl.Instance.isPlaying)
        {
            RunnerControl.Instance.ChangeColor();
        }
    }
    public void ExitGame()
    {
    }
    #endregion
}
