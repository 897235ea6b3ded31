/*
 * One segment of a chain that trails a leader by replaying its past positions. Each SetPos call
 * moves the segment to the point and queues it. Once the queue holds more than dis points, the
 * oldest is handed to nextBody, so each segment follows roughly rewardDis behind the one ahead.
 * Update turns the segment to face laseBody.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnakeBody : MonoBehaviour
{
    public SnakeBody nextBody;
    public GameObject laseBody;
    [SerializeField]
    Queue<Vector3> _posArr;
	// Use this for initialization
	void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        if (laseBody)
        {
            // Signed yaw from +x toward the segment ahead, plus 45° to match SnakeHead's rotation.
            var angle = Vector3.SignedAngle(Vector3.right, laseBody.transform.position - transform.position, Vector3.up);
            transform.rotation = Quaternion.Euler(0, angle + 45, 0);
        }
    }

    public void SetPos(Vector3 _pos)
    {
        if (_posArr == null)
        {
            _posArr = new Queue<Vector3>();
        }
        // This is the number of frames needed to cover rewardDis at rewardSpeed. For example, 2 /
        // (0.02 × 10) = 10. It varies with the current deltaTime.
        var dis = (int)(GameConfig.Instance.rewardDis / (Time.deltaTime * GameConfig.Instance.rewardSpeed));
        if (_posArr.Count > dis)
        {
            if (nextBody)
            {
                nextBody.SetPos(_posArr.Dequeue());
            }
            else
            {
                _posArr.Dequeue();
            }
        }
        else if (nextBody != null && _posArr.Count > 0)
        {
            var from = _posArr.Peek();
            var to = _pos;
            _posArr.Clear();
            for (int i = 0; i < dis; i++)
            {
                _posArr.Enqueue(Vector3.Lerp(from, to, (float)i / dis));
            }
            nextBody.SetPos(_posArr.Dequeue());
        }
        transform.position = _pos;
        _posArr.Enqueue(_pos);
    }
}
