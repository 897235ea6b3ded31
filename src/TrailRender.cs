/*
 * Keeps this object on a target joint every frame. When JoinPlayer has entries, the joint is the
 * one at MainWindow.Instance.PlayerId, so that id must be a valid index. SetTrail turns the trail
 * object on or off.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrailRender : MonoBehaviour
{
    [SerializeField]
    private Transform joint;
    [SerializeField]
    private GameObject trail;

    public List<Transform> JoinPlayer;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (JoinPlayer.Count != 0)
        {
            joint = JoinPlayer[MainWindow.Instance.PlayerId];
        }
        transform.position = joint.position;
    }

    public void SetTrail(bool result)
    {
        trail.SetActive(result);
    }
}
