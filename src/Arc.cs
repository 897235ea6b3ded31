/*
 * Simulates a thrown object moving from StartPoint toward EndPoint and leaves prefab copies along
 * the way to mark an arc. It moves Move in fixed 0.02 steps and drops a marker every Num steps,
 * grouping all markers under one child named "Point". ArcWay runs the steps in order: clear the
 * old markers, set up the start state, then step the simulation. ObjMove depends on the speed,
 * distance and dTime values that StartObj resets.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 生成弧线路径点的一个脚本，曲率可以通过修改Time的值控制
/// </summary>
public class Arc : MonoBehaviour
{
    [Header("两个点之间行走所消耗的时间，数值越大弧度越大，可正可负可小数")]
    public float Time = -10;
    [Header("数值越小中间的点越多不能是负数，只能是整数")]
    public float Num = 10;

	public Transform StartPoint;
	public Transform EndPoint;
	public GameObject Move;
	public GameObject prefab;

	private GameObject Point;
	private float time = 3;
    private float stepCount=0;
    private float dTime = 0;
    private Vector3 speed = Vector3.zero;
	private Vector3 Gravity = Vector3.zero;
	private float distance = 1;
	private float fixedDeltaTime = 0.02f;
    private float pointCount = 0;
    private void OnEnable()
	{
		StartPoint.gameObject.SetActive(false);
		EndPoint.gameObject.SetActive(false);
	}

	public void ArcWay()
	{
		DestroyWay();
		StartObj();
		ObjMove();
	}

	/// <summary>
	/// Deletes every direct child named "Point" from an earlier run, which removes all of its
	/// markers with it.
	/// </summary>
	private void DestroyWay()
	{
		List<GameObject> DestoryList = new List<GameObject>();
		// The children are collected before any is destroyed, because DestroyImmediate inside this
		// loop would shift the child indexes and skip entries.
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).name == "Point")
			{
				DestoryList.Add(transform.GetChild(i).gameObject);
			}
		}
		for (int i = 0; i < DestoryList.Count; i++)
		{
			DestroyImmediate(DestoryList[i]);
		}
	}

	private void StartObj()
	{
		Point = new GameObject();
		Point.transform.parent = transform;
		Point.transform.localPosition = Vector3.zero;
		Point.name = "Point";
		// Unity throws if the "Point" tag is not defined in the project's tag list.
		Point.tag = "Point";

		GameObject prefab1 = Instantiate(prefab);
		prefab1.transform.position = StartPoint.transform.position;
		prefab1.transform.parent = Point.transform;

		GameObject prefab2 = Instantiate(prefab);
		prefab2.transform.position = EndPoint.transform.position;
		prefab2.transform.parent = Point.transform;

		Move.transform.localPosition = Vector3.zero;
        distance = 1;
        dTime = 0;
		Move.transform.localPosition = StartPoint.localPosition;
		// The vertical speed is offset so that the gravity term, which builds up to 0.5*Time*t²,
		// is cancelled when t reaches time. With time 3 and Time -10, the offset adds 0.5*10*3 =
		// 15 upward.
		speed = new Vector3((EndPoint.localPosition.x - StartPoint.localPosition.x) / time, (EndPoint.localPosition.y - StartPoint.localPosition.y) / time - 0.5f * Time * time, (EndPoint.localPosition.z - StartPoint.localPosition.z) / time);
		Gravity = Vector3.zero;
	}

	private void ObjMove()
	{
        pointCount = 0;
		// Stops once Move comes within 1 unit of EndPoint. StartObj sets distance to 1 so the loop
		// runs at least once.
		while (distance >= 1)
		{
            Gravity.y = Time * (dTime += fixedDeltaTime);
			Move.transform.Translate(speed * fixedDeltaTime);
			Move.transform.Translate(Gravity * fixedDeltaTime);

            stepCount++;
            // With Num 10, a marker is dropped every 10 steps. stepCount is reset only when a
            // marker is dropped.
            if (stepCount % Num == 0)
			{
                pointCount++;
                // At 40 markers the simulation stops even if EndPoint has not been reached.
                if(pointCount >= 40)
                {
                    return;
                }
                GameObject go = Instantiate(prefab);
				go.transform.position = Move.transform.position;
				stepCount = 0;
				go.transform.parent = Point.transform;
			}

			distance = Vector3.Distance(Move.transform.position, EndPoint.position);
		}

	}
}
