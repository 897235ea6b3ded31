/*
 * Drives the player runner as a singleton. It owns the Rigidbody, the StateMachine whose states
 * move it, the selected model and animator, the red/blue colors and the props collected during a
 * level. Road collisions switch the machine to RunState or DieState, and leaving a road switches
 * it to FallState. EatProp boosts speed and flies each prop to the camera, queuing it in listProps
 * for RunnerTranslateSnake to line up later. ReStart, hooked to GameControl's reStart event,
 * chooses between restarting via ReStart2, showing a gift or reward dialog, or returning to the
 * main window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class RunnerControl : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the states reach the runner through it.
    /// </summary>
    public static RunnerControl Instance;
	/// <summary>
	/// PlayerObj and PlayerModel are parallel lists indexed by MainWindow.Instance.PlayerId, and
	/// Update shows only the matching entry.
	/// </summary>
	public List<Animator> PlayerObj;
	public List<GameObject> PlayerModel;
    public GameObject Model;
    public StateMachine SM;



    public GameObject runningSmoke;
    public GameObject idleingSmoke;

    public List<GameObject> idleingSmokes;
    public Animator animator;
    public ParticleSystem smoke;


    /// <summary>
    /// A copy of the Rigidbody velocity, refreshed every Update.
    /// </summary>
    public Vector3 velocity;

    /// <summary>
    /// Flipped by ChangeColor and reset to Red by ResetColor; FallFx receives it on hard landings.
    /// </summary>
    public ItemColor runnerColor = ItemColor.Red;
    
	public TrailRender trail;

	[System.Serializable]
	public class RunnerColorCenter
	{
		[SerializeField]
		private Material manMat;
        [SerializeField]
        private Material manMat2;
        [SerializeField]
		private TrailRenderer trailRender;
		[SerializeField]
		private Material smokeMat;

		private Material manMat3;

		/// <summary>
		/// manMat3 is given the same Material reference as manMat, so the color and emission change
		/// that material itself. The trail fades from the color to the same color at zero alpha.
		/// The smoke texture changes only when tex is given.
		/// </summary>
		public void ChangeColor(Color color, Color emission, Texture2D tex = null, Gradient gradient = null)
		{
			manMat3 = manMat;

			manMat3.SetColor("_Color", color);
			manMat3.SetColor("_EmissionColor", emission);

			trailRender.startColor = new Color(color.r,color.g,color.b,255);
			trailRender.endColor = new Color(color.r,color.g,color.b,0);

			if(tex != null)
				smokeMat.mainTexture = tex;
		}
	}

	[SerializeField]
	public RunnerColorCenter colorCenter;

	[SerializeField]
	private Color blueRunner;
	[SerializeField]
	private Color redRunner;
	[SerializeField]
	private Color blueEmission;
	[SerializeField]
	private Color redEmission;
	[SerializeField]
	private Texture2D blueTex;
	[SerializeField]
	private Texture2D redTex;
	[SerializeField]
	private Gradient redGradient;
	[SerializeField]
	private Gradient blueGradient;
	/// <summary>
	/// Counts restarts in ReStart. myMainWindow zeroes it, and some branches reload it from the
	/// DayTimeNum pref.
	/// </summary>
	public int TimeNum;
    void Awake()
    {
        Instance = this;
    }

	void OnEnable()
	{
	}
	// Use this for initialization
	void Start () 
    {
        // Gravity stays off until ReStart2 turns it on, so the runner doesn't drop before a level
        // starts.
        GetComponent<Rigidbody>().useGravity = false;
        // Removed in OnDestroy, so ReStart runs on every reStart event while this runner exists.
        GameControl.Instance.reStart += ReStart;
		ResetColor ();
        
    }

    /// <summary>
    /// Sets up a fresh run. It starts the level, places the runner 5 units up facing +x with speed
    /// curMoveSpeed, and enters FallState so the first road contact switches to RunState. It also
    /// swaps idle smoke for running smoke, restores red, and destroys every prop queued in the
    /// previous run.
    /// </summary>
    public void ReStart2()
    {
		runnerModel.SetActive (true);
		trail.SetTrail (true);
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().isKinematic = false;
        
        GameControl.Instance.LevelStart();
        transform.position = Vector3.up * 5;
        transform.rotation = Quaternion.Euler(0, 90, 0);
        GetComponent<Rigidbody>().velocity = Vector3.right * GameConfig.Instance.curMoveSpeed;
        SM.ChangeState<FallState>();
        runningSmoke.SetActive(true);
        idleingSmoke.SetActive(false);
		for (int i = 0; i < idleingSmokes.Count; i++) {
			idleingSmokes[i].SetActive(false);
		}
        // Clears the road remembered from the last run.
        curRoadClip = null;



		ResetColor();

        if (listProps != null)
        {
            while (listProps.Count > 0)
                Destroy(listProps.Dequeue());
        }
        // EatProp spaces props by collectNum, so it must restart at zero.
        collectNum = 0;

    }
    /// <summary>
    /// Acts only while the first mounted window is inactive, and level 1 always restarts. With
    /// stamina TiLi &gt;= 0 and TimeNum &gt; 0, each restart spends one point. When TimeNum is 0 or
    /// less, the restart is free and TimeNum is incremented.
    /// </summary>
    public void ReStart()
    {
		if (!UIMount.Instance.windows [0].gameObject.activeInHierarchy) {
			if (RoadMgr.Instance.curLevel != 1) {
				int TiLi = GameData.Instance.GetInt ("TiLi", 0);
				if (TiLi >= 0) {
					if (TimeNum > 0) {
						if (TiLi > 0) {
							TiLi--;
							GameData.Instance.SetInt ("TiLi", TiLi);
							// Saved at once so the spent point persists.
							GameData.Instance.Save ();
							ReStart2 ();
						} else {
							// With no stamina left, TimeNum > 5 returns to the main window.
							// Otherwise a non-empty gift list leads to GiftBag, and failing that
							// TimeNum is reloaded from DayTimeNum: at most 5 shows the reward
							// dialog, anything more goes to the main window.
							if (TimeNum > 5) {
								UIMount.Instance.MountWindow (WindowId.MainWindow);
								Instance.myMainWindow ();
							} else {
								Debug.LogError ("游戏失败..." + RoadMgr.Instance.curLevel);
								if (Net.Instance.mGiftNode_GameTiLiNo.Count != 0) {
									Net.Instance.GiftNodeInfo (GiftNode.mGiftNode_GameTiLiNo);
									if (Net.Instance.mGiftNode.Count > 0) {
										UIMount.Instance.MountDlg (DlgId.GiftBag);
									} else {
										TimeNum = PlayerPrefs.GetInt ("DayTimeNum", 0);
										Debug.LogError ("已经次数1..." + TimeNum);
										if (TimeNum <= 5) {
											UIMount.Instance.MountDlg (DlgId.Reward);
											// Clearing the flag stops RunState's speed catch-up
											// before the reward dialog.
											velocityCompensation = false;
											Reward.Instance.Info (TimeNum, false);
										} else {
											UIMount.Instance.MountWindow (WindowId.MainWindow);
											Instance.myMainWindow ();
										}
									}
								} else {
									//否则调取转盘
									TimeNum = PlayerPrefs.GetInt ("DayTimeNum", 0);
									Debug.LogError ("已经次数2..." + TimeNum);
									if (TimeNum <= 5) {
										UIMount.Instance.MountDlg (DlgId.Reward);
										velocityCompensation = false;
										Reward.Instance.Info (TimeNum, false);
									} else {
										UIMount.Instance.MountWindow (WindowId.MainWindow);
										Instance.myMainWindow ();
									}
								}

							}
						}
					} else {
						TimeNum++;
						ReStart2 ();
					}
				} else {
					// Negative stamina follows the same outcomes as running out above.
					if (TimeNum > 5) {
						UIMount.Instance.MountWindow (WindowId.MainWindow);
						myMainWindow ();
					} else {
						Debug.LogError ("游戏失败..." + RoadMgr.Instance.curLevel);
						if (Net.Instance.mGiftNode_GameTiLiNo.Count != 0) {
							Net.Instance.GiftNodeInfo (GiftNode.mGiftNode_GameTiLiNo);
							if (Net.Instance.mGiftNode.Count > 0) {
								UIMount.Instance.MountDlg (DlgId.GiftBag);
							} else {
								TimeNum = PlayerPrefs.GetInt ("DayTimeNum", 0);
								Debug.LogError ("已经次数3..." + TimeNum);
								if (TimeNum <= 5) {
									UIMount.Instance.MountDlg (DlgId.Reward);
									velocityCompensation = false;
									Reward.Instance.Info (TimeNum, false);
								} else {
									UIMount.Instance.MountWindow (WindowId.MainWindow);
									Instance.myMainWindow ();
								}
							}
						} else {
							TimeNum = PlayerPrefs.GetInt ("DayTimeNum", 0);
							Debug.LogError ("次数4..." + TimeNum);
							if (TimeNum <= 5) {
								UIMount.Instance.MountDlg (DlgId.Reward);
								velocityCompensation = false;
								Reward.Instance.Info (TimeNum, false);
							} else {
								UIMount.Instance.MountWindow (WindowId.MainWindow);
								myMainWindow ();
							}
						}
					}

				}
			} else {
				ReStart2 ();
			}
		}

	}
	/// <summary>
	/// Returns the runner to the menu pose: red colors, model at x -1.83 and y 0.2 keeping its z,
	/// model shown, TimeNum zeroed, back camera on, the die flag cleared, and IdleState entered.
	/// </summary>
	public void myMainWindow()
	{
		ResetColor();
		float x = -1.83f;
		float z = Model.transform.localPosition.z;
		Model.transform.localPosition = new Vector3 (x,0.2f,z);
		runnerModel.SetActive(true);
		TimeNum = 0;
		BackCamera.Instance.gameObject.SetActive(true);

		if (GameWindow.Instance != null)
        {
			GameWindow.Instance.mDieState = false;
        }

        SM.ChangeState<IdleState>();
	}

    int collectNum;

    public void EatProp(BaseProp prop)
    {
        // Incremented before the tween below, so the first prop flies to local x 12.5 - 1 = 11.5
        // and each later one lands 1 unit further left.
        collectNum++;
        SoundManager.Instance.PlayAudio(AudioId.CollectAudio, false);

        if (effs == null)
        {
            effs = new List<GameObject>();
        }

        // Reuses an inactive effect from the pool, and only instantiates a new one under effJunt
        // when none is free.
        GameObject go = effs.Find(item => { return !item.activeSelf; });
        if (go == null)
        {
            go = Instantiate(collectEff);
            effs.Add(go);
            go.transform.parent = effJunt;
            go.transform.localPosition = Vector3.zero;
        }
        go.SetActive(true);
        var vel = GetComponent<Rigidbody>().velocity;
        // Each prop adds 10 to forward speed. RunState and JumpState bleed off any excess above
        // moveSpeed at 10 units/s².
        vel.x += 10;
		CameraFollow.Instance.ChangeMode(CameraMode.Pursue);
        GetComponent<Rigidbody>().velocity = vel;
        if (eatProp != null)
        {
            eatProp(prop);
        }
        // Destroying the collider keeps the prop from being hit again while it flies.
        Destroy(prop.GetComponent<BoxCollider>());
        GameObject PropObj = prop.transform.parent.gameObject;
        prop.transform.rotation = Quaternion.Euler(Vector3.zero);

        // The prop's parent moves under the camera and tweens over 0.5 s to local (12.5 -
        // collectNum, 10, 20), shrinking to scale 0.4.
        PropObj.transform.SetParent(Camera.main.transform);
        PropObj.transform.rotation = Quaternion.Euler(new Vector3(-45, 0, 0));
        PropObj.transform.DOLocalMove(new Vector3(12.5f - collectNum * 1, 10, 20), 0.5f).SetEase(Ease.Flash);
        PropObj.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f).SetEase(Ease.InOutFlash);

        if (listProps == null)
        {
            listProps = new Queue<GameObject>();
        }
        // Kept in collection order; ReStart2 destroys these objects and RunnerTranslateSnake
        // consumes them.
        listProps.Enqueue(PropObj);
    }

    List<GameObject> effs;
    public Action<BaseProp> eatProp;

    /// <summary>
    /// Detaches the collected props from the camera, sets rewardTime to 10, then moves them one by
    /// one behind the runner; cb runs after the last one.
    /// </summary>
    public void RunnerTranslateSnake(Action cb)
    {
        if (listProps == null)
        {
            listProps = new Queue<GameObject>();
        }
        foreach (GameObject go in listProps)
        {
            go.transform.SetParent(null);
        }
        GameConfig.Instance.rewardTime = 10;
        bodyIndex = 0;
        PropTranslateSnakeBody(cb);
    }

    /// <summary>
    /// Recurses through the tween's OnComplete. Each call dequeues one prop, parents it to the
    /// runner, moves it over 0.5 s to 3.5·(1 + bodyIndex) units toward -x and 2.5 up, and adds 5 to
    /// rewardTime. For example, three props land 3.5, 7 and 10.5 back, with rewardTime 25. An empty
    /// queue invokes cb.
    /// </summary>
    private void PropTranslateSnakeBody(Action cb)
    {
        if (listProps.Count > 0)
        {
            GameObject prop = listProps.Dequeue();
            prop.transform.SetParent(transform);
            prop.transform.localRotation = Quaternion.Euler(Vector3.down * 45);
            prop.transform.DOMove(transform.position + Vector3.left * 3.5f * (1 + bodyIndex) + Vector3.up * 2.5f, 0.5f).SetEase(Ease.InSine).OnComplete(() => PropTranslateSnakeBody(cb));
            bodyIndex++;
            prop.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.Flash);
            GameConfig.Instance.rewardTime += 5;
        }
        else
        {
            if (cb != null)
                cb();
        }
    }

    [SerializeField]
    private GameObject collectEff;
    [SerializeField]
    private Transform effJunt;
    public Queue<GameObject> listProps;

    [SerializeField]
    public GameObject runnerModel;

    private RoadClip curRoadClip;
    public bool velocityCompensation = false;

    [SerializeField]
    private GameObject faillFX;

    int bodyIndex;

    public void HideModel()
    {
        runnerModel.SetActive(false);
    }

    /// <summary>
    /// Enters DieState only when GameWindow's mDieState is set; otherwise it just triggers the Idle
    /// animation.
    /// </summary>
    public void Die()
    {
		if (GameWindow.Instance.mDieState) {
			SM.ChangeState<DieState> ();
		} else {
			Instance.animator.SetTrigger ("Idle"); 
		}
       
    }


    // Update is called once per frame
    void Update()
    {
		// Runs each frame to keep only the selected character active and point runnerModel and
		// animator at it.
		if (PlayerObj.Count != 0 && PlayerModel.Count != 0) {
			for (int i = 0; i < PlayerObj.Count; i++) {
				if (i == MainWindow.Instance.PlayerId) {
					PlayerObj [i].gameObject.SetActive (true);
					runnerModel = PlayerModel [i];
					animator = PlayerObj[i];
				} else {
					PlayerObj [i].gameObject.SetActive (false);
				}
			}
		}
		// Falling below y -60 counts as death.
		if (transform.position.y < -60)
        {
            SM.ChangeState<DieState>();
        }


        velocity = GetComponent<Rigidbody>().velocity;
    }


    void FixedUpdate()
    {
        
    }

    void LateUpdate()
    {
        
    }

    void OnDestroy()
    {
        Instance = null;
        if (GameControl.Instance)
        {
            GameControl.Instance.reStart -= ReStart;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only Road-layer hits count. A Die-type road ends the run at once; otherwise the runner
        // enters RunState (vetoed if already running) and that road stops moving.
        if (collision.gameObject.layer == LayerMask.NameToLayer("Road"))
        {

            curRoadClip = collision.gameObject.GetComponent<RoadClip>();
            if (curRoadClip.roadType == RoadType.Die)
            {
                SM.ChangeState<DieState>();
                return;
            }
            else
            {
                SM.ChangeState<RunState>();
            }
            curRoadClip.moveEnable = false;
            Vector3 point = collision.contacts[0].point;
            // A landing with relative vertical speed above 20 plays the impact effect in the
            // runner's color.
            if (collision.relativeVelocity.y > 20)
            {
                faillFX.GetComponent<FallFx>().PlayEffect(runnerColor);
            }
            // A contact farther from the center along x than along y is treated as side-on and
            // enables RunState's catch-up. For example, offsets (1.5, 0.5) set it, while (0.2, 1)
            // don't.
            if (Mathf.Abs(point.x - transform.position.x) > Mathf.Abs(point.y - transform.position.y))
                velocityCompensation = true;

        }
        
    }

    void OnCollisionExit(Collision collision)
    {

        if (collision.gameObject.layer == LayerMask.NameToLayer("Road"))
        {
            // Leaving a road mid-jump keeps JumpState, which switches to FallState itself at the
            // peak; any other state falls.
            if (SM.CurrentState is JumpState)
            {

            }
            else
            {
                SM.ChangeState<FallState>();

            }
            curRoadClip = null;
        }
    }


	/// <summary>
	/// Called at Start, on restart and on return to the menu, so each run starts red.
	/// </summary>
	public void ResetColor()
	{
        
        runnerColor = ItemColor.Red;
		colorCenter.ChangeColor(redRunner,redEmission,redTex,redGradient);
	}


	public void ChangeColor()
	{
		
		// Toggles between the two color sets, keeping runnerColor in step with the materials.
		if (runnerColor == ItemColor.Red) {
			runnerColor = ItemColor.Blue;
			colorCenter.ChangeColor (blueRunner,blueEmission,blueTex,blueGradient);
		} else {
			runnerColor = ItemColor.Red;
			colorCenter.ChangeColor (redRunner,redEmission,redTex,redGradient);
		}



	}

}
