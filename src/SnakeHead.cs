/*
 * Leads the reward-phase snake. Each FixedUpdate it moves along MoveDir at rewardSpeed, faces that
 * way, and feeds its position into a queue that drives the SnakeBody chain built in InitBody from
 * the next level's collect colors. Reaching local z 60 or -3 sets the heading to +x and records
 * the wall in inWall. After that, the MoveDir setter accepts only a direction pointing away from
 * that wall. isReadying blocks every direction change, and isRewardEnd stops movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnakeHead : MonoBehaviour
{
    SnakeBody body;
    Queue<Vector3> posArr;
    [HideInInspector]
    public bool isReadying;
    [SerializeField]
    SnakeBody redBodyPrefab;
    [SerializeField]
    SnakeBody blueBodyPrefab;
    [HideInInspector]
    public bool isRewardEnd;

    /// <summary>
    /// Set in Awake so other scripts can steer through MoveDir.
    /// </summary>
    public static SnakeHead Instance = null;
    Vector3 _moveDir = Vector3.right;
    public Vector3 MoveDir
    {
        get
        {
            return _moveDir;
        }
        // With inWall 1 (z 60) only a negative-z value is accepted, and it clears inWall; with -1
        // only positive z; with 0 anything.
        set
        {
            if (!isReadying)
            {
                if ((inWall == 1 && value.z < 0) || (inWall == -1 && value.z > 0))
                {
                    inWall = 0;
                    _moveDir = value;
                }
                else if (inWall == 0)
                {
                    _moveDir = value;
                }
            }
        }
    }
    int inWall;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }



    void Start()
    {
        isRewardEnd = false;
        InitBody();
    }

    void FixedUpdate()
    {
        if (!isRewardEnd)
        {
            // Inside FixedUpdate, deltaTime is the fixed step, so the head moves rewardSpeed units
            // per second.
            transform.position += MoveDir.normalized * Time.deltaTime * GameConfig.Instance.rewardSpeed;
            // The +45° offset matches the one SnakeBody adds.
            transform.rotation = Quaternion.Euler(0, Vector3.SignedAngle(Vector3.right, MoveDir, Vector3.up) + 45, 0);
            if (transform.localPosition.z >= 60)
            {
                MoveDir = Vector3.right;
                inWall = 1;
            }
            else if (transform.localPosition.z <= -3)
            {
                MoveDir = Vector3.right;
                inWall = -1;
            }
            UpdateBody(transform.position);
        }
    }

    void UpdateBody(Vector3 pos)
    {
        if (posArr == null)
        {
            posArr = new Queue<Vector3>();
        }
        // Uses the same spacing count as SnakeBody.SetPos, for example 2 / (0.02 × 10) = 10
        // frames.
        var dis = (int)(GameConfig.Instance.rewardDis / (Time.deltaTime * GameConfig.Instance.rewardSpeed));
        // With more than dis points buffered, the oldest goes to the first segment. With fewer,
        // the span from the oldest point to the current one is refilled by interpolation so the
        // chain starts moving immediately.
        if (body != null && posArr.Count > dis)
        {

            body.SetPos(posArr.Dequeue());
        }
        else if (body != null && posArr.Count > 0)
        {
            var from = posArr.Peek();
            var to = pos;
            posArr.Clear();
            for (int i = 0; i < dis; i++)
            {
                posArr.Enqueue(Vector3.Lerp(from, to, (float)i / dis));
            }
            body.SetPos(posArr.Dequeue());
        }
        posArr.Enqueue(pos);
    }


    /// <summary>
    /// Builds one segment per entry in collectColors of level curLevel + 1, cloning the red or blue
    /// template under the same parent. The first clone becomes body; each later one becomes the
    /// previous segment's nextBody and takes it as laseBody. The templates are then hidden.
    /// </summary>
    void InitBody()
    {
        if (redBodyPrefab != null && blueBodyPrefab != null)
        {

            LevelInfo info = ConfigList.Instance.levelConfig.GetInfo(RoadMgr.Instance.curLevel + 1); SnakeBody firstbody = null;
            for (int i = 0; i < info.collectColors.Count; i++)
            {
                if (i == 0)
                {
                    if (info.collectColors[i] == ItemColor.Red)
                    {
                        body = Instantiate<SnakeBody>(redBodyPrefab);
                        body.transform.SetParent(redBodyPrefab.transform.parent);
                    }
                    else if (info.collectColors[i] == ItemColor.Blue)
                    {
                        body = Instantiate<SnakeBody>(blueBodyPrefab);
                        body.transform.SetParent(blueBodyPrefab.transform.parent);
                    }
                    firstbody = body;
                }
                else
                {
                    SnakeBody lastbody = null;
                    if (info.collectColors[i] == ItemColor.Red)
                    {
                        lastbody = Instantiate<SnakeBody>(redBodyPrefab);
                        lastbody.transform.SetParent(redBodyPrefab.transform.parent);
                    }
                    else if (info.collectColors[i] == ItemColor.Blue)
                    {
                        lastbody = Instantiate<SnakeBody>(blueBodyPrefab);
                        lastbody.transform.SetParent(blueBodyPrefab.transform.parent);
                    }
                    firstbody.nextBody = lastbody;
                    lastbody.laseBody = firstbody.gameObject;
                    firstbody = lastbody;
                }
            }
            redBodyPrefab.gameObject.SetActive(false);
            blueBodyPrefab.gameObject.SetActive(false);
        }
    }
}
